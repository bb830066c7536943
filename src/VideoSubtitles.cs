/*
 * Shows timed subtitles over a video while Data.subtitles and Data.videoSubtitlesShowing are both
 * set, and blanks every label otherwise. On first use it splits the $-separated name and text
 * strings. For each step it then reads a start time and a duration in milliseconds from
 * Data.subtitlesTimes and wraps the text to the screen width with formatText, while it counts the
 * video's unpaused run time. The text label and its shadow labels are kept in step every frame,
 * and the name labels are always left empty.
 */
using UnityEngine;
using System;

public class VideoSubtitles : MonoBehaviour {
    public GameObject nameSubtitle;
	public GameObject nameShadowLeftU;
	public GameObject nameShadowLeftO;
	public GameObject nameShadowRightO;
	public GameObject nameShadowRightU;
	public GameObject textSubtitle;
	public GameObject textShadowLeftU;
	public GameObject textShadowLeftO;
	public GameObject textShadowRightO;
	public GameObject textShadowRightU;
    public string[] names;
    public string[] texts;
    public string gutString = "";
    /// <summary>
    /// Seconds the current line still stays visible; the starting -1 is overwritten by getTime
    /// before it is first compared.
    /// </summary>
    public float time = -1;
    public float times;
    public bool loaded;
    public bool updated;
    public bool showText;
    /// <summary>
    /// Seconds of unpaused playback counted by this component; nothing here resets it.
    /// </summary>
    public float videoRunTime;
    public int step;
	// Use this for initialization
	public void Start () {
        loaded = false;
    }
	
	// Update is called once per frame
	public void Update () {
        if (Data.subtitles && Data.videoSubtitlesShowing == true)
        {
            if (!loaded)
            {
                names = Data.subtitlesNames.Split('$');
                texts = Data.subtitlesTexts.Split('$');
                loaded = true;
            }
            if (!updated && step < texts.Length)
            {
                print("step:" + step);
                // Column 0 holds the start and column 1 the duration, both in milliseconds; for
                // example, 2500 and 1500 show the line from 2.5 s for 1.5 s. updated is cleared
                // only when step advances, so this runs once per line.
                times = float.Parse(Data.subtitlesTimes[step, 0]) / 1000.0f;
                getTime();
                updated = true;
                formatText(texts[step]);
            }
            if (!Data.MGS.videoIsPaused)
            {
                // The duration only counts down while the line is showing, so it is measured from
                // the moment the line appears.
                if (showText)
                {
                    time -= Time.deltaTime;
                }
                videoRunTime += Time.deltaTime;
            }
            if(times <= videoRunTime)
            {
                showText = true;
            }

            // On the last line, step does not advance and updated stays true, so time remains
            // below zero and the labels stay blank from then on.
            if (time < 0)
            {
                if (step < texts.Length - 1)
                {
                    step++;
                    updated = false;
                }
                showText = false;
                resetText();
            }
            if (showText)
            {
                // A line made only of spaces still shows as blank.
                if (gutString.Trim() == "")
                {
                    nameSubtitle.GetComponent<GUIText>().text = "";
                    textSubtitle.GetComponent<GUIText>().text = "";
                }
                else
                {
                    nameSubtitle.GetComponent<GUIText>().text = "";
                    textSubtitle.GetComponent<GUIText>().text = gutString;
                }

				nameShadowLeftO.GetComponent<GUIText>().text = nameSubtitle.GetComponent<GUIText>().text;
				nameShadowRightO.GetComponent<GUIText>().text = nameSubtitle.GetComponent<GUIText>().text;
				textShadowLeftO.GetComponent<GUIText>().text = textSubtitle.GetComponent<GUIText>().text;
				textShadowRightO.GetComponent<GUIText>().text = textSubtitle.GetComponent<GUIText>().text;

				nameShadowLeftU.GetComponent<GUIText>().text = nameSubtitle.GetComponent<GUIText>().text;
				nameShadowRightU.GetComponent<GUIText>().text = nameSubtitle.GetComponent<GUIText>().text;
				textShadowLeftU.GetComponent<GUIText>().text = textSubtitle.GetComponent<GUIText>().text;
				textShadowRightU.GetComponent<GUIText>().text = textSubtitle.GetComponent<GUIText>().text;
			}
			else
			{
				nameSubtitle.GetComponent<GUIText>().text = "";
                textSubtitle.GetComponent<GUIText>().text = "";

				nameShadowLeftO.GetComponent<GUIText>().text = "";
				nameShadowRightO.GetComponent<GUIText>().text = "";
				textShadowLeftO.GetComponent<GUIText>().text = "";
				textShadowRightO.GetComponent<GUIText>().text = "";

				nameShadowLeftU.GetComponent<GUIText>().text = "";
				nameShadowRightU.GetComponent<GUIText>().text = "";
				textShadowLeftU.GetComponent<GUIText>().text = "";
				textShadowRightU.GetComponent<GUIText>().text = "";
			}
        }
        else
        {
            nameSubtitle.GetComponent<GUIText>().text = "";
            textSubtitle.GetComponent<GUIText>().text = "";

			nameShadowLeftO.GetComponent<GUIText>().text = "";
			nameShadowRightO.GetComponent<GUIText>().text = "";
			textShadowLeftO.GetComponent<GUIText>().text = "";
			textShadowRightO.GetComponent<GUIText>().text = "";

			nameShadowLeftU.GetComponent<GUIText>().text = "";
			nameShadowRightU.GetComponent<GUIText>().text = "";
			textShadowLeftU.GetComponent<GUIText>().text = "";
			textShadowRightU.GetComponent<GUIText>().text = "";
		}
    }

    public void getTime()
    {
        // float.Parse throws a FormatException on an entry that is not a number, as it does for
        // the start time.
        time = float.Parse(Data.subtitlesTimes[step, 1]) / 1000.0f;
    }

    public void resetText()
    {
        nameSubtitle.GetComponent<GUIText>().text = "";
        textSubtitle.GetComponent<GUIText>().text = "";

		nameShadowLeftO.GetComponent<GUIText>().text = "";
		nameShadowRightO.GetComponent<GUIText>().text = "";
		textShadowLeftO.GetComponent<GUIText>().text = "";
		textShadowRightO.GetComponent<GUIText>().text = "";

		nameShadowLeftU.GetComponent<GUIText>().text = "";
		nameShadowRightU.GetComponent<GUIText>().text = "";
		textShadowLeftU.GetComponent<GUIText>().text = "";
		textShadowRightU.GetComponent<GUIText>().text = "";
	}

    /// <summary>
    /// Greedy word wrap: words are added to the text label one at a time and its screen rect is
    /// measured each time. When the line grows wider than the screen, the last text that fitted
    /// goes into gutString with a newline, and the word that overflowed starts the next line. For
    /// example, with words A B C where "A B" fits but "A B C" does not, gutString gets "A B" and a
    /// newline, and measuring restarts from C. Update overwrites the label after this call.
    /// </summary>
    public void formatText(string textPara)
    {
        string[] textParaSplit = textPara.Split(' ');

        string labelTextPart = "";
        string laszLabelTextPart = "";

        gutString = "";

        for (int i = 0; i < textParaSplit.Length; i++)
        {
            labelTextPart = labelTextPart + textParaSplit[i] + " ";
            textSubtitle.GetComponent<GUIText>().text = labelTextPart;

            Rect rect = textSubtitle.GetComponent<GUIText>().GetScreenRect();

            // The i > 0 check stops an empty line from being emitted when the first word alone is
            // wider than the screen.
            if (rect.width > Screen.width && i > 0)
            {
                gutString = gutString + laszLabelTextPart + "\n";
                labelTextPart = textParaSplit[i] + " ";
            }
            laszLabelTextPart = labelTextPart;

        }
        // The last line never triggers the overflow branch, so it is appended here after the loop.
        gutString = gutString + laszLabelTextPart;
    }
}
