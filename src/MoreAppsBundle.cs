/*
 * Shows one titled group of app entries. Set downloads the group's text file, and its first line
 * becomes the headline. CalcBackground sizes the background around the child list, so GetHeight
 * and GetWidth can report the group's extent.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class MoreAppsBundle : MonoBehaviour {

	public GameObject list;
    public float headlineHeight;
    public Text text;
    public GameObject bundleBG;
    [HideInInspector]
    public float spacing;
    Dictionary<string, string> localizedNames;
    public MoreAppsInterface mainInterface;

    public float GetHeight()
    {
        CalcBackground();
        return list.GetComponent<RectTransform>().rect.height + spacing + headlineHeight;
    }

    public float GetWidth()
    {
        CalcBackground(true);
        return list.GetComponent<RectTransform>().rect.width + spacing;
    }

    public void Set(string url, string dataName)
    {
        StartCoroutine(LoadMainFile(url,dataName));
    }

    public void SetSize(int amount)
    {
       
    }

    IEnumerator LoadMainFile(string url, string dataName)
    {
       
        WWW w = new WWW(GetRandomFileExtension(url + dataName.Trim() + ".txt"));
        yield return w;
        string[] sections = w.text.Split('\n');
        if (!sections[0].Contains("|"))
        {
            text.text = sections[0];
        }
        else
        {
            localizedNames = new Dictionary<string, string>();
            // A localized line holds code|text pairs joined by '*', e.g. "def|Games*ge|Spiele"
            // gives the keys def and ge; keys are not trimmed here.
            string[] s = sections[0].Split('*');
            for (int i = 0; i < s.Length; i++)
            {
                string[] pair = s[i].Split('|');
                localizedNames.Add(pair[0], pair[1]);
            }

            // An empty or unknown language code falls back to the def entry.
            if (mainInterface.languageIndicator == "" || !localizedNames.ContainsKey(mainInterface.languageIndicator))
            {
                text.text = localizedNames["def"];
            }
            else
            {
                text.text = localizedNames[mainInterface.languageIndicator];
            }
        }

    }

    public void CalcBackground(bool mainOrientationVertical = false)
    {

        if (mainOrientationVertical == false)
        {
            // Height is the list plus the headline plus 20 units, e.g. a list of 300 and a
            // headline of 40 give 360.
            bundleBG.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, list.GetComponent<RectTransform>().rect.height + headlineHeight + 20);
            
        }
        else
        {
            bundleBG.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, list.GetComponent<RectTransform>().rect.width);
        }
    }

    public string GetRandomFileExtension(string file)
    {
        // Appends a random query value from 0 to 999, e.g. "?p=417", so a cached copy is less
        // likely to be served.
        return file + "?p=" + UnityEngine.Random.Range(0, 1000).ToString();
    }
}
