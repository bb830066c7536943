/*
 * Confirmation dialog for a single save slot. Request records the slot and shows either the save
 * or the delete button, and the button scripts then call Save, Delete, Cancel or Hide. Every
 * outcome except Hide clears the Data.blockMenuInput that Request set, so menu input stays locked
 * while the dialog is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveRequest : MonoBehaviour
{
    public int m_slot;
    public GameObject plane;
    public GameObject saveButton;
    public GameObject deleteButton;
    public GameObject saveRequest;
    public GameObject cancelButton;
    public GameObject panelInventory;
    public GameObject panelInterface;

    public void Start()
    {
    }

    public void Update()
    {
    }

    /// <summary>
    /// A type of 1 shows save and turns on the plane. Any other value shows delete;
    /// SlotDeleteButton passes 2 and turns on the plane itself.
    /// </summary>
    public void Request(int slot, int type)
    {
        // Moving back to the local origin undoes Hide, which parks the dialog far off screen
        // without deactivating it.
        gameObject.transform.localPosition = new Vector3(0f,0f,0f);
        Data.blockMenuInput = true;
        m_slot = slot;
        if(type == 1)
        {
            saveButton.SetActive(true);
            deleteButton.SetActive(false);
            plane.SetActive(true);
        }
        else
        {
            saveButton.SetActive(false);
            deleteButton.SetActive(true);
        }

    }

    public void Save()
    {
        Data.blockMenuInput = false;
        Data.SaveFromSlot(m_slot);
        plane.SetActive(false);
		// When Data.wantsToMenu is set, saving goes on to the main menu; otherwise the menu flag
		// is cleared and play resumes.
		if (Data.wantsToMenu)
		{
            GameObject.Find("PanelInGameLoadSave").GetComponent<MenuLoadSavePanel>().Hide();
            Data.menu = true;
			Data.MGS.GetComponent<MainGameScript>().GoToMainMenu();
		}
        gameObject.SetActive(false);
        if (!Data.wantsToMenu)
        {
            Data.menu = false;
            Data.MGS.playMode = true;
        }
    }
    public void Delete()
    {
        Data.blockMenuInput = false;
        Data.DeleteFromSlot(m_slot);
        // After the delete, the parent load/save panel clears and then rebuilds its slot list, so
        // the removed save disappears from it.
        gameObject.transform.parent.gameObject.GetComponent<MenuLoadSavePanel>().ClearSlots();
        gameObject.transform.parent.gameObject.GetComponent<MenuLoadSavePanel>().GetSaveGames();
        gameObject.SetActive(false);
        plane.SetActive(false);
    }
    public void Cancel()
    {
        Data.blockMenuInput = false;
        gameObject.SetActive(false);
        plane.SetActive(false);
    }
    public void Hide()
    {
        gameObject.transform.position = new Vector3(10000f, 0f, 0f);
    }
}
