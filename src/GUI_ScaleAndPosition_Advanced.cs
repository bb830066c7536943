using UnityEngine;

/// <summary>
/// Lays out a GUITexture like GUIText_ScaleAndPosition lays out a label: size from the texture, the
/// screen or fixed values, position from the saved start plus an offset, and a pixel anchor on
/// the screen or on the edges of the 4:3 safe frame.
/// </summary>
public class GUI_ScaleAndPosition_Advanced : MonoBehaviour
{
    //Script variables
    public GUIText_ScaleAndPosition.Position position;
    public GUIText_ScaleAndPosition.Size size;
    public float textureWidth;
    public float textureHeight;
	/// <summary>
	/// Fraction of screen width inside the safe frame, shared with the labels; the setter re-runs
	/// AdjustGUI for this texture only.
	/// </summary>
	public float safeFrameWidth {get{return GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame; } set { GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame = value; AdjustGUI(); } }

    void Awake()
    {
        position.startPositionX = this.gameObject.transform.localPosition.x;
        position.startPositionY = this.gameObject.transform.localPosition.y;
        GetSize();
        AdjustGUI();
    }

    /// <summary>
    /// Reads the size of the texture now on the GUITexture, e.g. after a localized graphic was
    /// swapped in.
    /// </summary>
    public void GetSize()
    {
        textureWidth = this.gameObject.GetComponent<GUITexture>().texture.width;
        textureHeight = this.gameObject.GetComponent<GUITexture>().texture.height;
    }

    //Allow to update size and position at the same time
    public void AdjustGUI()
    {
        Rect inset = AdjustSize();
        AdjustPosition();
        AdjustBound(inset);
    }

    Rect AdjustSize()
    {
        // The art is made for a 768 px high screen, so PerfectSize scales the texture with the
        // screen height: a 200 px texture is 281 px wide on a 1080 px screen.
        float scale = Screen.height / 768f;
        float width = 0;
        float height = 0;

        switch (size.widthStyle)
        {
            case GUIText_ScaleAndPosition.Size.WidthStyle.PerfectSize:
                width = textureWidth * scale;
                break;
            case GUIText_ScaleAndPosition.Size.WidthStyle.FullWidth:
                width = Screen.width;
                break;
            case GUIText_ScaleAndPosition.Size.WidthStyle.PercentWidth:
                width = size.widthValue * Screen.width;
                break;
            case GUIText_ScaleAndPosition.Size.WidthStyle.PixelWidth:
                width = size.widthValue;
                break;
        }

        switch (size.heightStyle)
        {
            case GUIText_ScaleAndPosition.Size.HeightStyle.PerfectSize:
                height = textureHeight * scale;
                break;
            case GUIText_ScaleAndPosition.Size.HeightStyle.FullHeight:
                height = Screen.height;
                break;
            case GUIText_ScaleAndPosition.Size.HeightStyle.PercentHeight:
                height = size.heightValue * Screen.height;
                break;
            case GUIText_ScaleAndPosition.Size.HeightStyle.PixelHeight:
                height = size.heightValue;
                break;
            case GUIText_ScaleAndPosition.Size.HeightStyle.FromRatio:
                // Keeps the texture's aspect: a 200x100 texture 400 px wide is 200 px high.
                height = width * textureHeight / textureWidth;
                break;
        }

        if (size.widthStyle == GUIText_ScaleAndPosition.Size.WidthStyle.FromRatio)
        {
            width = height * textureWidth / textureHeight;
        }

        return new Rect(0, 0, width, height);
    }

    void AdjustPosition()
    {
        Vector3 finalPosition = new Vector3(0, 0, transform.localPosition.z);
        switch (position.positionStyleX)
        {
            case GUIText_ScaleAndPosition.Position.PositionStyleX.Percent:
                finalPosition.x = position.startPositionX + position.xValue;
                break;
            case GUIText_ScaleAndPosition.Position.PositionStyleX.Pixel:
                finalPosition.x = position.startPositionX + position.xValue / Screen.width;
                break;
        }

        switch (position.positionStyleY)
        {
            case GUIText_ScaleAndPosition.Position.PositionStyleY.Percent:
                finalPosition.y = position.startPositionY + position.yValue;
                break;
            case GUIText_ScaleAndPosition.Position.PositionStyleY.Pixel:
                finalPosition.y = position.startPositionY + position.yValue / Screen.height;
                break;
        }
        this.gameObject.transform.localPosition = finalPosition;
    }

    void AdjustBound(Rect inset)
    {
        // boundX/boundY pick the texture's point that sits on the position: its left edge, its
        // centre or its right edge (bottom, centre, top).
        switch (position.boundX)
        {
            case GUIText_ScaleAndPosition.Position.BoundX.Center:
                inset.x -= inset.width / 2;
                break;
            case GUIText_ScaleAndPosition.Position.BoundX.Right:
            case GUIText_ScaleAndPosition.Position.BoundX.RightSafeFrame:
                inset.x -= inset.width;
                break;
        }

        switch (position.boundY)
        {
            case GUIText_ScaleAndPosition.Position.BoundY.Center:
                inset.y -= inset.height / 2;
                break;
            case GUIText_ScaleAndPosition.Position.BoundY.Top:
                inset.y -= inset.height;
                break;
        }

        // screenBoundX/screenBoundY shift it to a screen or safe-frame anchor, as for the labels.
        switch (position.screenBoundX)
        {
            case GUIText_ScaleAndPosition.Position.BoundX.Center:
                inset.x += Screen.width / 2;
                break;
            case GUIText_ScaleAndPosition.Position.BoundX.Right:
                inset.x += Screen.width;
                break;
            case GUIText_ScaleAndPosition.Position.BoundX.LeftSafeFrame:
                inset.x += Screen.width * (1 - safeFrameWidth) / 2;
                break;
            case GUIText_ScaleAndPosition.Position.BoundX.RightSafeFrame:
                inset.x += Screen.width * (1 - (1 - safeFrameWidth) / 2);
                break;
        }

        switch (position.screenBoundY)
        {
            case GUIText_ScaleAndPosition.Position.BoundY.Center:
                inset.y += Screen.height / 2;
                break;
            case GUIText_ScaleAndPosition.Position.BoundY.Top:
                inset.y += Screen.height;
                break;
        }

        this.gameObject.GetComponent<GUITexture>().pixelInset = inset;
    }
}
