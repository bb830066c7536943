/*
 * Holding the button longer than holdTime seconds shows a password field. The next press checks
 * its text, and a match flips a 0/1 flag in PlayerPrefs under saveTag, which decides whether
 * objToShow is active. Awake hides the field and applies the stored flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HoldBtn : MonoBehaviour, IPointerDownHandler, IPointerExitHandler, IPointerUpHandler
{
    public float holdTime;
    public string password;
    public string saveTag;
    public InputField pw_Field;
    public GameObject objToShow;
    bool actionActive;
    float timeActive;

    public void Awake()
    {
        pw_Field.gameObject.SetActive(false);
        LoadAndSet();
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        // The field is checked on the next press, not on submit.
        if (pw_Field.gameObject.activeSelf)
        {
            CheckField();
            pw_Field.gameObject.SetActive(false);
            // Emptied, so the next showing asks for the password again.
            pw_Field.text = "";
        }
        actionActive = true;
        timeActive = 0;
    }

    public virtual void OnPointerExit(PointerEventData eventData)
    {
        actionActive = false;
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        actionActive = false;
    }

    void Update()
    {
        if (actionActive)
        {
            timeActive += Time.deltaTime;
            // Strictly greater; Action clears actionActive, so one hold shows the field once.
            if (timeActive > holdTime)
            {
                Action();
            }
        }
    }

    void Action()
    {
        actionActive = false;
        pw_Field.gameObject.SetActive(true);
    }

    void CheckField()
    {
        if (pw_Field.text.Trim() == password.Trim())
        {
            Debug.Log("PASSWORT KORREKT");
            // Any stored value other than 0 is switched to 0, while LoadAndSet shows the object
            // only for exactly 1.
            if (PlayerPrefs.GetInt(saveTag, 0) == 0)
            {
                PlayerPrefs.SetInt(saveTag, 1);
                Debug.Log("DEBUG MODE ON");
            }
            else
            {
                PlayerPrefs.SetInt(saveTag, 0);
                Debug.Log("DEBUG MODE OFF");
            }
            LoadAndSet();
        }
    }

    void LoadAndSet()
    {
        if (PlayerPrefs.GetInt(saveTag, 0) == 1)
        {
            objToShow.SetActive(true);
        }
        else
        {
            objToShow.SetActive(false);
        }

    }


}
