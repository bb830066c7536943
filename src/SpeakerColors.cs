/*
 * Maps speaker keys to Character entries, and Unity-side names back to speaker keys. Both tables
 * are built in Awake from three parallel inspector arrays and rebuilt by ReloadNames, which reads
 * display names from a data table. tempSpeakerTable is a copy that ChangeName edits, and
 * ResetTempTable discards those edits by copying speakerTable again.
 */
using UnityEngine;
using System.Collections;

public class SpeakerColors : MonoBehaviour {
	
	public string[] displayNames;
	public string[] speaker;
	public string[] speakerUnityName;
    public Hashtable speakerTable;
    public Hashtable reverseSpeakerTable;
    public Hashtable tempSpeakerTable;
	
	public void Awake() {
        Data.speakerColors = this;

        // Finds the Data.aObj row whose second column is "SpeakerTable" and keeps its row number
        // for ReloadNames; index stays -1 if no row matches.
        for (int i = 0; i < Data.aObj.Length/16; i++) {
            if (Data.aObj[i,1] == "SpeakerTable") {
                index = i;
                print("Table gefunden");
                break;
            }
        }

        if (speakerUnityName.Length != speaker.Length) {
			throw new System.Exception("Nicht die gleiche Anzahl an Namen und Speakern!");
		}
		if(displayNames.Length != speaker.Length || displayNames.Length != speakerUnityName.Length) {
			displayNames = new string[speaker.Length];
		}
        speakerTable = new Hashtable();
        reverseSpeakerTable = new Hashtable();
        for (int i = 0; i < displayNames.Length; i++) {
			// A blank name becomes "!" plus its position, e.g. "!2", so blank entries don't
			// collide as reverse keys; Hashtable.Add still throws on any other duplicate.
			if (speakerUnityName[i] == "") {
				speakerUnityName[i] = "!" + i;
			}
            speakerTable.Add(speaker[i], new Character(displayNames[i], speakerUnityName[i]));
            reverseSpeakerTable.Add(speakerUnityName[i], speaker[i]);
        }
		ResetTempTable();
    }
	
	public int index = -1;
	public void ReloadNames() {
		if (index != -1) {
			
			int toInt;
			
			int textCount = Data.aText.Length;
			// Column 13 holds '#'-separated names. A numeric token is looked up in Data.aText when
			// in range, and any other token is used as is, so "3#Bob" gives aText[3] and then
			// "Bob".
			string[] names = Data.aObj[index,13].Split('#');
			
			for (int v = 0; v < names.Length; v++) {
				if (int.TryParse(names[v], out toInt)) {
					if (toInt >= 0 && textCount > toInt) {
						displayNames[v] = Data.aText[toInt];
					}
				} else {
					displayNames[v] = names[v];
				}
			}
		}
		
		if(displayNames.Length != speaker.Length || displayNames.Length != speakerUnityName.Length) {
			displayNames = new string[speaker.Length];
		}
        speakerTable = new Hashtable();
        reverseSpeakerTable = new Hashtable();
        for (int i = 0; i < displayNames.Length; i++) {
			if (speakerUnityName[i] == "") {
				speakerUnityName[i] = "!" + i;
			}
            speakerTable.Add(speaker[i], new Character(displayNames[i], speakerUnityName[i]));
            reverseSpeakerTable.Add(speakerUnityName[i], speaker[i]);
        }
		ResetTempTable();
    }
	
	public void ResetTempTable() {
		// Hashtable.Clone is shallow, so both tables share entries until ChangeName replaces one.
		tempSpeakerTable = speakerTable.Clone() as Hashtable;
	}

    /// <summary>
    /// name is a Unity-side name mapped to its speaker key. That key's temp entry gets a new
    /// Character with the same display name and the index as text. Unknown names are ignored.
    /// </summary>
    public void ChangeName(string name, int index) {
        if (reverseSpeakerTable.ContainsKey(name)) {
            name = reverseSpeakerTable[name] as string;
            tempSpeakerTable[name] = new Character((tempSpeakerTable[name] as Character).displayName, ""+index);
        }
    }
}
