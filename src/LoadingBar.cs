/*
 * Shows a loading bar. Awake registers the instance in CData.loadingBar and hides it. SetProgress
 * reveals the bar if it is hidden and sets the fill, and HideDelayed schedules Hide by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingBar : MonoBehaviour
{
    public Image bar;
    public Text text;

    void Awake()
    {
        CData.loadingBar = this;
        Hide();
    }

    public void SetProgress(float progress)
    {
        // Visibility belongs to the parent object rather than this one, so the check and both
        // toggles act on the parent.
        if (!transform.parent.gameObject.activeSelf)
            Show();
        bar.fillAmount = progress;
    }

    public void HideDelayed(float delay)
    {
        Invoke("Hide", delay);
    }

    public void Hide()
    {
        transform.parent.gameObject.SetActive(false);
    }

    public void Show()
    {
        // The label follows the text content path, and any code other than "ge" or "en" gets the
        // default message.
        switch (LocalizationManager.locaManager.GetContentPath("text"))
        {
            case "ge":
                text.text = "Öffne Sprachpaket";
                break;
            case "en":
                text.text = "Opening language pack";
                break;
            default:
                text.text = "Loading language";
                break;
        }
        transform.parent.gameObject.SetActive(true);
    }
}
