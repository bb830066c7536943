/*
 * Sizes and places a GUIText from screen dimensions. Awake saves the object's starting local
 * position and then calls AdjustGUI, which sets the font size, then the local position, then the
 * pixel offset, in that order; Update repeats this every frame while updateSize is set. Font size
 * is a fraction of screen height. Position adds xValue and yValue to the saved start, and pixel
 * values are first divided by screen size. The pixel offset anchors the text to a screen edge, the
 * centre or a safe-frame edge, using a static width fraction shared through
 * GUI_ScaleAndPositionMain.
 */
using UnityEngine;

public class GUIText_ScaleAndPosition : MonoBehaviour
{
    [System.Serializable]
    public class Position
    {
        public enum PositionStyleX { Percent, Pixel };
        public enum PositionStyleY { Percent, Pixel };
        public enum BoundX { Left, Center, Right, LeftSafeFrame, RightSafeFrame };
        public enum BoundY { Top, Center, Bottom };
        public PositionStyleX positionStyleX;
        public PositionStyleY positionStyleY;
        public BoundX boundX = BoundX.Center;
        public BoundY boundY = BoundY.Center;
        public BoundY screenBoundY = BoundY.Bottom;
        public BoundX screenBoundX;
        public float xValue;
        public float yValue;
        public float startPositionX;
        public float startPositionY;
    }

    [System.Serializable]
    public class Size
    {
        public enum HeightStyle
        {
            PerfectSize,
            FullHeight,
            PercentHeight,
            PixelHeight,
            FromRatio,
        };

        public enum WidthStyle
        {
            PerfectSize,
            FullWidth,
            PercentWidth,
            PixelWidth,
            FromRatio,
        };

        private float ratio;
        public HeightStyle heightStyle;
        public WidthStyle widthStyle;
        public float heightValue;
        public float widthValue;
    }

	//Script variables
    public Position position;
    public float _safeFrameHeight;
    public float _safeFrameWidth;
    public Size size;
    public bool updateSize;
	/// <summary>
	/// Writing this changes the static fraction for every instance but re-lays out only this one;
	/// the others see it on their next AdjustGUI.
	/// </summary>
	public float safeFrameWidth {get{return GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame; } set { GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame = value; AdjustGUI(); } }

	//After the object has been loaded, get and save some info
    void Awake()
    {
		//fetch the position of the sprite in the scene to avoid some shifts
        position.startPositionX = this.gameObject.transform.localPosition.x;
        position.startPositionY = this.gameObject.transform.localPosition.y;
        // Runs after the start values are saved because AdjustPosition overwrites localPosition,
        // and offsets added to the saved start do not build up over repeated calls.
        AdjustGUI();
    }

    Rect AdjustHeight(Rect rect)
    {
        return rect;
    }

    Rect AdjustWidth(Rect rect)
    {
        return rect;
    }

    void Update()
    {
        if (updateSize)
        {
            AdjustGUI();
        }
    }

    public void AdjustSize()
    {
        // heightValue is a fraction of screen height: 0.05 on a 1080-pixel-high screen gives
        // Mathf.Round(54) = 54.
        this.gameObject.GetComponent<GUIText>().fontSize = (int)(Mathf.Round(size.heightValue * Screen.height));
    }

    public void AdjustPosition()
    {
        // Keeps the current z, while x and y are rebuilt from the saved start values.
        Vector3 finalPosition = new Vector3(0, 0, transform.localPosition.z);
        switch (position.positionStyleX)
        {                    
            case Position.PositionStyleX.Percent:
                finalPosition.x = position.startPositionX + position.xValue;
                break;
            case Position.PositionStyleX.Pixel:
                // Converts pixels to a screen fraction: xValue 96 on a 1920-pixel-wide screen adds
                // 0.05.
                finalPosition.x = position.startPositionX + position.xValue / Screen.width;
                break;
        }

        switch (position.positionStyleY)
        {                    
            case Position.PositionStyleY.Percent:
                finalPosition.y = position.startPositionY + position.yValue;
                break;
            case Position.PositionStyleY.Pixel:
                finalPosition.y = position.startPositionY + position.yValue / Screen.height;
                break;
        }
         this.gameObject.transform.localPosition = finalPosition;
    }
	
	//Allow to update size and position at the same time
    public void AdjustGUI()
    {
        // Size comes before position and bound, and the bound step only sets pixelOffset.
        AdjustSize();
        AdjustPosition();
        AdjustBound();
    }

    public void AdjustBound()
    {
        // Starts at zero, and each switch below adds one axis.
        Vector2 pixelOffset = new Vector2(0f, 0f);
        this.gameObject.GetComponent<GUIText>().GetScreenRect();

        switch (position.screenBoundX)
        {
            case Position.BoundX.Center:
                // Integer division, so an odd width rounds down: 1025 gives 512.
                pixelOffset.x += (Screen.width / 2);
                break;
            case Position.BoundX.Left:
                pixelOffset.x += 0;
                break;
            case Position.BoundX.Right:
                pixelOffset.x += (Screen.width);
                break;
            case Position.BoundX.LeftSafeFrame:
                // With safeFrameWidth 0.9 on a 1920-pixel-wide screen: 1920 * 0.1 / 2 = 96 pixels
                // from the left.
                pixelOffset.x += Screen.width * (1 - safeFrameWidth) / 2;
                break;
            case Position.BoundX.RightSafeFrame:
                // Same example on the right edge: 1920 * (1 - 0.05) = 1824 pixels.
                pixelOffset.x += Screen.width * (1 - (1 - safeFrameWidth) / 2);
                break;
        }

        switch (position.screenBoundY)
        {
            case Position.BoundY.Center:
                pixelOffset.y += Screen.height / 2;
                break;
            case Position.BoundY.Top:
                pixelOffset.y += Screen.height;
                break;
            case Position.BoundY.Bottom:
                pixelOffset.y += 0;
                break;
        }

        // The offset is in pixels and is applied on top of the local position.
        this.gameObject.GetComponent<GUIText>().pixelOffset = pixelOffset;
    }
}
