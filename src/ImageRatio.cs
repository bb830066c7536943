using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sizes the rect once in Awake. Later screen or canvas changes are not followed.
/// </summary>
public class ImageRatio : MonoBehaviour
{
    public enum State{FillScreen,KeepRatioOnWidth,KeepRatioOnHeight }
    public GameObject mainCanvas;
    public State state;
    RectTransform trans;
    public float width, height;
    public bool dictateWidth;

    private void Awake()
    {
        trans = GetComponent<RectTransform>();

        float factor;
        switch (state)
        {
            case State.FillScreen: // herunterskalieren um den Bildschrim zu füllen
                factor = -1;
                if(GetComponent<RectTransform>().rect.width / (mainCanvas.transform.localScale.x) < Screen.width)
                {
                    // ist die Breite kleiner als der Bildschirm
                    factor = (Screen.width) / (GetComponent<RectTransform>().rect.width) / (mainCanvas.transform.localScale.x); //WICHTIG
					transform.GetComponent<RectTransform>().localScale = new Vector3(factor, factor, factor);
                }
                // Runs after the width check and overwrites its scale when it applies, so height
                // wins when both are short.
                if(GetComponent<RectTransform>().rect.height / (mainCanvas.transform.localScale.x) < Screen.height)
                {
                    // ist die Höhe kleiner als der Bildschirm
                    factor = (Screen.height) / (GetComponent<RectTransform>().rect.height) / (mainCanvas.transform.localScale.x); //WICHTIG
					transform.GetComponent<RectTransform>().localScale = new Vector3(factor, factor, factor);
                }
                break;
            case State.KeepRatioOnWidth: // bleibt bei der horizontalen Breite und skaliert an die seitliche Aufteilung
                 // Texture aspect as height over width, e.g. 512x256 gives 0.5.
                 factor = (float)GetComponent<Image>().mainTexture.height * 1f / (GetComponent<Image>().mainTexture.width * 1f);
                 if (dictateWidth)
                 {
                    // width is a fraction of Screen.width, e.g. 0.5 on a 1080 screen gives 540 by
                    // 540 * factor.
                    trans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width *Screen.width);
                    trans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, width*Screen.width * factor);
                 }
                 else
                 {
                    // Height follows the anchored width span in screen pixels times the texture
                    // aspect.
                    trans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (trans.anchorMax.x - trans.anchorMin.x) * Screen.width * factor);
                 }
                 Debug.Log(factor + "  " + (trans.anchorMax.x - trans.anchorMin.x));
                break;
            case State.KeepRatioOnHeight: // keeps the vertical height and sizes the width to it
                 // Width follows the anchored height span in screen pixels times the texture aspect
                 // as width over height.
                 factor = (float)GetComponent<Image>().mainTexture.width * 1f / (GetComponent<Image>().mainTexture.height * 1f);
                 trans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (trans.anchorMax.y - trans.anchorMin.y) * Screen.height * factor);
                break;
        }

    }
}
