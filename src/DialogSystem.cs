/*
 * Builds clickable dialog-option buttons as children of this object from consecutive rows of the
 * shared Data.aObj table. SetDialogOptions collects the active option rows that follow a start
 * index and then calls Show. Show instantiates either icon slots along the bottom or word-wrapped
 * text entries around a center point, depending on style, and hides the main interface.
 * ResetDialog destroys the "!"-named children and rebuilds them from the remembered start index.
 * Start must run before Show, because it sizes the panel and the prefabs that Show copies.
 */
using System.Collections.Generic;
using UnityEngine;

public class DialogSystem : MonoBehaviour
{
    public Style style;

    /// <summary>
    /// Row where the last scan began; ResetDialog passes it back into SetDialogOptions to rebuild
    /// the same choice.
    /// </summary>
    public int dialogStart; //Start Index
    /// <summary>
    /// Data.aObj row indices of the options to show, in table order; an option's position in this
    /// list sets where its button is placed.
    /// </summary>
    public List<int> dialogOptions;

    public GameObject preIconInv;
    public GameObject preSlotInv;
    public GameObject preSlotText;
    private GameObject go;
    public GameObject panel;

    public bool blockOptions;

    public float initXPosition;
    public float invWidth;
    public float freeSpaceLeft;

    public Vector3 centerStyleCenter;
    public Vector3 centerStyleOffset;

    public float invIconOffset = 100f;

    public void Start()
    {
        // Panel width is Data.widthPercentUsedInSafeFrame times the screen width, and its height
        // is 12.5% of the screen height; the existing x and y of the inset are kept.
        panel.GetComponent<GUITexture>().pixelInset = new Rect(panel.GetComponent<GUITexture>().pixelInset.x, panel.GetComponent<GUITexture>().pixelInset.y, Data.widthPercentUsedInSafeFrame * Screen.width, Screen.height * 0.125f);

        panel.SetActive(false);

        // Share of screen width left on each side of a 4:3 area as tall as the screen, e.g.
        // 1920x1080: (1920 - 1440) * 0.5 / 1920 = 0.125.
        initXPosition = (Screen.width - (Screen.height * 1.3333334f)) * 0.5f / Screen.width;
        transform.localPosition = new Vector3(initXPosition, transform.localPosition.y, transform.localPosition.z);
        invWidth = Screen.height * 1.3333334f;
        // The prefabs themselves are resized, so every copy made in Show inherits the square
        // sizes: slot 12% and icon 10% of the screen height.
        preSlotInv.GetComponent<GUITexture>().pixelInset = new Rect(preSlotInv.GetComponent<GUITexture>().pixelInset.x, preSlotInv.GetComponent<GUITexture>().pixelInset.y, Screen.height * 0.12f, Screen.height * 0.12f);
        preIconInv.GetComponent<GUITexture>().pixelInset = new Rect(preIconInv.GetComponent<GUITexture>().pixelInset.x, preIconInv.GetComponent<GUITexture>().pixelInset.y, Screen.height * 0.1f, Screen.height * 0.1f);

        // Left margin, in pixels, of the first bottom slot.
        freeSpaceLeft = Screen.width * 0.08f;
    }

    public void SetDialogOptions(int index)
    {
        // A new list on each call, so options from an earlier dialog never carry over.
        dialogOptions = new List<int>();

        //StartIndex speichern
        dialogStart = index;

        //ganze Abfrage abarbeiten 
       
        for (; index > -1; index++)
        {
          

            // Rows are read one after another. Setting index to -2 ends the loop, because the
            // increment makes it -1 and the check index > -1 then fails. A dialogEndOption row is
            // the last row read and is kept if it is active. Any other row type ends the scan
            // without being kept. Example: start 10, rows 10 and 11 are options (11 is "false"),
            // row 12 is the end option and is "true", giving [10, 12].
            if( int.Parse(Data.aObj[index, 0]) == (int)CData.OrderIndex.dialogEndOption)
            {
                if(Data.aObj[index, 3] == "true")
                    dialogOptions.Add(index);
                index = -2;
            }

            else if (int.Parse(Data.aObj[index, 0]) == (int)CData.OrderIndex.dialogOption)
            {
                if (Data.aObj[index, 3] == "true")
                    dialogOptions.Add(index);
            }
            else
                index = -2;
        }

        Show();

        CData.interfaceManager.Hide(InterfaceManager_Base.HideStage.Main,true);
    }

    public void ResetDialog()
    {
        // Destroy is deferred to the end of the frame, so the old children still exist while Show
        // creates the new set.
        DeleteButtons();

        SetDialogOptions(dialogStart);

    }

    public void Show() //Show precreated objects
    {
       
        switch (style)
        {
            case Style.BottomPic:
                panel.SetActive(true);

                // y 0 brings the strip on screen; Hide moves it to -1.
                transform.position = new Vector3(transform.position.x, 0, transform.position.z);

                // Pixel offset that grows by invIconOffset * Data.scaleFactor for each option,
                // e.g. with a factor of 1 the slots start at freeSpaceLeft + 0, +100, +200.
                float char_spacer = 0f;

                for (int i = 0; i < dialogOptions.Count; i++)
                {
                    go = Instantiate(preSlotInv, new Vector3(0, 0, 2.1f), Quaternion.identity);
                    go.GetComponent<GUITexture>().pixelInset = new Rect(freeSpaceLeft + char_spacer, 0, go.GetComponent<GUITexture>().pixelInset.width, go.GetComponent<GUITexture>().pixelInset.height);
                    go.transform.parent = transform;
                    go.name = "!slot";
                    // x is zeroed so that horizontal placement comes only from the pixelInset.
                    go.transform.localPosition = new Vector3(0, go.transform.localPosition.y, go.transform.localPosition.z);
                    GameObject goIcon = Instantiate(preIconInv, new Vector3(0, 0, 2.2f), Quaternion.identity);

                    // Centers the icon in its slot. The vertical gap is half the difference in
                    // width between the two square prefabs, e.g. (0.12 - 0.1) * 1080 / 2 = 10.8
                    // px.
                    goIcon.GetComponent<GUITexture>().pixelInset = new Rect(freeSpaceLeft + char_spacer + (go.GetComponent<GUITexture>().pixelInset.width / 2f) - (goIcon.GetComponent<GUITexture>().pixelInset.width / 2f), (preSlotInv.GetComponent<GUITexture>().pixelInset.width - preIconInv.GetComponent<GUITexture>().pixelInset.width) / 2f, goIcon.GetComponent<GUITexture>().pixelInset.width, goIcon.GetComponent<GUITexture>().pixelInset.height);
                    goIcon.transform.parent = transform;
                    goIcon.transform.localPosition = new Vector3(0, goIcon.transform.localPosition.y, goIcon.transform.localPosition.z);
                    // The icon texture is loaded from Resources under "Dialog/" plus column 2 of
                    // the option row.
                    goIcon.GetComponent<GUITexture>().texture = Resources.Load("Dialog/" + Data.aObj[dialogOptions[i], 2]) as Texture;
                    // The name carries the option's row index, and its "!" prefix marks it for
                    // DeleteButtons, as does "!slot".
                    goIcon.name = "!" + dialogOptions[i];
                    goIcon.GetComponent<GUI_Dialog_Functions>().DS = gameObject.GetComponent<DialogSystem>();

                    // Advances the offset so the next slot is placed to the right.
                    char_spacer += invIconOffset * Data.scaleFactor;
                }
                break;

            case Style.CenterText:
                panel.SetActive(true);

                transform.position = new Vector3(0, 0, 0);

                Vector3 optionoffset = centerStyleOffset;
                // If the whole list would span more than 0.6 downward, the spacing shrinks to 60%.
                // Example: y step -0.15 with 6 options gives -0.75, which becomes a step of -0.09.
                if ((optionoffset * (dialogOptions.Count - 1)).y < -0.6f)
                    optionoffset *= 0.6f;
                // Centers the list on centerStyleCenter. Example: 3 options with a y step of -0.1
                // start at center + 0.1, then come center and center - 0.1.
                Vector3 startoffset = (centerStyleCenter - ((dialogOptions.Count * 1f - 1f) / 2f) * optionoffset);

                for (int i = 0; i < dialogOptions.Count; i++)
                {
                    go = Instantiate(preSlotText, new Vector3(0, 0, 2.1f), Quaternion.identity);

                    go.transform.parent = transform;
                    go.name = "!" + dialogOptions[i];
                    go.GetComponent<GUI_Dialog_Functions>().DS = gameObject.GetComponent<DialogSystem>();

                    // Runs the text scaler explicitly right after instantiation, before the text
                    // is measured below.
                    go.GetComponent<GUI_Dialog_Functions>().text.GetComponent<GUI_ScaleText>().Start();
                    // Added to the prefab's own local position rather than replacing it.
                    go.transform.localPosition =  ( startoffset + i * optionoffset + go.transform.localPosition);

                    //Get Text


                    int hash = -1;
                    // Column 6 holds either the sentence itself or a numeric key into Data.aText.
                    string sentence = Data.aObj[dialogOptions[i], 6];

                    if (int.TryParse(sentence, out hash))
                    {
                        sentence = Data.aText[hash];
                    }

                    // Greedy word wrap. Each word is appended and rendered, and the line is
                    // measured on screen. Once the line exceeds 60% of the screen width, the
                    // previous line is emitted and the current word starts a new one. Lines keep
                    // their trailing space.
                    string[] words = sentence.Split(' ');
                    string newLine = "";
                    string lastLine = "";
                    string finalSentence = "";
                    foreach (string w in words)
                    {
                        //Set/get text to figure out the width:
                        newLine = newLine + w + " ";
                        go.GetComponent<GUI_Dialog_Functions>().text.GetComponent<GUIText>().text = newLine;
                        Rect r = go.GetComponent<GUI_Dialog_Functions>().text.GetComponent<GUIText>().GetScreenRect(Data.MGS.InterfaceCam);
                        //Is the line too long?
                        if (r.width / (Screen.width*1f) > 0.6f)
                        { //then print out lastLine
                            finalSentence = finalSentence + lastLine + System.Environment.NewLine;
                            newLine = w + " ";
                        }
                        lastLine = newLine;
                    }
                    // The final line gets no newline after it.
                    finalSentence += lastLine;
                    go.GetComponent<GUI_Dialog_Functions>().text.GetComponent<GUIText>().text = finalSentence;
                    go.GetComponent<GUI_Dialog_Functions>().text.transform.localPosition = new Vector3(0, 0, 2.2f);
                }
                break;

            default:
                break;
        }
        CData.interfaceManager.Hide(InterfaceManager_Base.HideStage.Main,true);

        // Options are accepted again only after the buttons have been rebuilt.
        blockOptions = false;
    }

    public void Hide()
    {
        panel.SetActive(false);

        // y -1 moves the strip off screen, and Show resets it.
        transform.position = new Vector3(transform.position.x, -1f, transform.position.z);
    }

    public void DeleteButtons()
    {
        // Indexing by position stays valid because Destroy takes effect only after the frame, so
        // childCount does not change during the loop.
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            if (gameObject.transform.GetChild(i).gameObject.name.Substring(0, 1) == "!")
            {
                Destroy(gameObject.transform.GetChild(i).gameObject);
            }
        }
    }

    /// <summary>
    /// BottomPic shows icon slots; CenterText shows wrapped text lines.
    /// </summary>
    public enum Style
    {
        BottomPic,
        CenterText
    };
}
