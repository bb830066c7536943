/*
 * Loads the voice clips named in a scene's text list from an asset bundle file on the device and
 * serves them by name. Load stores the scene and episode and runs loadForReal, which reads the
 * list from Resources, opens the bundle file for that episode and speech content path, and fills
 * jukebox with each clip it finds. soundsLoaded turns true only after that, and GetSound and
 * PlayClip give or play nothing before it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class SpeechSoundTable : MonoBehaviour {
    /// <summary>
    /// Clip name to AudioClip, rebuilt by each load that finds a bundle; a name listed twice makes
    /// Hashtable.Add throw.
    /// </summary>
    public Hashtable jukebox;
    
    public int percent = 0;
    public string[] listeNames;
    public TextAsset myTextFile;
    public string sceneName;
    public string episode;
    
    public WWW www;
    public AssetBundle assetBundle;
    
    public bool soundsLoaded = false;
    
    //Anfang
    void Start () {
    
    }
    
    // Erster Befehl, der durch Aufruf erfolgt
    public IEnumerator Load(string _sceneName, int _episode) {
    	sceneName = _sceneName ;
    	episode = _episode.ToString() ;
    	
     	
    	yield return StartCoroutine("loadForReal");
    }
    
    //Hole Dateiname oder Dateiinhalt
    //Lade Inhalte
    public IEnumerator loadForReal() {
        myTextFile = Resources.Load (@"Data/" + sceneName, typeof(TextAsset)) as TextAsset;
        
        string path = "" ;
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.IPhonePlayer) {
        	// Drops the last five characters, cuts back to the slash before them and adds
        	// Documents: "/x/App.app/Data" gives "/x/App.app", then "/x/Documents/".
        	path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
        	path = path.Substring(0, path.LastIndexOf('/')) + "/Documents/";
        } 
        else {
        	path = Application.persistentDataPath + "/" ;
        }
        
        
        string soundRawText = System.Text.Encoding.ASCII.GetString(myTextFile.bytes);
        listeNames = soundRawText.Split('\n');
        // Without the bundle file nothing below runs, so jukebox, the old bundle and soundsLoaded
        // stay as they were. Episode 3 gives Kapitel03, episode 12 gives Kapitel012.
        if ( System.IO.File.Exists(path + "Soundfiles/Kapitel0" + episode + "Sounds_" + LocalizationManager.locaManager.GetContentPath("speech") + ".unity3d")) {
        	if (assetBundle != null) {
        		// Unload(true) also destroys the clips loaded from the previous bundle before the
        		// next one is opened.
        		assetBundle.Unload(true) ;
        	}
        
        	www = new WWW(@"file://" + path + "Soundfiles/Kapitel0" + episode + "Sounds_" + LocalizationManager.locaManager.GetContentPath("speech") + ".unity3d");
        
        	yield return www;
       
        	print (www.bytesDownloaded);
        	assetBundle = www.assetBundle;
        	www.Dispose();
            print(path + "Soundfiles/Kapitel0" + episode + "Sounds_" + LocalizationManager.locaManager.GetContentPath("speech") + ".unity3d");
            if (assetBundle != null) {
    	        print("Assetbundle " +  assetBundle.name);
			}	
			else {
				// A file that is no bundle loads nothing either.
				yield break;
			}
			
		
        	soundTable = new List<string>();
		    for (int i = 0;i < listeNames.Length; i++) {
		    	// Trim also strips a trailing carriage return, so lists saved with CRLF line ends
		    	// still match asset names.
		    	listeNames[i] = listeNames[i].Trim();
			    soundTable.Add(listeNames[i] );
			}
	        
	        jukebox = new Hashtable();
	        
	        for (int i = 0; i < soundTable.Count;i++) {
				// Blank lines, such as the one after a final newline, stay in soundTable but get
				// no clip.
				if (soundTable[i].Trim() == "" ) continue ;
	        	soundTable[i] = soundTable[i].Trim(); 
	        	AudioClip myClip = assetBundle.LoadAsset( soundTable[i], typeof(AudioClip)) as AudioClip;
	        	if (myClip != null)  {
	                                jukebox.Add(soundTable[i], myClip);
	                                print ("sound = " + soundTable[i]);
	                                
					}
		        else 
					{
		               	Debug.Log("Ogg vorbis download failed. (Incorrect link?) song = " + soundTable[i]  );

		            } 
		    }
		    	// Unload(false) releases the bundle but keeps the clips already in jukebox;
		    	// episode 0 keeps its bundle open.
		    	if (episode != "0") {
		    		assetBundle.Unload(false);
		    	}
        	soundsLoaded = true;
        	yield return 0.01f;
        }
	}

    public void Update () {
		if ( Input.GetKeyUp(KeyCode.A)  ) { PlayClip(soundTable[0]); }
    }

    public AudioClip GetSound(string name) {
    	if (soundsLoaded) {
    		// An unknown name gives null, as the Hashtable indexer does.
    		return (AudioClip)jukebox[name];
    	}
    	return null;
    }
    
    string actSong = "" ;
    
    public void PlayClip(string name) {
    	if (soundsLoaded) {
    		foreach(string k in jukebox.Keys) {
    			print (k);
    		}
    		// Asking again for the clip last started stops it instead, so a second call toggles
    		// playback off.
    		if (actSong != name) {
    			Data.MGS.interpreter.aSource.clip = (AudioClip)jukebox[name];

    			Data.MGS.interpreter.aSource.Play();
    			print ("Play " + name + "   " + jukebox.Count.ToString());
    			actSong = name ;
    		}
    		else {
    			StopClip();
    			actSong = "";
			}
		}
    }
    
    public void StopClip() {
    	Data.MGS.interpreter.aSource.Stop() ;
    }
    
    public List<string> soundTable = new List<string>();
}
