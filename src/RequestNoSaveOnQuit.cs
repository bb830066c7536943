/*
 * Handles leaving for the main menu without saving. After the usual click feedback it releases
 * menu input and clears all running timers. It then hides the confirmation plane, the requester
 * and the in-game load/save panel, sets time scale back to 1 and asks the main game script to go
 * to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class RequestNoSaveOnQuit : MonoBehaviour {
    public GameObject requester;
    public GameObject plane;
    public GUI_Button_Feedback highlighting;

    public void Start()
    {
        if (gameObject.GetComponent<GUI_Button_Feedback>())
        {
            highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
        }
    }

    public void Update()
    {
    }

    public void OnMouseUp()  {
        if (highlighting)
        {
            highlighting.Click();

            if (highlighting.clickSound)
            {
                Data.MGS.interpreter.PlaySound(highlighting.clickSound);
            }
        }
        Data.clickRecognized = true;
        Data.blockMenuInput = false;
        Data.wantsToMenu = true;
        // Both timer collections are cleared and timersActive is switched off, so no timer carries
        // over into the main menu.
        Data.timerName.Clear();
        Data.timer.Clear();
        Data.timersActive = false;
        plane.SetActive(false);
        requester.SetActive(false);
        GameObject.Find("PanelInGameLoadSave").GetComponent<MenuLoadSavePanel>().Hide();
        Time.timeScale = 1;
        Data.MGS.GetComponent<MainGameScript>().GoToMainMenu();
    }
}
