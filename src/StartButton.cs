/*
 * Main-menu start button. Start finds the row in Data.aObj whose second column is "startbutton",
 * and a release, by mouse or by touch routed through Update, starts a new game once, guarded by
 * Data.blockMenuInput. StartAction restores the object table from its backup, gives click feedback
 * and shows the tooltip when not in fullscreen. It then waits for the localization manager to load
 * the speech bundle before running that row's action.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartButton : MonoBehaviour {
    public int index;
    public bool over;
    public GUI_Button_Feedback highlighting;

    // Use this for initialization
    public void Start () {
		if (gameObject.GetComponent<GUI_Button_Feedback>())
		{
			highlighting = gameObject.GetComponent<GUI_Button_Feedback>();

		}
        // Length on a two-dimensional array counts every cell, so dividing by 16 gives the row
        // count of a 16-column table; for example, 480 cells give 30 rows. If no row matches,
        // index stays 0.
        for (int i = 0; i < Data.aObj.Length / 16; i++)
        {
            if (Data.aObj[i, 1] == "startbutton") {
                index = i;
                break;
            }
            }
    }
	
	// Update is called once per frame
	public void Update () {

        // Touch input gets no mouse events, so a finished first touch over the texture marks the
        // button as over and is routed into OnMouseUp by hand.
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];
            if (touch.phase == TouchPhase.Ended)
            {
                if (gameObject.GetComponent<GUITexture>().HitTest(touch.position))
                {
                    Data.MGS.playMode = true;
                    over = true;
                    OnMouseUp();
                }
            }
        }
    }

    public void OnMouseOver()
    {
        over = true;
    }

    public void OnMouseEnter()
    {
    }

    public void OnMouseDown()
    {
    }

    public void OnMouseExit()
    {
        over = false;
    }

    public void OnMouseUp()
    {
        // The block is set before the action starts, so a second release, by mouse or by touch,
        // does nothing once a start is under way.
        if (over && !Data.blockMenuInput)
        {
            Data.blockMenuInput = true;
            StartAction(0);
        }
    }

    public void StartAction(int i)
    {
        MoreAppsOverall.HideEnterButton();
        Data.menu = false;
        Data.MGS.playMode = true;
        // Cloning the backup gives a fresh table for the new game, leaving the backup itself
        // unchanged for the next start.
        Data.aObj = (string[,])Data.aObjBackUp.Clone();

		if (highlighting)
		{
			highlighting.Click();

			if(highlighting.clickSound)
			{
				Data.MGS.interpreter.PlaySound(highlighting.clickSound);
			}
		}
		if (!Data.MGS.fullScreen) {
			Data.MGS.TooltipTopAlwaysVisible = true;
			Data.MGS.tooltipPanel.SetActive(true);

		}
        // The handler is attached before the bundle load is requested, so the start action runs
        // only after the bundle-loaded event is raised.
        LocalizationManager.locaManager.OnAssetBundleLoaded += new LocaManagerEdit.AfterAssetBundleLoaded(StartGameFromBeginning);
        LocalizationManager.UnblockAndLoadSpeechBundle();
    }

    private void StartGameFromBeginning() {
        Data.MGS.interpreter.SetAction(index, (int)Enums.ActionTypes.OnMouse);
    }
}
