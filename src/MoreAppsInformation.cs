/*
 * Fills one app entry from a downloaded text file. The first line is the name, the second the
 * store links, the third the icon file, and an optional fourth a further note; the name and the
 * note are either plain or localized code|text pairs. A failed download hides the entry, while a
 * finished one runs Display, which starts a second download for the icon. OpenLink opens the link
 * stored for the running platform.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using UnityEngine.UI;
using UnityEngine;


public class MoreAppsInformation : MonoBehaviour {

	public Text nameText, furtherText, linkText;
    public Image img;
   

	string[] data;
    /// <summary>
    /// Keyed by platform; filled only for the platforms named in the file.
    /// </summary>
    Dictionary<RuntimePlatform, string> storeLinks;
    Dictionary<string, string> localizedNames, furtherNotes;
    string defName;
    public MoreAppsInterface mainInterface;

	void Start () 
    {
		
	}
	
	void Update () 
    {
		
	}

    public void Set(string url, string dataName)
    {
        gameObject.SetActive(true);
        StartCoroutine(LoadMainFile(url, dataName));
    }

    IEnumerator LoadMainFile(string url,string dataName)
    {
        
        WWW w = new WWW(GetRandomFileExtension(url + dataName.Trim() + ".txt"));
        yield return w;
        // A failed download hides the entry.
        if (!string.IsNullOrEmpty(w.error))
        {
            gameObject.SetActive(false);
            yield break;
        }
        data = w.text.Split('\n');
        // The base url is passed on because the icon is fetched from the same place.
        Display(url);
    }

    public void Display(string url)
    {
        // Setzen des Names
        if (!data[0].Contains("|"))
        {
            nameText.text = data[0];
        }
        else
        {
            localizedNames = new Dictionary<string, string>();
            string[] s = data[0].Split('*');
            for (int i = 0; i < s.Length; i++)
            {
                string[] pair = s[i].Split('|');
                // Trimming also drops a carriage return left at the line end by splitting on '\n';
                // the note pairs below are not trimmed.
                localizedNames.Add(pair[0].Trim(), pair[1].Trim());
            }

            if (mainInterface.languageIndicator == "" || !localizedNames.ContainsKey(mainInterface.languageIndicator))
            {
                nameText.text = localizedNames["def"];
            }
            else
            {
                nameText.text = localizedNames[mainInterface.languageIndicator];
            }
        }
        // Setzen der StoreLinks
        storeLinks = new Dictionary<RuntimePlatform, string>();
        // The line reads like "AND|a,IOS|b,PC|c"; unknown tags are skipped, and a repeated tag
        // makes Add throw.
        foreach(string s in data[1].Split(','))
        {
            string[] pair = s.Split('|');
            switch(pair[0])
            {
                case "AND":
                    storeLinks.Add(RuntimePlatform.Android, pair[1]);break;
                case "IOS":
                    storeLinks.Add(RuntimePlatform.IPhonePlayer,pair[1]); break;
                // One PC link serves Windows, macOS and Linux, editor and player.
                case "PC":
                    storeLinks.Add(RuntimePlatform.WindowsEditor, pair[1]);
                    storeLinks.Add(RuntimePlatform.WindowsPlayer, pair[1]);
                    storeLinks.Add(RuntimePlatform.OSXEditor, pair[1]);
                    storeLinks.Add(RuntimePlatform.OSXPlayer, pair[1]);
                    storeLinks.Add(RuntimePlatform.LinuxPlayer, pair[1]);
                   
                    break;
            }
            linkText.text = "Store";
        }

        // Setzen des Logos + weitere Bilder
        StartCoroutine(LoadIcon(url, data[2]));

        // Scale is reset to one after the entry has been parented into the bundle list.
        transform.localScale = new Vector3(1, 1, 1);

        // A trailing newline leaves an empty fourth entry, which also ends up as empty text below.
        if (data.Length == 3)
        {
            // Kein Zusatzinfotext
            furtherText.text ="";
        }
        else
        {
            if (!data[3].Contains("|"))
            {
                furtherText.text = data[3];
            }
            else
            {
                furtherNotes = new Dictionary<string, string>();
                string[] s = data[3].Split('*');
                for (int i = 0; i < s.Length; i++)
                {
                    string[] pair = s[i].Split('|');
                    furtherNotes.Add(pair[0], pair[1]);
                }

                if (mainInterface.languageIndicator == "" || !furtherNotes.ContainsKey(mainInterface.languageIndicator))
                {
                    furtherText.text = furtherNotes["def"];
                }
                else
                {
                    furtherText.text = furtherNotes[mainInterface.languageIndicator];
                }
            }
        }

    }

    IEnumerator LoadIcon(string url, string dataName)
    {
        WWW w = new WWW(GetRandomFileExtension(url + dataName.Trim() + ".png"));
        yield return w;
        Texture2D newTex = w.texture;
        // The sprite spans the whole texture, with its pivot at the bottom-left corner.
        img.sprite = Sprite.Create(newTex, new Rect(0, 0, newTex.width, newTex.height), new Vector2(0, 0));
        // Opaque white shows the icon untinted.
        img.color = new Color(1, 1, 1, 1);
    }

    public void OpenLink()
    {
        // Only the platforms filled in by Display have a key here.
        Application.OpenURL(storeLinks[Application.platform]);
    }

    public string GetRandomFileExtension(string file)
    {
        return file + "?p=" + UnityEngine.Random.Range(0, 1000).ToString();
    }
}
