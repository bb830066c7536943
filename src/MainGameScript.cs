/*
 * Runs the point-and-click layer of the game from one MonoBehaviour. Each frame, Update polls
 * mouse and touch input and raycasts the scene for numbered objects. It then sets the cursor and
 * tooltip and sends clicks to the Interpreter, to the PlayerMovement of the spawned player or to
 * the inventory. Objects are rows of the shared Data.aObj string table, and a hit GameObject's
 * name is parsed as its row index, so most checks read columns of that table. Update clears the
 * hover and click fields at the end of every frame, so callbacks must set them again.
 * GetSceneComponents must run for each loaded scene before input works there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.AI;


public class MainGameScript : MonoBehaviour {
	/// <summary>
	/// Cursor modes. setCursor takes one of the three check values as a request and resolves it to
	/// normal, back, full, interact, interact_back, look or skip before storing it. drawCursor then
	/// uses the stored number as the index into textureLibrary.cursors, so the member order must
	/// match that array.
	/// </summary>
	public enum cursorStates
	{
		normal,
		back,
		dialog,
		full,
		interact,
		interact_back,
		look,
		objekte,
		skip,
		checkForInteraction,
		checkForKombination,
		checkForGuiObject,
	};

	/// <summary>
	/// Per-channel limit used by Get2DObject: a MASK-tagged object counts as hit when red, green
	/// and blue of the sampled pixel are all above this value.
	/// </summary>
	public float whiteTreshhold;


	[HideInInspector] public bool Full3D = false;
	public bool TabletTouchControl = false;
	public bool InvAlwaysVisible = false;
	public bool showInvButton = false;
	public bool TooltipOnTop = false;
	public Boolean TooltipTopAlwaysVisible =false;
	public int InventoryPopUpHeight;
	public int InventoryActionHeight;
	public Camera ActiveCamera;
	public Camera InterfaceCam;
	public GameObject scrollPanel;
	public string[] PlayableCharacters;
	[HideInInspector] public Transform[] PlayerPositions;
	[HideInInspector] public Int32[] PlayerScenes;
	public string[] PCNames;
	[HideInInspector] public GameObject Player;
	[HideInInspector] public GameObject WalkMeshPlane;
	public bool CombinedCameraSystem = false;
	public GameObject GuiCursor;
	public GameObject GuiCursorTouch;
	public GameObject GuiCursorMouse;
	public GameObject interfaceSidePlanes;
	public GameObject LeftTouchClickButton;
	public GameObject RightTouchClickButton;
	public GameObject LeftTouchClickButton2;
	public GameObject RightTouchClickButton2;
	public GameObject LeftTouchClickButton3;
	public GameObject RightTouchClickButton3;
	public GameObject tooltipText;
	public GameObject tooltipText01;
	public GameObject tooltipText02;
	public GameObject tooltipText03;
	public GameObject tooltipText04;
	public Boolean tooltipOutline=false;
	public GameObject tooltipPanel;
	public GameObject autoSavePanel;
	public GameObject mainTextPanel;
	public GameObject mainText;
	public GameObject nameText;
	public GameObject namePanel;
	public GameObject sceneFadePlane;
	public GameObject interfacePanel;
	public GameObject inventoryPanel;
	public GameObject leftBlackPlane;
	public GameObject rightBlackPlane;
	public GameObject touchFeedbackObject;
	/// <summary>
	/// Viewport height of the tooltip line. setTouchButtons moves the Standard buttons below the
	/// touch point when their upper row would come within 0.01 of it.
	/// </summary>
	public float tooltipPositionY = 0.95f;
	public float touchButtonsHeightOffset = 0.05f;
	public float touchButtonsSideOffset = 0.05f;
	[HideInInspector] public bool inInventory;
	[HideInInspector] public Boolean invVisible;
	[HideInInspector] public Boolean playMode;
	[HideInInspector] public Boolean blockInput;
	/// <summary>
	/// Seconds left for a timed movie, or -1 when none is timed. Update counts it down, and on the
	/// first frame it is at or below zero but still above -1 it sets -1 and calls StopVideo once.
	/// </summary>
	[HideInInspector] public float movieTimer = -1f;
	/// <summary>
	/// Row index of the object whose touch buttons or double tap are pending, or -1 when none is.
	/// checkForMouseState uses it when a side button is released.
	/// </summary>
	[HideInInspector] public int saveTouchedObjIndex;
	[HideInInspector] public int objtgtIndex = -1;
	[HideInInspector] public GameObject saveTouchedObject;
	[HideInInspector] public GameObject interactableObject;
	[HideInInspector] public int interactableObjIndex;
	[HideInInspector] public float colorMapFactor = 1f;
	public GameObject blackCam;
	/// <summary>
	/// Marker state. 0 hides the touch marker. 1 to 3 come from setCursor and are passed to
	/// GUI_Texture_Animation.setTouchFeedback. 4 keeps the marker where setTouchButtons placed it
	/// and plays it. setCursor never overwrites 4.
	/// </summary>
	[HideInInspector] public int touchFeedbackState;
	private bool mouseDrag;
	[HideInInspector] public Boolean click = false;
	[HideInInspector] public Boolean getTouchClick = false;
	[HideInInspector] public Boolean touchButtonsSet = false;
	/// <summary>
	/// World-space center of the touched object in the Standard layout, or the raw pointer position
	/// in the other layouts.
	/// </summary>
	[HideInInspector] public Vector3 touchCenter;
	/// <summary>
	/// Offset from touchCenter to the raycast hit at the moment the buttons opened.
	/// redrawTouchButtons reuses it so the buttons stay at the touched spot while the object moves
	/// on screen.
	/// </summary>
	public Vector3 touchOffset;
	public Vector3 touchScreenCoords;
	/// <summary>
	/// Center and squeeze factor for the touch camera's viewport rect: a y value moves toward medY
	/// by the fraction difY. For a rect with y 0.1 and height 0.8, medY is 0.6 and difY is 0.2, so
	/// y 0.9 becomes 0.84.
	/// </summary>
	public float medY;
	public float difY;
	public Camera touchCam;
	/// <summary>
	/// Candidate viewport spots for the Standard touch buttons, computed around the touch point.
	/// pos0 lies far off screen and hides a button.
	/// </summary>
	[HideInInspector] public Vector2 pos0;
	[HideInInspector] public Vector2 pos1;
	[HideInInspector] public Vector2 pos2;
	[HideInInspector] public Vector2 pos3;
	[HideInInspector] public Vector2 pos4;
	[HideInInspector] public Vector2 pos5;
	[HideInInspector] public Vector2 pos6;
	[HideInInspector] public Vector2 pos7;
	[HideInInspector] public Vector2 pos8;
	public float side;
	public float height;
	/// <summary>
	/// Viewport x of the left and right edges of the 4:3 safe frame. With
	/// widthPercentUsedInSafeFrame 0.75 they are 0.125 and 0.875.
	/// </summary>
	public Vector3 blackLeft;
	public Vector3 blackRight;
	public Vector3 feedbackStayPosition;
	[HideInInspector] public Boolean rightClick = false;
	[HideInInspector] private Vector2 oldMousePosition;
	[HideInInspector] private Ray ray;
	[HideInInspector] private RaycastHit hit;
	/// <summary>
	/// Objects moved to layer 2 during one Get2DObject search; ResetIgnored puts them back.
	/// </summary>
	[HideInInspector] private List<GameObject> ignoredObjects;
	[HideInInspector] private Texture2D textureMap;
	[HideInInspector] private Vector2 pixelUV;
	[HideInInspector] private Color maskHitColor;
	[HideInInspector] private float maskHitAlpha;
	/// <summary>
	/// Loop flag of Get2DObject; ResetIgnored sets it to false before each search.
	/// </summary>
	[HideInInspector] private Boolean whileEND = false;
	public GameObject bgLeftGuiTex;
	public GameObject bgMiddleGuiTex;
	public GameObject bgRightGuiTex;
	private TextureLibrary textureLibrary;
	private String INVObjMouseOver;
	[HideInInspector] public Boolean GUIMouseOver = false;
	[HideInInspector] public Boolean interact;
	[HideInInspector] public int indexOfKombination;
	/// <summary>
	/// Last tooltip key shown and its resolved text. When neither TooltipGUI nor TooltipScene was
	/// set this frame, showTooltip keeps showing TooltipActive.
	/// </summary>
	[HideInInspector] public String TooltipIndexActive = "";
	[HideInInspector] public String TooltipActive = "";
	private AudioClip audioClip;
	public AudioSource audioSource;
	public Rect rect;
	public float posTT;
	[HideInInspector] public Touch touch;
	[HideInInspector] public Boolean tabletTouched = false;
	public bool cursorVisible = false;
	[HideInInspector] public int sceneIndex;
	[HideInInspector] public int scrolledPixel;
	[HideInInspector] public int sceneScreenWidth;
	[HideInInspector] public int scrollWidthLeft;
	[HideInInspector] public int scrollWidthRight;
	[HideInInspector] public Boolean forceSeperateSides;
	[HideInInspector] public Boolean sceneIsScrollable;
	[HideInInspector] public float scrollRegionWidth;
	[HideInInspector] public Boolean sceneIsCloseUp;
	[HideInInspector] public Boolean sceneIsMenu;
	[HideInInspector] public Boolean noInterface;
	[HideInInspector] public GameObject videoPauseMenu;
	[HideInInspector] public Boolean videoIsPaused = false;
	[HideInInspector] public bool videoPlaying = true;
	public GameObject colorMap;
	[HideInInspector] public Color colorMapColor;
	[HideInInspector] public Color colorMapColorFinal;
	[HideInInspector] public bool inDialogState;
	[HideInInspector] public bool toEndObjKombination;
	public Inventory inventory;
	public Interpreter interpreter;
	public GameObject dialogSystem;
	public string TooltipGUI;
	[HideInInspector] public string TooltipScene;
	/// <summary>
	/// Resolved cursorStates values for a GUI hover and a scene hover in this frame, or -1 for
	/// none. drawCursor prefers the GUI value, and Update resets both to -1 every frame.
	/// </summary>
	[HideInInspector] public int cursorStateGUI;
	[HideInInspector] public int cursorStateScene;
	[HideInInspector] public Boolean GUIClicked = false;
	[HideInInspector] public GameObject defaultWayPoint;
	/// <summary>
	/// Double-tap window. A first tap on a type-4 object sets the timer to doubleKlickPhase. A
	/// second tap on the same object while it is above zero runs the action at once. If the window
	/// runs out first, Update shows the touch buttons instead.
	/// </summary>
	[HideInInspector] public float doubleKlickTimer;
	public float doubleKlickPhase = 0.3f;
	/// <summary>
	/// Toggled by mouse clicks on type-4 objects, so only every second click restarts the
	/// double-click timer. While it is true, the interact path in Update does not treat a running
	/// timer as a double click.
	/// </summary>
	[HideInInspector] public Boolean firstClick = false;
	[HideInInspector] public int currentPlayerIndex;
	[HideInInspector] public Boolean touchBegan = false;
	[HideInInspector] public Boolean touchMoved = false;
	/// <summary>
	/// Receives the parsed object name in Get2DObject; only whether the parse succeeds is used.
	/// </summary>
	public double isNumberCheck = 0;
	public Boolean ready = false;
	public Boolean allowClick;
	public GameObject Diary;
	[HideInInspector] public Boolean ignoreTouchMovement;
	[HideInInspector] public float scrollScale;
	[HideInInspector] public int GameProgressArrayLength;
	public Enums.TouchLayouts touchLayout;
	/// <summary>
	/// Autosave handshake: 0 idle, 1 save this frame, 2 call interpreter.AfterAutoSave on a later
	/// frame. Other code sets it and Update advances it.
	/// </summary>
	[HideInInspector] public int autoSaveState = 0;
	/// <summary>
	/// Row of the object whose OnMouse action started because a touch began on it.
	/// </summary>
	[HideInInspector] public int touchBeganObject = -1;
	[HideInInspector] public Enums.walkSoundTypes walkSoundType;
	public float walkSoundVolume;
	[HideInInspector] public float autoSaveTimer = -1f;
	public float walkMeshSteps = 5;
	[HideInInspector] public Boolean paused = false;
	public GameObject pauseButton;
	public GameObject playButton;
	public AudioClip interactButtonClickSound;
	public AudioClip walkButtonClickSound;
	public AudioClip setButtonsSound;
	public AudioClip successKombiSound;
	public AudioClip failKombiSound;
	[HideInInspector] public Bounds walkPlaneBounds;
	[HideInInspector] public WalkMeshScript walkMesh;
	[HideInInspector] public GameObject walkMeshCenter;
	public Boolean newWalkMeshSolution = false;
	public LayerMask walkMeshLayer;
	[HideInInspector] public float shadowDistance;
	/// <summary>
	/// Row index of the last 2D hit from checkForInteractableObject, or -1 when that lookup found
	/// no 2D object. Update only tries layer 19 when the layer-10 lookup left it at -1.
	/// </summary>
	[HideInInspector] public int cur2DObj = -1;
	public float defaultShadowDistance;
	public LayerMask layer3DObjects;
	public LayerMask clickLayerMask;
	public bool allowInteraction = true;
	public bool fullScreen = false;
	[HideInInspector] public SceneInfos sceneInfos;

	/// <summary>
	/// Measures the screen against a 4:3 frame before other scripts start. Screen.height*4/3
	/// divided by Screen.width is the share of the width a 4:3 picture fills. 1920x1080 gives
	/// 1440/1920 = 0.75, which keeps Full4_3 with the touch buttons on the tooltip. 2436x1125 gives
	/// about 0.62, which moves the interface to the sides with centered side buttons. A OneButton
	/// layout is kept in both cases.
	/// </summary>
	public void Awake()
		{
        // Scene-independent default. GetSceneComponents falls back to it when a scene gives no
        // positive shadow distance.
        defaultShadowDistance = QualitySettings.shadowDistance; 
			shadowDistance = defaultShadowDistance;
		autoSavePanel.SetActive(false);

		// Reference height 768: a 1536-pixel-high screen gives 2, which Start uses to scale font
		// sizes and button insets.
		Data.scaleFactor = Screen.height / 768.0f;

		Data.widthPercentUsedInSafeFrame = GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame = ((Screen.height * (4f / 3f)) / Screen.width);
		
		if (Data.widthPercentUsedInSafeFrame < 0.75) {
			if (touchLayout != Enums.TouchLayouts.OneButton)
				touchLayout = Enums.TouchLayouts.CenterSideButtons;
			Data.usedAspectRatioMode = Enums.AspectRatioMode.InterfaceOnSide;
			CData.usedAspectRatioMode = CData.AspectRatioMode.InterfaceOnSide;
			// On wide screens the touch marker is drawn at twice its inset size.
			touchFeedbackObject.GetComponent<GUITexture>().pixelInset = new Rect(touchFeedbackObject.GetComponent<GUITexture>().pixelInset.x * 2, touchFeedbackObject.GetComponent<GUITexture>().pixelInset.y * 2, touchFeedbackObject.GetComponent<GUITexture>().pixelInset.width * 2, touchFeedbackObject.GetComponent<GUITexture>().pixelInset.height * 2);
		} else {
			if (touchLayout != Enums.TouchLayouts.OneButton)
				touchLayout = Enums.TouchLayouts.OnTooltip;
			Data.usedAspectRatioMode = Enums.AspectRatioMode.Full4_3;
			CData.usedAspectRatioMode = CData.AspectRatioMode.Full4_3;
			}

		// The tooltip panel is laid out once here, from the ratio just computed.
		tooltipPanel.GetComponent<GUI_ScaleAndPosition_Advanced>().safeFrameWidth = Data.widthPercentUsedInSafeFrame;
		tooltipPanel.GetComponent<GUI_ScaleAndPosition_Advanced>().AdjustGUI();

	}


	/// <summary>
	/// Registers itself as Data.MGS and fetches Inventory and Interpreter from the PanelInventory
	/// object. It scales GUI sizes by Data.scaleFactor and puts the interface into its start state.
	/// Update skips all input handling until Data.sync is set at the end of this method.
	/// </summary>
	public void Start()
	{
		Data.MGS = this;
		Data.touchLayout = touchLayout;
		// Within 10 pixels of an exact 4:3 screen, such as 1024x768, the device is not treated as
		// a phone.
		if (Mathf.Abs ((Screen.height * (4f / 3f)) - Screen.width) < 10) {
			Data.isIPhone = false;
		}
		// Mobile players always use touch control and hide the mouse cursor, whatever the
		// inspector says.
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			TabletTouchControl = true;
			cursorVisible = false;
		}
		else
		{
			cursorVisible = true;
		}
		
		// The progress flags are sized from the inspector value and all start false.
		Data.GameProgressArray = new bool[GameProgressArrayLength];

		// Same 4:3 width share as widthPercentUsedInSafeFrame.
		scrollScale = (Screen.height * (4f / 3f)) / Screen.width;

		textureLibrary = gameObject.GetComponent<TextureLibrary>();
		inventory = GameObject.Find("PanelInventory").GetComponent<Inventory>();
		interpreter = GameObject.Find("PanelInventory").GetComponent<Interpreter>();
		tooltipText.GetComponent<GUIText>().fontSize = (int) (tooltipText.GetComponent<GUIText>().fontSize * Data.scaleFactor);
		
		// Only the Standard-layout buttons are scaled here; the side-button pairs keep their
		// insets.
		LeftTouchClickButton.GetComponent<GUITexture>().pixelInset = new Rect (LeftTouchClickButton.GetComponent<GUITexture> ().pixelInset.x * Data.scaleFactor,
			LeftTouchClickButton.GetComponent<GUITexture> ().pixelInset.y * Data.scaleFactor,
			LeftTouchClickButton.GetComponent<GUITexture> ().pixelInset.width * Data.scaleFactor,
			LeftTouchClickButton.GetComponent<GUITexture> ().pixelInset.height * Data.scaleFactor);

		RightTouchClickButton.GetComponent<GUITexture>().pixelInset = new Rect (RightTouchClickButton.GetComponent<GUITexture> ().pixelInset.x * Data.scaleFactor,
			RightTouchClickButton.GetComponent<GUITexture> ().pixelInset.y * Data.scaleFactor,
			RightTouchClickButton.GetComponent<GUITexture> ().pixelInset.width * Data.scaleFactor,
			RightTouchClickButton.GetComponent<GUITexture> ().pixelInset.height * Data.scaleFactor);


		// Placeholder entries so both arrays exist; LoadCharacters then gives each character its
		// own transform at the origin.
		PlayerPositions = new Transform[PlayableCharacters.Length];
		PlayerScenes = new Int32[PlayableCharacters.Length];
		for (int i = 0; i < PlayableCharacters.Length; i++)
		{
			PlayerPositions[i] = gameObject.transform;
			PlayerScenes[i] = 0;
		}
		LoadCharacters();

		if (TabletTouchControl)
			GuiCursor = GuiCursorTouch;
		else
			GuiCursor = GuiCursorMouse;

		// Start texture only; drawCursor replaces it on every unblocked frame.
		GuiCursor.GetComponent<GUITexture>().texture = textureLibrary.cursor;
		oldMousePosition = Input.mousePosition;
		blockInput = false;


		if (fullScreen) {
			tooltipPanel.SetActive (false);
		} else {
			tooltipPanel.SetActive (true);
		}

		if (InvAlwaysVisible)
			{
			showInventory();
			}
		dialogSystem.GetComponent<DialogSystem>().Hide();

		// Nothing is hovered or chosen at start. -1 means empty for every index and state field
		// below.
		GuiCursor.SetActive(false);
		interactableObject = null;
		interactableObjIndex = -1;

		cursorStateGUI = -1;
		cursorStateScene = -1;
		GUIClicked = false;

		Data.curIndexOnMouse = -1;
		videoPlaying = false;
		Data.sync = true;
		ready = true;
	}

	/// <summary>
	/// Freezes game time and the interpreter, and pauses walk sounds when a player exists. Both
	/// this and DePause are ignored while the autosave panel is shown, so the two stay paired.
	/// </summary>
	public void Pause(){
		if (!autoSavePanel.activeSelf) {
			pauseButton.SetActive (false);
			playButton.SetActive (true);
			paused = true;
			// With timeScale 0, Time.deltaTime is 0, so the countdowns in Update and WaitSomeTime
			// stand still. Update also skips its input handling while paused is true.
			Time.timeScale = 0.0f;
			interpreter.Pause (true);
			//reference from main game script to player hides a null pointer in interface levels
			if (Data.Player != null) {
				Data.Player.GetComponent<WalkSoundPlayer> ().Pause ();
			}
		}
	}

	public void DePause(){
		if (!autoSavePanel.activeSelf) {
			pauseButton.SetActive (true);
			playButton.SetActive (false);
			paused = false;
			Time.timeScale = 1;
			interpreter.Pause (false);
			if (Data.Player != null) {
				Data.Player.GetComponent<WalkSoundPlayer> ().Resume ();
			}
		}
	}

	public void HidePauseButtons(){
		pauseButton.SetActive(false);
		playButton.SetActive(false);
	}

	// Update is called once per frame
	public void Update ()
	{
		// Debug aid: releasing H prints localized string 0.
		if (Input.GetKeyUp (KeyCode.H)) {
			print(InternLocaData.GetString(0));
		}
		Data.touchLayout = touchLayout;
		// Nothing in this block runs before Start has set Data.sync, or while the game is paused.
		// The per-frame resets after the block still run in both cases.
		if (Data.sync && !paused)
		{

			// State 1 blocks input and saves at once. The timer check comes after the state is
			// reset to 0, so state 2, and with it AfterAutoSave on the next frame, follows only
			// when autoSaveTimer drops below zero here. For example, 0.01 minus a 0.016 frame
			// gives state 2, while 5 minus 0.016 gives state 0.
			switch (autoSaveState) {
			case 1:
				autoSaveTimer -= Time.deltaTime;
				BlockPlayerInput (true);
				Data.SaveAutoSave ();
				autoSaveState = 0;
				if (autoSaveTimer < 0) {
					autoSaveState = 2;
				}
				break;
			case 2:
				interpreter.AfterAutoSave ();
				autoSaveState = 0;
				break;
			}

			if (Data.timersActive) {
				checkTimers ();
			}



			// A new press clears the click markers of the previous press, which checkForMouseState
			// and the GUI handlers read.
			if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)) {
				Data.clickRecognized = false;
				Data.clickRecognized02 = false;
				Data.clickOutOfSafeFrame = false;
			}
			// Outside the inventory the tooltip is cleared every frame, and showTooltip below
			// draws it again if something is still hovered.
			if (!inInventory) {
				hideTooltip();
			}
			// While touch buttons wait for a choice, the inventory state is frozen, so the pointer
			// height cannot open or close it.
			if(!getTouchClick)
				{
				checkForInventoryState();
				}  
			// Sets click, rightClick and interact for this frame; everything below depends on this
			// call coming first.
			checkForMouseState();
			// Example: a value of 0.01 with a 0.02 frame becomes -0.01. The next frame takes the
			// second branch, sets -1 and stops the video, and later frames skip both branches.
			if (movieTimer > 0) {
				movieTimer -= Time.deltaTime;
			} else if (movieTimer > -1f) {
				movieTimer = -1f;
				StopVideo ();
			}

			// When the double-tap window closes without a second tap, the buttons for the saved
			// object appear.
			if (doubleKlickTimer > 0) {
				doubleKlickTimer -= Time.deltaTime;
				if (doubleKlickTimer <= 0) {
					doubleKlickTimer = -1f;
					if (TabletTouchControl && Data.touchLayout != Enums.TouchLayouts.OneButton) {
						setTouchButtons (saveTouchedObjIndex);
						drawTouchFeedback();
					}
				}
			}
			
			// While an item is carried, the scene cursor defaults to the combination check, which
			// resolves to back when nothing is under the pointer.
			if((Data.curIndexOnMouse != -1))
				{
				setCursor((int) cursorStates.checkForKombination, false);  
				}
	   
			ScrollIfNessasary();
			
			// Scene input only runs in play mode, with input unblocked, and with fewer than two
			// touches (checkForMouseState clears allowInteraction for more).
			if (playMode && !blockInput  && allowInteraction)
				{
				// Standard buttons are placed again every frame so they follow the object, for
				// example while the camera moves.
				if (TabletTouchControl && touchButtonsSet) {
					redrawTouchButtons ();
					drawCursor ();
				}
				if (!inInventory && !inDialogState)
				{
                        // On touch, hover is only checked while a finger is down; with no finger,
                        // the marker is cleared.
                        if (TabletTouchControl && !tabletTouched)
						{
							touchFeedbackState = 0;
						}

                        else if (!interact)
						{
							// Hover check: layer 10 first, then layer 19. On success,
							// interactableObjIndex holds the row, and column 6 of that row is the
							// tooltip key.
							if(checkForInteractableObject(10) || checkForInteractableObject(19) )
								{
								if(checkForTooltip(interactableObjIndex) == true)
									{
									TooltipScene = Data.aObj[interactableObjIndex,6];
									if(Data.curIndexOnMouse == -1)
									   {
										setCursor((int) cursorStates.checkForInteraction, false);
									   } 
									else
									   {
										setCursor((int) cursorStates.checkForKombination, false);
									   }
									// A touch that begins on an object whose column 10 is 1 runs
									// its OnMouse action and puts the object on the finger at
									// once, without waiting for the release.
									if(touchBegan && int.Parse(Data.aObj[interactableObjIndex, 10]) == 1)
									{
										touchBeganObject = interactableObjIndex;
										interpreter.SetAction(interactableObjIndex, (int) Enums.ActionTypes.OnMouse);
										startObjKombination();
									}

									}
								}
							else{
								touchFeedbackState = 0;
								}
						}

                        // While touch buttons wait, the tooltip stays on the saved object and the
                        // marker is held.
                        if(getTouchClick == true)
							{
							TooltipScene = Data.aObj[saveTouchedObjIndex,6];
							touchFeedbackState = 4;
							GuiCursor.SetActive(true);

							}

						// On release the hit test runs again, because a touch may have moved since
						// the hover check.
						if (click)
							{

							checkForInteractableObject(10);
							if(cur2DObj == -1){
								checkForInteractableObject(19);
							}

							if (Data.curIndexOnMouse == -1)
								{ //no invOnMouse
								touchFeedbackState = 0;
								// Plain click on empty ground: the player walks there unless the
								// scene is a close-up, and any pending selection is cancelled. A
								// right click on nothing does nothing.
								if (interactableObjIndex == -1 && !rightClick)
									{ //No interactable Object in MainGame
									GuiCursor.SetActive(false); 
									if (!sceneIsCloseUp) {
										WalkOnMesh();
									}

									interact = false;
									saveTouchedObjIndex = -1;
									doubleKlickTimer = -1f;
									}
								else if (interactableObjIndex == saveTouchedObjIndex) { //InteractableObject in MainGame exists, touch Mode and already touched
									if (doubleKlickTimer > 0 && interactableObjIndex != -1) {
										if (Data.aObj [interactableObjIndex, 13] != "") {
											if (int.Parse (Data.aObj [interactableObjIndex, 10]) != 3) {
												interpreter.doubleClickAnimationBlock = true;
												interpreter.SetAction (interactableObjIndex, (int)Enums.ActionTypes.OnMouse);
												interpreter.PlaySound (walkButtonClickSound);
											} else {
												startPlayerAction ();
											}
										}
										doubleKlickTimer = -1f;
									}
									getTouchClick = false;
									saveTouchedObjIndex = -1;
									GuiCursor.SetActive(false);
									}
								else if(checkForTooltip(interactableObjIndex) == true) { //InteractableObject in Maingame exists
									// First touch on an object. A type-4 object in column 0 waits
									// for a possible second tap. A type-1 object runs its OnMouse
									// action directly if no click was recognized yet. Every other
									// type shows the look and use buttons.
									if (TabletTouchControl && !touchButtonsSet && playMode && Data.touchLayout != Enums.TouchLayouts.OneButton)
										{ //touch mode/s set2ButtonOverlay
												saveTouchedObject = interactableObject;
												saveTouchedObjIndex = interactableObjIndex;
										GuiCursor.SetActive(true);

										if (int.Parse(Data.aObj[interactableObjIndex, 0]) == 4)
										{
												doubleKlickTimer = doubleKlickPhase;
												interpreter.PlaySound(walkButtonClickSound);
										}
									else if (int.Parse(Data.aObj[interactableObjIndex, 0]) == 1 && !Data.clickRecognized)
										{
												saveTouchedObject = null;
												saveTouchedObjIndex = -1;
												GuiCursor.SetActive(false);

												interpreter.PlaySound(setButtonsSound);
												interpreter.SetAction(interactableObjIndex, (int) Enums.ActionTypes.OnMouse);
										}
									else {
										setTouchButtons(interactableObjIndex);
										drawTouchFeedback();
									}
								}
									else if (int.Parse (Data.aObj [interactableObjIndex, 0]) == 4) {
										if(firstClick == false)
											{
												doubleKlickTimer = doubleKlickPhase; 
												firstClick = true;
											}
										else{
											firstClick = false;
											}					
									}
								}
								}
							else
								{ //Iteminteraktion mit Szene

									if(interactableObjIndex != -1)
									{
										interact = true;
									}else{
										stopObjKombination();
									}									
								}
							}


						// Runs the chosen action. Without an item, a double click on an object
						// with a column-13 action skips walking. Otherwise startPlayerAction
						// chooses look, carry or walk-to-use from rightClick and the row. With an
						// item, a right click drops it and a left click tries the scene
						// combination.
						if(interact && interactableObjIndex != -1) {
							saveTouchedObjIndex = -1;
												
							if (Data.curIndexOnMouse == -1)
							{
								if(doubleKlickTimer > 0 && !firstClick) {
									if (Data.aObj [interactableObjIndex, 13] != "") {
										if (int.Parse(Data.aObj[interactableObjIndex, 10]) != 3) {
											interpreter.doubleClickAnimationBlock = true;
											interpreter.SetAction(interactableObjIndex, (int) Enums.ActionTypes.OnMouse);
											interpreter.PlaySound(walkButtonClickSound);
										} else {
											startPlayerAction();
										}
									}
								} else{
										startPlayerAction();
								}
						    
							}
							else
							{ 
								if(rightClick){
									stopObjKombination();
								}else{
								checkAndRunKombination(interactableObjIndex);
								}
							}
						}
				} else if (click && (rightClick || TabletTouchControl)) {
					toEndObjKombination = true;
				}
			}
			else if(!inDialogState)
			{
				if(touchButtonsSet == true)
					{
					hideTouchButtons();
					}
				if (!Data.menu || Data.cinema)
					{
						setCursor((int) cursorStates.skip, true);
						if ( rightClick || (click && TabletTouchControl) || touchLayout == Enums.TouchLayouts.OneButton && click) {
							if (GUIClicked == false) {
								if (videoPlaying){
									PauseVideo();
								}
								else if (interpreter.waitForMouseUp == true) {
									interpreter.waitForMouseUp = false;
								}
								else if (interpreter.timer2 > 0f) {
									print("SKIP");
									interpreter.timer2 = -1f;
									interpreter.TimerAction2();
								}
								print("SKIP - CLICK");
								rightClick = false;
								click = false;
								touchFeedbackState = 0;
							}
						}
					}
			}

			// Drawing. With input unblocked, the cursor, the tooltip and, on touch, the marker are
			// shown. With input blocked, only a dialog keeps its tooltip; otherwise the cursor is
			// hidden.
			oldMousePosition = Input.mousePosition;
			if (!blockInput)
				{
				drawCursor();
				showTooltip();
				if(TabletTouchControl) {
					drawTouchFeedback();
					}
				else {
					GuiCursor.SetActive(true);
					}
				}
			else
				{
					if (inDialogState)
					{
					showTooltip();
					}
				else
					{
					GuiCursor.SetActive(false);
					drawTouchFeedback();
					}
				}
			}
		// Per-frame hover state is cleared so the next frame starts empty. GUI callbacks such as
		// setNewGuiMouseOver must set it again while the pointer stays on an element.
		interactableObject = null;
		interactableObjIndex = -1;
		cursorStateGUI = -1;
		cursorStateScene = -1;
		GUIClicked = false;
		touchBegan = false;
	}

	/// <summary>
	/// Sets inInventory in one of three modes. A large inventory panel reports its own state. An
	/// always-visible bar counts as entered below InventoryActionHeight. A pop-up bar opens below
	/// InventoryPopUpHeight and closes above InventoryActionHeight. With an inventory button,
	/// moving above InventoryActionHeight leaves the inventory, and hides it if an item is carried.
	/// </summary>
	public void checkForInventoryState()
	{
		if (inventory.largeInventory != null)
		   {
			if(inventory.largeInventory.state == true)
				{
				inInventory = true;
				}
			else
				{
				inInventory = false;
				}
		   }
		else
		   {
		   if (InvAlwaysVisible)
		      {
		      if (Input.mousePosition.y < InventoryActionHeight)
			     {
			     inInventory = true;
			     }
		      else
			     {
			     inInventory = false;
			     }
		      }
	   
	      else if (!showInvButton)
		      {
    		  // Heights are pixels from the bottom of the screen. When InventoryPopUpHeight is
    		  // below InventoryActionHeight, the band between them keeps the bar in its current
    		  // state.
    		  if (Input.mousePosition.y < InventoryPopUpHeight)
    			{
    				    showInventory();
    			}
    		  else if (Input.mousePosition.y > InventoryActionHeight)
    			{
        				    hideInventory();
    			 }
		      }
        else
            {
		      if (Input.mousePosition.y > InventoryActionHeight)
		         {
		         inInventory = false;
		         if ((Data.curIndexOnMouse != -1))
		             {
		             hideInventory();
		         }
		         }
		      else if(invVisible == true)
		         {
		         inInventory = true;
		         }

		      }
		  }
}


/// <summary>
/// Turns raw mouse and touch input into this frame's click, rightClick and interact flags, and into
/// the choice made on the touch buttons. With two or more touches it only disables interaction.
/// While Data.clickRecognized is set, all three flags stay false.
/// </summary>
public void checkForMouseState()
{
	click = false;
	rightClick = false;
	interact = false;
	if(TabletTouchControl && (Input.touchCount > 1)){
		allowInteraction = false;
	}else{
	if (!Data.clickRecognized)
		{
		allowInteraction = true;
		// Completes a drop that the inventory or dialog branch of Update requested.
		if(toEndObjKombination == true && !Data.clickOutOfSafeFrame)
			{
				stopObjKombination();
				toEndObjKombination = false; 
			}

		// Only the first touch is tracked. Update also clears touchBegan at the end of each frame,
		// so it is true only in the frame a touch begins.
		if(Input.touchCount > 0)
			{
				{
				touch = Input.touches[0];
				tabletTouched = true;
				if(touch.phase == TouchPhase.Began){
					touchBegan = true;
				}
				if(touch.phase == TouchPhase.Moved){
					touchMoved = true;
				}
				if(touch.phase == TouchPhase.Ended){ 
					touchBegan = false;
				}

				}
			}
		else 
			{
			tabletTouched = false;
			}
				
		//Touchbuttons
		if ((Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)))  
			{
			GuiCursor.SetActive(true);
			if(Data.touchLayout == Enums.TouchLayouts.CenterSideButtons){
				if(RightTouchClickButton2.activeSelf && RightTouchClickButton2.GetComponent<GUITexture>().HitTest(Input.mousePosition))
    			{
    					ignoreTouchMovement = true;
    			}else
				if(LeftTouchClickButton2.activeSelf && LeftTouchClickButton2.GetComponent<GUITexture>().HitTest(Input.mousePosition))
    			{
    					ignoreTouchMovement = true;
    			}else
    			{
    					ignoreTouchMovement = false;
    			}
			}else
			if(Data.touchLayout == Enums.TouchLayouts.OnTooltip){
				if(RightTouchClickButton3.activeSelf && RightTouchClickButton3.GetComponent<GUITexture>().HitTest(Input.mousePosition))
    			{
    					ignoreTouchMovement = true;
    			}else
				if(LeftTouchClickButton3.activeSelf && LeftTouchClickButton3.GetComponent<GUITexture>().HitTest(Input.mousePosition))
    			{
    					ignoreTouchMovement = true;
    			}else
    			{
    					ignoreTouchMovement = false;
    			}
			}

			}

		// A release of either mouse button, or the end of the first touch, completes the press,
		// and the interpreter is told about the input.
		if ((Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1)
			|| (tabletTouched && touch.phase == TouchPhase.Ended)))
			{
			GuiCursor.SetActive(false);

			interpreter.ReportInput ();

			// Touch buttons were open. The right button sets rightClick and the left button does
			// not; both act on the saved object and set clickRecognized02. A release anywhere else
			// becomes a plain click on nothing. These layouts close their buttons in every case.
			// OneButton takes the saved object with interact and rightClick set.
			if (getTouchClick)
				{
					getTouchClick = false;
				if(Data.touchLayout == Enums.TouchLayouts.Standard)
				{
				if(RightTouchClickButton.GetComponent<GUITexture>().HitTest(Input.mousePosition))
					{
						interpreter.PlaySound(interactButtonClickSound);
						interact = true;
						rightClick = true;
						interactableObject = saveTouchedObject;
						interactableObjIndex = saveTouchedObjIndex;
						Data.clickRecognized02 = true;
					}
				else if(LeftTouchClickButton.GetComponent<GUITexture>().HitTest(Input.mousePosition))
					{
						interpreter.PlaySound(interactButtonClickSound);
						interact = true;
						interactableObject = saveTouchedObject;
						interactableObjIndex = saveTouchedObjIndex;
						Data.clickRecognized02 = true;
					}
				else
					{
					interactableObject = null;
					interactableObjIndex = -1;
					click = true;
					}
				hideTouchButtons();

				}else if(Data.touchLayout == Enums.TouchLayouts.CenterSideButtons)
				{
					if(RightTouchClickButton2.GetComponent<GUITexture>().HitTest(Input.mousePosition))
					{
						interpreter.PlaySound(interactButtonClickSound);
						interact = true;
						rightClick = true;
						interactableObject = saveTouchedObject;
						interactableObjIndex = saveTouchedObjIndex;
						Data.clickRecognized02 = true;
					}
					else if(LeftTouchClickButton2.GetComponent<GUITexture>().HitTest(Input.mousePosition))
					{
						interpreter.PlaySound(interactButtonClickSound);
						interact = true;
						interactableObject = saveTouchedObject;
						interactableObjIndex = saveTouchedObjIndex;
						Data.clickRecognized02 = true;
					}
					else
					{
						interactableObject = null;
						interactableObjIndex = -1;
						click = true;
					}
					hideTouchButtons();
				}else if(Data.touchLayout == Enums.TouchLayouts.OnTooltip)
				{
					if(RightTouchClickButton3.GetComponent<GUITexture>().HitTest(Input.mousePosition))
					{
						interpreter.PlaySound(interactButtonClickSound);
						interact = true;
						rightClick = true;
						interactableObject = saveTouchedObject;
						interactableObjIndex = saveTouchedObjIndex;
						Data.clickRecognized02 = true;
					}
					else if(LeftTouchClickButton3.GetComponent<GUITexture>().HitTest(Input.mousePosition))
					{
						interpreter.PlaySound(interactButtonClickSound);
						interact = true;
						interactableObject = saveTouchedObject;
						interactableObjIndex = saveTouchedObjIndex;
						Data.clickRecognized02 = true;
					}
					else
					{
						interactableObject = null;
						interactableObjIndex = -1;
						click = true;
					}
					hideTouchButtons();
				}
            else if (touchLayout == Enums.TouchLayouts.OneButton)
            {
						interpreter.PlaySound (interactButtonClickSound);
						interact = true;
						rightClick = true;
						interactableObject = saveTouchedObject;
						interactableObjIndex = saveTouchedObjIndex;
				}
				}else if(TabletTouchControl && (!Data.clickOutOfSafeFrame) && touchLayout != Enums.TouchLayouts.OneButton){
					click = true;
				}else if(!Data.clickOutOfSafeFrame){	
					
					click = true;
					interact = true;
					}
			// A right mouse release sets rightClick, whichever branch ran above.
			if (Input.GetMouseButtonUp(1)) {
				rightClick = true;
			}
			}

			// Dragging a finger that did not start on a side button cancels the open touch
			// buttons.
			if (tabletTouched &&
				touch.phase == TouchPhase.Moved &&
				getTouchClick &&
				!ignoreTouchMovement)
				{
					getTouchClick = false;
					hideTouchButtons();
					saveTouchedObjIndex = -1;
				}


		}
	}
}

/// <summary>
/// Starts carrying the hovered object on a drag when nothing is carried and input is free. It reads
/// interactableObjIndex, so that must be set first. Any pending touch choice is dropped.
/// </summary>
public void StartMouseDrag()
{
	if ((Data.curIndexOnMouse == -1) && !blockInput)
		{
		startObjKombination();

		}
	getTouchClick = false;
}
	
/// <summary>
/// Moves the text panel into its on-screen spot and leaves play mode. This overload does not write
/// para into mainText.
/// </summary>
public void SetPanelText(string para)
{
	if (fullScreen) {
		mainTextPanel.SetActive(true);
	}
		mainTextPanel.transform.position = new Vector3(0, 0, 3);
		mainText.transform.position = new Vector3(0.5f,0.065f, 3.1f);
		playMode = false;
}

/// <summary>
/// Shows a line of speech. The text appears only when subtitles are on. The speaker name appears
/// only when both the name and the text are non-blank and no large inventory is open. Leaving play
/// mode stops scene input in Update until ResetPanelText.
/// </summary>
public void SetPanelText(string para, string name)
{
	if (fullScreen) {
		mainTextPanel.SetActive (true);
	}
	
	mainTextPanel.transform.position = new Vector3(0, 0, 3);
	mainText.transform.position = new Vector3(0.5f,0.065f, 3.1f);
	if(Data.subtitles){
		mainText.GetComponent<GUIText>().text = para;
		}
		else{
		mainText.GetComponent<GUIText>().text = "";
		}

	if (name != "" && para.Trim () != "") {
		if (inventory.largeInventory != null && inInventory) {
			nameText.SetActive (false);
			namePanel.SetActive (false);
		} else {
			nameText.SetActive (true);
			nameText.GetComponent<GUIText> ().text = name;
			namePanel.SetActive (true);
		}
	}else {
    	nameText.SetActive(false);
    	namePanel.SetActive(false);
    	}
    playMode = false;
	}

/// <summary>
/// Ends a shown line. It restores play mode outside menu scenes and lets the speaker play its
/// speak-end animation. It stops the line's audio and timer2, clears panel and name, and drops any
/// pending touch selection. The interface returns only if no interpreter timer, cutscene, player
/// animation or inventory is active.
/// </summary>
public void ResetPanelText()
{
		ActivateTimeout();
		if (!sceneIsMenu)
		{
		playMode = true;
		}
		if (interpreter.speakingCharacter != null && interpreter.speakingCharacter.GetComponent<SetCharacterAnimations> () && interpreter.speakingCharacter.GetComponent<SetCharacterAnimations> ().speakEndAnimation != "") {
			if(interpreter.speakingCharacter.GetComponent<SetCharacterAnimations>()){
				interpreter.speakingCharacter.gameObject.GetComponent<Animation> ().CrossFade (interpreter.speakingCharacter.GetComponent<SetCharacterAnimations> ().speakEndAnimation, 0.1f);
			}
			interpreter.speakingCharacter = null;
		}
		
		interpreter.aSource.Stop();
		
		// timer2 at -1 keeps the skip branch in Update from firing TimerAction2 for this line.
		interpreter.timer2 = -1;
    	mainTextPanel.transform.position = new Vector3(mainTextPanel.transform.position.x,0, mainTextPanel.transform.position.z);
		if (fullScreen) {
			mainTextPanel.SetActive(false);
		}
    	mainText.GetComponent<GUIText>().text = "";
    	nameText.GetComponent<GUIText>().text = "";
    	nameText.SetActive(false);
    	namePanel.SetActive(false);
		
		interactableObjIndex = -1;
		saveTouchedObjIndex = -1;
		hideTouchFeedback();
		getTouchClick = false;
    	if (inInventory == false && interpreter.timer1 <= 0 && interpreter.timer3 <= 0 && interpreter.timer2 <= 0 && !interpreter.cutscene && !interpreter.playerAnimation)
    		{
    		ShowInterface();
    		}
	}
	
/// <summary>
/// Lets the interpreter continue by setting Data.interpreterWork, then closes the text panel.
/// </summary>
public void DescriptionEnd()
	{
		Debug.Log("MGS");
		Data.interpreterWork = true;
		Debug.Log("DescriptionEnd = true");
		ResetPanelText();
	}
/// <summary>
/// Display time of 0.05 seconds per character: 40 characters give 2 seconds, and an empty string
/// gives 0.
/// </summary>
public float TextTime(string para)
{
	return para.Length*0.05f;
}

/// <summary>
/// Uses the carried item (Data.curIndexOnMouse) on scene object ObjToGoToIndex. Data.GetObjKombi
/// returns the combination row or -1, and checkForKombination requires an action in column 13 and
/// an empty column 3. In a close-up the combination runs at once. Otherwise the player walks to the
/// teleport object named in column 5 (or to the hovered object) and acts through the controller
/// named in column 4. The item always leaves the mouse at the end.
/// </summary>
public void checkAndRunKombination(int ObjToGoToIndex)
	{

		objtgtIndex = ObjToGoToIndex;
		indexOfKombination = Data.GetObjKombi(ObjToGoToIndex, Data.curIndexOnMouse, Enums.ObjTypes.SceneKombination);
		if (indexOfKombination != -1 && checkForKombination(indexOfKombination, ObjToGoToIndex)) {
			interpreter.PlaySound(successKombiSound);
			if (sceneIsCloseUp)
				{
				interpreter.SetAction(indexOfKombination, (int)Enums.ActionTypes.OnMouse);
				}
			else{
                GameObject Teleport = GameObject.Find(Data.aObj[ObjToGoToIndex, 5]);
                Data.actionSave = indexOfKombination;
                if (Teleport == null)
                    {	
                	Teleport=interactableObject;
                    }
    
				GameObject ActionController = GameObject.Find(Data.aObj[ObjToGoToIndex, 4]);
    
				if (ActionController != null) {
                    // Column 9 values 2 and 3 of the hovered row run the combination without
                    // walking. A type-4 target walks without the action animation.
                    if (int.Parse(Data.aObj[interactableObjIndex, 9]) != 3 && int.Parse(Data.aObj[interactableObjIndex, 9]) != 2) {
						if (int.Parse(Data.aObj[ObjToGoToIndex, 0]) == 4) {
							Player.GetComponent<PlayerMovement>().combiIndex = indexOfKombination;
							Player.GetComponent<PlayerMovement>().ActionObjWithoutAni(ActionController, Teleport);
						} else {
							Player.GetComponent<PlayerMovement>().combiIndex = indexOfKombination;
							Player.GetComponent<PlayerMovement>().ActionObj(ActionController, Teleport, ObjToGoToIndex);
						}
					} else {
						interpreter.SetAction(indexOfKombination, (int)Enums.ActionTypes.OnMouse);
					}
				} else {
						interpreter.SetAction(indexOfKombination, (int)Enums.ActionTypes.OnMouse);
					}

                    // Data.actionSave is set both before and after the walk call, so it holds the
                    // combination row whichever branch ran.
                    Data.actionSave = indexOfKombination;
                    
				}
			touchFeedbackState = 0;
		}else if(ObjToGoToIndex == Data.curIndexOnMouse && TabletTouchControl&& int.Parse(Data.aObj[ObjToGoToIndex,0]) != 3)
			{
				interactableObjIndex = ObjToGoToIndex;
				saveTouchedObject = interactableObject;
				saveTouchedObjIndex = interactableObjIndex;
				GuiCursor.SetActive(true);
				setTouchButtons(ObjToGoToIndex);
				touchFeedbackState = 0;
			}
			
			else
			{
				interpreter.PlaySound(failKombiSound);
				touchFeedbackState = 0;
			}
		stopObjKombination();		
	}
	
	
/// <summary>
/// Combines the carried item with inventory object index. On a match, any player walk is cancelled
/// and the interpreter receives both rows plus the combination row. The item leaves the mouse
/// whether or not it matched. The bool only selects this overload.
/// </summary>
public void checkAndRunKombination(int index, bool inv)
	{
	print("KOmbi");
	indexOfKombination = Data.GetObjKombi(index, Data.curIndexOnMouse, Enums.ObjTypes.InvKombination);
	if (indexOfKombination != -1)
		{
		if (Player)
			{
			Player.GetComponent<PlayerMovement>().CancelAction();			
			}
		interpreter.PlaySound(successKombiSound);
		interpreter.SetAction(index, Data.curIndexOnMouse, indexOfKombination, (int) Enums.ActionTypes.OnMouse);
		}
	else
		{
		interpreter.PlaySound(failKombiSound);
		}
	stopObjKombination();
	}
	
//full3D-touch
public void startInvTouchAction(int index)
	{
		// Tap on an inventory object while no touch buttons are open. With an item carried, it
		// tries an inventory combination. Otherwise it cancels any player action, then runs
		// OnMouse for type 1 and OnTouch for all other types.
		if (!touchButtonsSet)
	 	{
		interactableObjIndex = index;

		if (Data.curIndexOnMouse != -1)
			{

			checkAndRunKombination(index, true);
			}
		else
			{
				
			if (int.Parse(Data.aObj[interactableObjIndex, 0]) == 1)
				{

				if (Player)
					{
					Player.GetComponent<PlayerMovement>().CancelAction();			
					}
				interpreter.SetAction(interactableObjIndex, (int) Enums.ActionTypes.OnMouse);
				}
			else
				{

				if (Player)
					{
					Player.GetComponent<PlayerMovement>().CancelAction();			
					}
				interpreter.SetAction(interactableObjIndex, (int) Enums.ActionTypes.OnTouch);
				}
			}
		}
	}
	
// full3D-touch Dialog
public void startDlgTouchAction(int index)
	{
	// Runs the OnMouse action of row index.
	interpreter.SetAction(index, (int) Enums.ActionTypes.OnMouse);
	}

public void startInvMouseAction(int index, bool right)
	{
	// Sets rightClick to true whatever right holds, then runs the shared handler.
	rightClick = true;
	startInvMouseAction(index);
	}
	
/// <summary>
/// Mouse click on an inventory object. With nothing carried, types 6 and 7 run OnMouse at once. A
/// right click runs OnTouch and sets GUIClicked so Update does not treat it as a skip.
/// Click_to_action types run OnMouse, and everything else is picked up. With an item carried, a
/// right click drops it and a left click combines. interactableObjIndex is set even while input is
/// blocked.
/// </summary>
public void startInvMouseAction(int index)
	{
	interactableObjIndex = index;
	if (!blockInput)
		{
		if (Data.curIndexOnMouse == -1)
			{ 
			if(int.Parse(Data.aObj[interactableObjIndex,0]) == 6
				|| int.Parse(Data.aObj[interactableObjIndex,0]) == 7)
    		{
    			if (Player)
					{
			   		Player.GetComponent<PlayerMovement>().CancelAction();			
					}
			    interpreter.SetAction(interactableObjIndex, (int) Enums.ActionTypes.OnMouse);
			    }
			else{
				if(rightClick){
				GUIClicked = true;

				if (Player){
			   		Player.GetComponent<PlayerMovement>().CancelAction();			
					}
					interpreter.SetAction(interactableObjIndex, (int) Enums.ActionTypes.OnTouch);
				}else{

					if(int.Parse(Data.aObj[interactableObjIndex,0]) == (int) Enums.ActionTypes.action_type_click_to_action) {
						if (Player)
						{
						Player.GetComponent<PlayerMovement>().CancelAction();			
						}
						interpreter.SetAction(interactableObjIndex, (int) Enums.ActionTypes.OnMouse);
					
					}else{								
				startObjKombination();
					}
				}
		    }
			}
		else
			{

			if(rightClick){
				stopObjKombination();
			}else{
			checkAndRunKombination(index, true);
			}
		}
		}
	}

public void startObjKombination()
	{
	// Puts interactableObjIndex on the mouse as both the carried row and its icon, so callers set
	// that field first. Outside close-ups, the player's collider is enabled for items the
	// inventory lists as combinable with the player.
	if (inventory.isInKombiWithPlayerList(interactableObjIndex) && !sceneIsCloseUp)
		{
		Player.GetComponent<Collider>().enabled = true;
		}
	Data.curIndexOnMouse = interactableObjIndex;
	Data.curIconOnMouse = interactableObjIndex;
	}

public void stopObjKombination()
	{
		// -1 in both fields means nothing is carried.
		Data.curIconOnMouse = -1;
		Data.curIndexOnMouse = -1;
		touchFeedbackState = 0;
	}
	
	public void HideFeedback(){
		touchFeedbackState = 0;
	}

	/// <summary>
	/// Called while the pointer is over a GUI element. It sets the tooltip key from column 6 and
	/// sets the GUI cursor: the combination cursor when an item is carried, otherwise interact or
	/// full. Update clears these fields every frame, so the call must repeat while the pointer
	/// hovers.
	/// </summary>
	public void setNewGuiMouseOver(int index){
		GUIMouseOver = true;
    	TooltipGUI =  Data.aObj[index,6];
		interactableObjIndex = index;
    	if(Data.curIndexOnMouse == -1)
    	{
    	setCursor((int) cursorStates.checkForGuiObject, true);  
    	}else{
    	setCursor((int) cursorStates.checkForKombination, true);
    	}
	}

	public void ResetGUIMouseOver()
	{
    	// Clears every tooltip source, the hover and touch selection, and the marker when the
    	// pointer leaves a GUI element.
    	interactableObjIndex = -1;
		saveTouchedObjIndex = -1;
    	TooltipGUI =  "";
    	TooltipScene = "";
    	TooltipActive = "";
		GUIMouseOver = false;
		touchFeedbackState = 0;

	}


public void startPlayerAction()
	{
		// Acts on interactableObjIndex according to rightClick. In a close-up, a right click on a
		// lookable row runs OnTouch. A row with column 10 equal to 1 runs OnMouse and goes onto
		// the mouse. A left click on a usable row runs OnMouse. Elsewhere the same order applies,
		// but look and use go through PlayerMovement, so the player walks or turns first unless
		// the camera is in its close-up state.
		if (sceneIsCloseUp)
		{
			if (rightClick && touchLayout != Enums.TouchLayouts.OneButton && checkForLookAt(interactableObjIndex))
			{
					//Interact with LookActionButton
				interpreter.SetAction(interactableObjIndex, (int) Enums.ActionTypes.OnTouch);
				}
			else if (checkForOnMouseCombination(interactableObjIndex))
				{
					interpreter.SetAction(interactableObjIndex, (int) Enums.ActionTypes.OnMouse);
					startObjKombination();
				}
			else if(!rightClick && checkForInteraction(interactableObjIndex))
				{
					//Interact with OnClickAction
					interpreter.SetAction(interactableObjIndex, (int) Enums.ActionTypes.OnMouse);
				}
		}

		else //Normal Scene with Player
		{


			Debug.Log("Hier wird getestet");
			Debug.Log (touchLayout);
			// Look action. Column 4 names the teleport target and column 5 the controller. If a
			// teleport is found and column 9 is not 0 or 3, the player walks there and looks at
			// the controller, or at the hovered object when there is no controller. Otherwise the
			// player only turns toward it.
			if (rightClick && touchLayout != Enums.TouchLayouts.OneButton && checkForLookAt (interactableObjIndex)) {
								//Interact with LookActionButton
				if (Data.camMove == (int)CData.CamStates.Closeup) {
								interpreter.SetAction (interactableObjIndex, (int)Enums.ActionTypes.OnTouch);
							} else {

								Data.actionSave = interactableObjIndex;
				GameObject Teleport = GameObject.Find (Data.aObj [interactableObjIndex, 4]);
				GameObject ActionController = GameObject.Find (Data.aObj [interactableObjIndex, 5]);

								if (ActionController == null) {
									if (Teleport != null && int.Parse(Data.aObj[interactableObjIndex, 9]) != 3 && int.Parse(Data.aObj[interactableObjIndex, 9]) != 0) {
									Player.GetComponent<PlayerMovement> ().LookObj (Teleport, interactableObject);
									} else {
									Player.GetComponent<PlayerMovement> ().LookTurn (interactableObject);
									}
								} else {
				
									if (Teleport != null && int.Parse(Data.aObj[interactableObjIndex, 9]) != 3 && int.Parse(Data.aObj[interactableObjIndex, 9]) != 0) {
										Player.GetComponent<PlayerMovement> ().LookObj (Teleport, ActionController);
									} else {
										Player.GetComponent<PlayerMovement> ().LookTurn (ActionController);
									}
								}
							}
						} else if (checkForOnMouseCombination (interactableObjIndex)) {

					interpreter.SetAction (interactableObjIndex, (int)Enums.ActionTypes.OnMouse);
					startObjKombination ();
			} else if (!rightClick && checkForInteraction (interactableObjIndex)) { //Player Walk-Interaction-Event

					// Type-1 rows run at once without walking, and only while input is free.
					if(int.Parse(Data.aObj[interactableObjIndex, 0]) == 1){
								if(!blockInput){
										interpreter.SetAction(interactableObjIndex, (int) Enums.ActionTypes.OnMouse);
									}

				}else{
				
					if (Data.camMove == (int)CData.CamStates.Closeup) {
								interpreter.SetAction (interactableObjIndex, (int)Enums.ActionTypes.OnMouse);
					} else {
									GameObject Teleport = GameObject.Find (Data.aObj [interactableObjIndex, 4]);
									Data.actionSave = interactableObjIndex;
									GameObject ActionController = GameObject.Find (Data.aObj [interactableObjIndex, 5]);

									// Use action. A missing controller falls back to the hovered
									// object. If a teleport exists and column 9 is not 2 or 3, the
									// player walks there, without the action animation for type 4.
									// Otherwise the action starts on the spot.
									if (ActionController == null) {
										ActionController = interactableObject;
									}

									if (Teleport != null && int.Parse (Data.aObj [interactableObjIndex, 9]) != 3 && int.Parse (Data.aObj [interactableObjIndex, 9]) != 2) {
										if (int.Parse (Data.aObj [interactableObjIndex, 0]) == 4) {
											Player.GetComponent<PlayerMovement> ().ActionObjWithoutAni (Teleport, ActionController);
										} else {
											Player.GetComponent<PlayerMovement> ().ActionObj (Teleport, ActionController, interactableObjIndex);
										}
									} else { 
										Player.GetComponent<PlayerMovement> ().ActionObjWithoutWalk (ActionController);
									}
				
									Data.actionSave = interactableObjIndex;
								}
						}
				}
		}
	}

public void showInventory()
	{
	// Keeps inInventory and invVisible in step with the panel; hideInventory does the same for
	// hiding.
	inInventory = true;
	invVisible = true;
	inventory.showInventory();
	}
	
public void hideInventory()
	{
	inInventory = false;
	invVisible = false;
	inventory.hideInventory();
	}
	
public void SwitchInventory()
	{
	// Toggles the large inventory, so inventory.largeInventory must exist.
	if (inventory.largeInventory.state == true)  
		{
		hideInventory();
		}
	else 
	    {
	    showInventory();    
	    }
	}
	
/// <summary>
/// Opens the look and use buttons for saveTouchedObject, which must be set. In the Standard layout
/// the buttons go beside the touch point in viewport space, and an object centered outside the safe
/// frame gets none. The other layouts switch a fixed button pair on or off per action. The marker
/// always ends at the pointer in state 4.
/// </summary>
public void setTouchButtons(int index)
	{
	interpreter.PlaySound(setButtonsSound);
	if(Data.touchLayout == Enums.TouchLayouts.Standard)
	{
		// Layer-15 objects are measured with the scene camera, and all other objects with the
		// interface camera.
		if (saveTouchedObject.layer == 15)
			{
				touchCam = ActiveCamera;
			}
		else
			{
				touchCam = ActiveCamera;
				touchCam = InterfaceCam;
			}

		touchButtonsSet = true;


		getTouchClick = true;
		// A child named Helper, when present, gives the center instead of the object's own
		// renderer.
		touchCenter = saveTouchedObject.GetComponent<Renderer>().bounds.center;
		if (saveTouchedObject.transform.Find("Helper"))
			{
				touchCenter = saveTouchedObject.transform.Find("Helper").GetComponent<Renderer>().bounds.center;
			}

		// hit is the last raycast result, so the buttons open at the touched spot rather than at
		// the object's center.
		touchOffset = new Vector3(hit.point.x - touchCenter.x, hit.point.y - touchCenter.y, hit.point.z - touchCenter.z);

		medY = 0.5f + touchCam.rect.y;
		difY = 1 - touchCam.rect.height;
		
		touchScreenCoords = touchCam.WorldToViewportPoint(new Vector3(touchCenter.x + touchOffset.x,
								touchCenter.y + touchOffset.y,
								touchOffset.z));
		
		// side and height add a 0.05 margin to the offsets for the edge tests below.
		side = touchButtonsSideOffset + 0.05f;
		height = touchButtonsHeightOffset + 0.05f;
	    blackLeft = new Vector3((1 - Data.widthPercentUsedInSafeFrame) / 2, 0, 0);
	    blackRight = new Vector3(1 - (((1 - Data.widthPercentUsedInSafeFrame) / 2)), 0, 0);

		// An object whose center projects off screen or outside the safe frame gets no buttons.
		if ((touchCam.WorldToViewportPoint(touchCenter).x < 0 || touchCam.WorldToViewportPoint(touchCenter).x > 1) || ((touchCam.WorldToViewportPoint(touchCenter).x < blackLeft.x) || (touchCam.WorldToViewportPoint(touchCenter).x > blackRight.x))) 
			{
            Debug.Log("Out of bounds");
			hideTouchButtons();
			} 
		else
			{
            pos0 = new Vector2(-200, -200);
	
			// pos1 to pos8 run clockwise from the upper right. pos1, pos4, pos5 and pos8 sit
			// diagonally at plus or minus the side and height offsets. pos2, pos3, pos6 and pos7
			// swap the two offsets and form a vertical pair on one side.
			pos1 = new Vector2(touchScreenCoords.x + touchButtonsSideOffset,
				touchScreenCoords.y + touchButtonsHeightOffset);
			
			pos2 = new Vector2(touchScreenCoords.x + touchButtonsHeightOffset,
				touchScreenCoords.y + touchButtonsSideOffset);
				
			pos3 = new Vector2(touchScreenCoords.x + touchButtonsHeightOffset,
				touchScreenCoords.y - touchButtonsSideOffset);
			
			pos4 = new Vector2(touchScreenCoords.x + touchButtonsSideOffset,
				touchScreenCoords.y - touchButtonsHeightOffset);
			
			pos5 = new Vector2(touchScreenCoords.x - touchButtonsSideOffset,
				touchScreenCoords.y - touchButtonsHeightOffset);
				
			pos6 = new Vector2(touchScreenCoords.x - touchButtonsHeightOffset,
				touchScreenCoords.y - touchButtonsSideOffset);
				
			pos7 = new Vector2(touchScreenCoords.x - touchButtonsHeightOffset,
				touchScreenCoords.y + touchButtonsSideOffset);
				
			pos8 = new Vector2(touchScreenCoords.x - touchButtonsSideOffset,
				touchScreenCoords.y + touchButtonsHeightOffset);

			// By default the left button sits upper left and the right button upper right. Later
			// checks override in order, so the last matching edge wins. With both offsets at 0.05,
			// a touch at (0.02, 0.5) fails the left-edge test (0.02 - 0.1 < 0) and gets pos2
			// (0.07, 0.55) and pos3 (0.07, 0.45).
			LeftTouchClickButton.transform.position = pos8;
			RightTouchClickButton.transform.position = pos1;
		
			if(touchScreenCoords.y + height > tooltipPositionY - 0.01)
				{
				LeftTouchClickButton.transform.position = pos5;
				RightTouchClickButton.transform.position = pos4;
				}		 

			if (touchScreenCoords.x - side < 0 || (touchScreenCoords.x - side - 0.05) < blackLeft.x) 
				{
					LeftTouchClickButton.transform.position = pos2;
					RightTouchClickButton.transform.position = pos3;

					if(touchScreenCoords.y + height > tooltipPositionY - 0.01)
						{
						LeftTouchClickButton.transform.position = pos4;
						RightTouchClickButton.transform.position = pos3;
						}
	
					if(touchScreenCoords.y - height < 0)
						{
						LeftTouchClickButton.transform.position = pos1;
						RightTouchClickButton.transform.position = pos2;
						}

				}
			
	
			if (touchScreenCoords.x + side > 1 || (touchScreenCoords.x + side + 0.05) > blackRight.x) 
				{

					LeftTouchClickButton.transform.position = pos7;
					RightTouchClickButton.transform.position = pos6;

					if(touchScreenCoords.y + height > tooltipPositionY - 0.01)
						{
						LeftTouchClickButton.transform.position = pos6;
						RightTouchClickButton.transform.position = pos5;
						}

					if(touchScreenCoords.y - height < 0)
						{
						LeftTouchClickButton.transform.position = pos7;
						RightTouchClickButton.transform.position = pos8;
						}

				}

			// A row without a look action, or where look is not allowed, hides the right button. A
			// row without a use action, where use is not allowed, or with column 10 equal to 1,
			// hides the left button.
			if (Data.aObj[saveTouchedObjIndex, 11] == "" || !checkForLookAt(saveTouchedObjIndex))
				{
				RightTouchClickButton.transform.position = pos0;
				}

			if (Data.aObj[saveTouchedObjIndex, 13] == "" || !checkForInteraction(saveTouchedObjIndex) || int.Parse(Data.aObj[saveTouchedObjIndex, 10]) == 1)
				{
				LeftTouchClickButton.transform.position = pos0;
				}

			// Squeezes toward the camera rect with y + (medY - y) * difY; for example, 0.9 becomes
			// 0.84 with medY 0.6 and difY 0.2.
			LeftTouchClickButton.transform.position = new Vector3(LeftTouchClickButton.transform.position.x, LeftTouchClickButton.transform.position.y + (medY - LeftTouchClickButton.transform.position.y) * difY, LeftTouchClickButton.transform.position.z);
			RightTouchClickButton.transform.position = new Vector3(RightTouchClickButton.transform.position.x, RightTouchClickButton.transform.position.y + (medY - RightTouchClickButton.transform.position.y) * difY, RightTouchClickButton.transform.position.z);
			}
	}
	else
	{
		if (saveTouchedObject.layer == 15)
			{
				touchCam = ActiveCamera;
			}
		else
			{
				touchCam = ActiveCamera;
				touchCam = InterfaceCam;
			}

		touchButtonsSet = true;


		getTouchClick = true;
		// The other layouts keep the raw pointer position and only switch their fixed buttons.
		touchCenter = Input.mousePosition;

		if(Data.touchLayout == Enums.TouchLayouts.CenterSideButtons){
			print ("Now");
				if (Data.aObj[saveTouchedObjIndex, 11] == "" || !checkForLookAt(saveTouchedObjIndex))
				{
					// GUI_Button_Feedback.Init runs on each button, when present, before it is
					// shown or hidden.
					if (RightTouchClickButton2.GetComponent<GUI_Button_Feedback> ()) {
					RightTouchClickButton2.GetComponent<GUI_Button_Feedback> ().Init ();
					} 
				RightTouchClickButton2.SetActive (false);
				}else{
					if (RightTouchClickButton2.GetComponent<GUI_Button_Feedback> ()) {
						RightTouchClickButton2.GetComponent<GUI_Button_Feedback> ().Init ();
					} 
				RightTouchClickButton2.SetActive (true);
				}

				if (Data.aObj[saveTouchedObjIndex, 13] == "" || !checkForInteraction(saveTouchedObjIndex) || int.Parse(Data.aObj[saveTouchedObjIndex, 10]) == 1)
				{

					if (LeftTouchClickButton2.GetComponent<GUI_Button_Feedback> ()) {
						LeftTouchClickButton2.GetComponent<GUI_Button_Feedback> ().Init ();
					} 
				LeftTouchClickButton2.SetActive (false);
				}else{
					if (LeftTouchClickButton2.GetComponent<GUI_Button_Feedback> ()) {
						LeftTouchClickButton2.GetComponent<GUI_Button_Feedback> ().Init ();
					} 
					LeftTouchClickButton2.SetActive (true);
				}
			}else if(Data.touchLayout == Enums.TouchLayouts.OnTooltip){
				if (Data.aObj[saveTouchedObjIndex, 11] == "" || !checkForLookAt(saveTouchedObjIndex))
				{
					if (RightTouchClickButton3.GetComponent<GUI_Button_Feedback> ()) {
						RightTouchClickButton3.GetComponent<GUI_Button_Feedback> ().Init ();
					} 
					RightTouchClickButton3.SetActive (false);
				}else{
					if (RightTouchClickButton3.GetComponent<GUI_Button_Feedback> ()) {
						RightTouchClickButton3.GetComponent<GUI_Button_Feedback> ().Init ();
					} 
					RightTouchClickButton3.SetActive (true);
				}
				
				if (Data.aObj[saveTouchedObjIndex, 13] == "" || !checkForInteraction(saveTouchedObjIndex) || int.Parse(Data.aObj[saveTouchedObjIndex, 10]) == 1)
				{
					
					if (LeftTouchClickButton3.GetComponent<GUI_Button_Feedback> ()) {
						LeftTouchClickButton3.GetComponent<GUI_Button_Feedback> ().Init ();
					} 
					LeftTouchClickButton3.SetActive (false);
				}else{
					if (LeftTouchClickButton3.GetComponent<GUI_Button_Feedback> ()) {
						LeftTouchClickButton3.GetComponent<GUI_Button_Feedback> ().Init ();
					} 
					LeftTouchClickButton3.SetActive (true);
				}
			}
		}

	// Marker position in viewport units: a pointer at (960, 540) on a 1920x1080 screen gives (0.5,
	// 0.5).
	touchFeedbackObject.transform.position = new Vector3(Input.mousePosition.x / Screen.width, Input.mousePosition.y / Screen.height, touchFeedbackObject.transform.position.z);
	feedbackStayPosition = ActiveCamera.ViewportToWorldPoint(touchFeedbackObject.transform.position);
	touchFeedbackState = 4;



	}

/// <summary>
/// Repeats the Standard-layout placement from setTouchButtons, using the saved object and
/// touchOffset. medY and difY keep the values from the last setTouchButtons or drawCursor call.
/// Other layouts are left alone.
/// </summary>
public void redrawTouchButtons()
{
	if(Data.touchLayout == Enums.TouchLayouts.Standard)
	{
		if (saveTouchedObject.layer == 15)
			{
				touchCam = ActiveCamera;
			}
		else
			{
				touchCam = ActiveCamera;
				touchCam = InterfaceCam;
			}

			touchCenter = saveTouchedObject.GetComponent<Renderer>().bounds.center;
		if (saveTouchedObject.transform.Find("Helper"))
			{
				touchCenter = saveTouchedObject.transform.Find("Helper").GetComponent<Renderer>().bounds.center;
			}
				
		touchScreenCoords = touchCam.WorldToViewportPoint(new Vector3(touchCenter.x + touchOffset.x,
								touchCenter.y + touchOffset.y,
								touchOffset.z));
		
		side = touchButtonsSideOffset + 0.05f;
		height = touchButtonsHeightOffset + 0.05f;
	    blackLeft = new Vector3((1 - Data.widthPercentUsedInSafeFrame) / 2, 0, 0);
	    blackRight = new Vector3(1 - (((1 - Data.widthPercentUsedInSafeFrame) / 2)), 0, 0);

		if (touchCam.WorldToViewportPoint(touchCenter).x < 0 || touchCam.WorldToViewportPoint(touchCenter).x > 1 || touchCam.WorldToViewportPoint(touchCenter).x < blackLeft.x || touchCam.WorldToViewportPoint(touchCenter).x > blackRight.x) 
			{
			hideTouchButtons();
			} 
		else
			{
            pos0 = new Vector2(-200, -200);
	
			pos1 = new Vector2(touchScreenCoords.x + touchButtonsSideOffset,
				touchScreenCoords.y + touchButtonsHeightOffset);
			
			pos2 = new Vector2(touchScreenCoords.x + touchButtonsHeightOffset,
				touchScreenCoords.y + touchButtonsSideOffset);
				
			pos3 = new Vector2(touchScreenCoords.x + touchButtonsHeightOffset,
				touchScreenCoords.y - touchButtonsSideOffset);
			
			pos4 = new Vector2(touchScreenCoords.x + touchButtonsSideOffset,
				touchScreenCoords.y - touchButtonsHeightOffset);
			
			pos5 = new Vector2(touchScreenCoords.x - touchButtonsSideOffset,
				touchScreenCoords.y - touchButtonsHeightOffset);
				
			pos6 = new Vector2(touchScreenCoords.x - touchButtonsHeightOffset,
				touchScreenCoords.y - touchButtonsSideOffset);
				
			pos7 = new Vector2(touchScreenCoords.x - touchButtonsHeightOffset,
				touchScreenCoords.y + touchButtonsSideOffset);
				
			pos8 = new Vector2(touchScreenCoords.x - touchButtonsSideOffset,
				touchScreenCoords.y + touchButtonsHeightOffset);

			LeftTouchClickButton.transform.position = pos8;
			RightTouchClickButton.transform.position = pos1;
		
			if(touchScreenCoords.y + height > tooltipPositionY - 0.01)
				{
				LeftTouchClickButton.transform.position = pos5;
				RightTouchClickButton.transform.position = pos4;
				}		 

			if (touchScreenCoords.x - side < 0 || (touchScreenCoords.x - side - 0.05) < blackLeft.x) 
				{
					LeftTouchClickButton.transform.position = pos2;
					RightTouchClickButton.transform.position = pos3;

					if(touchScreenCoords.y + height > tooltipPositionY - 0.01)
						{
						LeftTouchClickButton.transform.position = pos4;
						RightTouchClickButton.transform.position = pos3;
						}
	
					if(touchScreenCoords.y - height < 0)
						{
						LeftTouchClickButton.transform.position = pos1;
						RightTouchClickButton.transform.position = pos2;
						}

				}
			
	
			if (touchScreenCoords.x + side > 1 || (touchScreenCoords.x + side + 0.05) > blackRight.x)  
				{

					LeftTouchClickButton.transform.position = pos7;
					RightTouchClickButton.transform.position = pos6;

					if(touchScreenCoords.y + height > tooltipPositionY - 0.01)
						{
						LeftTouchClickButton.transform.position = pos6;
						RightTouchClickButton.transform.position = pos5;
						}

					if(touchScreenCoords.y - height < 0)
						{
						LeftTouchClickButton.transform.position = pos7;
						RightTouchClickButton.transform.position = pos8;
						}

				}

			if (Data.aObj[saveTouchedObjIndex, 11] == "" || !checkForLookAt(saveTouchedObjIndex))
				{
				RightTouchClickButton.transform.position = pos0;
				}

			if (Data.aObj[saveTouchedObjIndex, 13] == "" || !checkForInteraction(saveTouchedObjIndex) || int.Parse(Data.aObj[saveTouchedObjIndex, 10]) == 1)
				{
				LeftTouchClickButton.transform.position = pos0;
				}

			LeftTouchClickButton.transform.position = new Vector3(LeftTouchClickButton.transform.position.x, LeftTouchClickButton.transform.position.y + (medY - LeftTouchClickButton.transform.position.y) * difY, LeftTouchClickButton.transform.position.z);
			RightTouchClickButton.transform.position = new Vector3(RightTouchClickButton.transform.position.x, RightTouchClickButton.transform.position.y + (medY - RightTouchClickButton.transform.position.y) * difY, RightTouchClickButton.transform.position.z);
			}
		}
}

/// <summary>
/// Closes every touch button set and clears the touch selection. The Standard buttons are moved far
/// below the screen rather than deactivated.
/// </summary>
public void hideTouchButtons(){
		RightTouchClickButton.transform.position = new Vector3(RightTouchClickButton.transform.position.x,-10000,RightTouchClickButton.transform.position.z);
		LeftTouchClickButton.transform.position = new Vector3(RightTouchClickButton.transform.position.x,-10000,RightTouchClickButton.transform.position.z);
		RightTouchClickButton2.SetActive(false);
		LeftTouchClickButton2.SetActive(false);
		RightTouchClickButton3.SetActive(false);
		LeftTouchClickButton3.SetActive(false);
		touchButtonsSet = false;
		saveTouchedObject = null;
		getTouchClick = false;
		saveTouchedObjIndex = -1;
		touchFeedbackState = 0;
	}

/// <summary>
/// Finds the object under the pointer and stores it in interactableObject and interactableObjIndex.
/// A 3D hit on layer 15 within 5000 units wins; otherwise Get2DObject searches objects on layer.
/// The hit's name must parse as an integer row of Data.aObj, or int.Parse throws.
/// </summary>
public bool checkForInteractableObject (int layer)
	{
		if (ActiveCamera != null) { 
			ray = ActiveCamera.ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast (ray, out hit, 5000.0f, layer3DObjects) && hit.collider.gameObject.layer == 15) {
								interactableObject = hit.collider.gameObject;
								interactableObjIndex = int.Parse (hit.collider.gameObject.name);
								return true;
						} else {
					if (Get2DObject (ray, layer)) {
									cur2DObj = interactableObjIndex;									
									return true;
							} else {
								cur2DObj = -1;
									return false;
							}
				}
			
		} else {
							// Without a scene camera, Camera.main is used and only 2D objects are
							// searched.
							ray = Camera.main.ScreenPointToRay (Input.mousePosition);
							if (Get2DObject (ray, layer)) {
				cur2DObj = interactableObjIndex;
							return true;
						} else {
					cur2DObj = -1;
							return false;
				}
						}
	}
				
	/// <summary>
	/// Searches through stacked 2D objects on layer. Each hit on that layer is moved to layer 2
	/// (Ignore Raycast), so the next cast reaches the object behind it, until one passes its pixel
	/// test. Rows whose column 8 is 3 are skipped. Objects without the MASK tag need a pixel alpha
	/// above 0 unless tagged NO_ALPHA or NO_FEEDBACK_NO_ALPHA, and MASK objects fail only where the
	/// pixel is magenta. It casts the field ray, not myRay. On every return, moved objects go back
	/// to layer.
	/// </summary>
	public bool Get2DObject (Ray myRay, int layer)
		{
		ignoredObjects = new List<GameObject>();
		ResetIgnored(layer);
	
			while (!whileEND)
			{
			if (Physics.Raycast (ray, out hit, 5000.0f, clickLayerMask) && hit.collider.gameObject.layer == layer) {
					hit.collider.gameObject.layer = 2;
					ignoredObjects.Add (hit.collider.gameObject);
								
							if (!double.TryParse (hit.collider.gameObject.name, out isNumberCheck)) {
                        //Throwing an error. 
							throw new Exception("Object " + hit.collider.gameObject.name + "hat keine ReprÃ¤sentation im Spielscript: Name falsch? Layer falsch?");
					}

					if (int.Parse (Data.aObj [int.Parse (hit.collider.gameObject.name), 8]) != 3) {
					GetMaskColor ();
						if (hit.collider.gameObject.tag != "MASK" && (maskHitAlpha > 0 || hit.collider.gameObject.tag == "NO_ALPHA" || hit.collider.gameObject.tag == "NO_FEEDBACK_NO_ALPHA")) {
										whileEND = true;
										ResetIgnored (layer);
										interactableObject = hit.collider.gameObject;
										interactableObjIndex = int.Parse (hit.collider.gameObject.name);
										return true;
								} 
					
					if (hit.collider.gameObject.tag == "MASK" && maskHitColor.r > whiteTreshhold && maskHitColor.g > whiteTreshhold && maskHitColor.b > whiteTreshhold) {
										whileEND = true;
										ResetIgnored (layer);
										interactableObject = hit.collider.gameObject;
										interactableObjIndex = int.Parse (hit.collider.gameObject.name);
										return true;
								} 
					
					if (hit.collider.gameObject.tag == "MASK" && maskHitColor != Color.magenta) {
										whileEND = true;
										ResetIgnored (layer);
										interactableObject = hit.collider.gameObject;
										interactableObjIndex = int.Parse (hit.collider.gameObject.name);
										return true;
								}
				}		

				} else {
							// The first hit is on another layer in clickLayerMask, or nothing was
							// hit, so the search ends with no object.
							ResetIgnored (layer);
							whileEND = true;
							return false;
					}

			}
							throw new Exception ("Fehler in 2D-Raycasting!");
	}
		
	/// <summary>
	/// Moves every collected object back to layer and resets the loop flag. The list is not
	/// emptied, because Get2DObject makes a new one for each call.
	/// </summary>
	public void ResetIgnored(int layer)
		{
		whileEND = false;	
		for (int i = 0; i < ignoredObjects.Count; i++)
			{
			ignoredObjects[i].gameObject.layer = layer;
			}
		}
	
	/// <summary>
	/// Reads the pixel under the last hit. Sprites count as opaque white. Other objects sample
	/// their material's main texture at hit.textureCoord, which Unity only fills for MeshCollider
	/// hits, and GetPixel needs a readable texture. For example, UV (0.5, 0.25) on a 256x128
	/// texture reads pixel (128, 32).
	/// </summary>
	public void GetMaskColor()
		{
		if(hit.collider.gameObject.GetComponent<SpriteRenderer>())
		  {
		  maskHitColor = Color.white;
		  maskHitAlpha = 1;
		  }
		else
		  {
		  textureMap = hit.transform.GetComponent<Renderer>().material.mainTexture as Texture2D;
		  pixelUV = hit.textureCoord;
		  pixelUV.x *= textureMap.width;
		  pixelUV.y *= textureMap.height;
		  maskHitColor = textureMap.GetPixel(Mathf.FloorToInt(pixelUV.x), Mathf.FloorToInt(pixelUV.y));
		  maskHitAlpha = textureMap.GetPixel(Mathf.FloorToInt(pixelUV.x), Mathf.FloorToInt(pixelUV.y)).a;
		  }
		
		}
	
	
	/// <summary>
	/// Chooses the tooltip text, GUI key first and scene key second, and places it. A key that
	/// parses as an integer is an index into Data.aText; any other key is shown as it is. Both keys
	/// are cleared at the end, so callers must set them again each frame.
	/// </summary>
	public void showTooltip()
		{
		if (TooltipGUI != "")
			{
			if (TooltipIndexActive != "" || TooltipIndexActive != TooltipGUI)
				{
				TooltipIndexActive = TooltipGUI;
				int indexOfTooltip;
				if (Int32.TryParse(TooltipGUI, out indexOfTooltip))
					{
					TooltipActive = Data.aText[indexOfTooltip];
					SetTooltipText(TooltipActive);
					}
				else
					{
					TooltipActive = TooltipGUI;
					SetTooltipText(TooltipActive);
					}
				}
			}
		//SceneTooltip
		else if (TooltipScene != "")
			{
			if (TooltipIndexActive != "" || TooltipIndexActive != TooltipScene)
				{
				TooltipIndexActive = TooltipScene;
				int indexOfTooltip;
				if (Int32.TryParse(TooltipScene, out indexOfTooltip))
					{
					TooltipActive = Data.aText[indexOfTooltip];
					SetTooltipText(TooltipActive);
					}
				else
					{
					TooltipActive = TooltipScene;
					SetTooltipText(TooltipActive);
					}
				}
			}
		else
			{
			SetTooltipText(TooltipActive);
			}
		// On top, the text sits at the top center. Otherwise it follows the pointer, clamped so
		// the middle background and one side cap stay on screen.
		if (TooltipOnTop)
			{
			tooltipText.transform.position = new Vector2(0.5f,1f);
			if(tooltipOutline == true){
				tooltipText01.transform.position = new Vector3(0.5f,1, -0.1f);
				tooltipText02.transform.position = new Vector3(0.5f,1, -0.1f);
				tooltipText03.transform.position = new Vector3(0.5f,1, -0.1f);
				tooltipText04.transform.position = new Vector3(0.5f,1, -0.1f);
				}
			if(TooltipTopAlwaysVisible)
				{
				tooltipPanel.SetActive(true);
				}
			}
			
		//OnMousePosition
		else
			{
			Vector3 screenPosition;
			screenPosition = Vector3.zero;
			screenPosition = new Vector3(Input.mousePosition.x /Screen.width,Input.mousePosition.y / Screen.height, screenPosition.z);
			rect = tooltipText.GetComponent<GUIText>().GetScreenRect();
			
			bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset = new Rect(-rect.width/2,-rect.height,rect.width, bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset.height);
			bgLeftGuiTex.GetComponent<GUITexture>().pixelInset = new Rect(bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset.width/2 - bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.width, -rect.height,bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.width, bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.height);
			bgRightGuiTex.GetComponent<GUITexture>().pixelInset = new Rect(bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset.width/2,-rect.height,bgRightGuiTex.GetComponent<GUITexture>().pixelInset.width, bgRightGuiTex.GetComponent<GUITexture>().pixelInset.height);
			
			//Left
			if (Input.mousePosition.x - (rect.width/2 + bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.width) < 0)
				{
				posTT = (rect.width/2 + bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.width) / Screen.width;
				tooltipText.transform.position = new Vector3(posTT,tooltipText.transform.position.y, tooltipText.transform.position.z);
				bgMiddleGuiTex.transform.position = new Vector3(posTT,bgMiddleGuiTex.transform.position.y, bgMiddleGuiTex.transform.position.z);
				bgLeftGuiTex.transform.position = new Vector3(posTT,bgLeftGuiTex.transform.position.y, bgLeftGuiTex.transform.position.z);
				bgRightGuiTex.transform.position = new Vector3(posTT,bgRightGuiTex.transform.position.y, bgRightGuiTex.transform.position.z);
				}
			//RIGHT
			else if (Input.mousePosition.x + (rect.width/2 + bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.width) > Screen.width)
				{
				posTT = (Screen.width - (rect.width/2 + bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.width)) / Screen.width;
				tooltipText.transform.position = new Vector3(posTT,tooltipText.transform.position.y, tooltipText.transform.position.z);
				bgMiddleGuiTex.transform.position = new Vector3(posTT,bgMiddleGuiTex.transform.position.y, bgMiddleGuiTex.transform.position.z);
				bgLeftGuiTex.transform.position = new Vector3(posTT,bgLeftGuiTex.transform.position.y, bgLeftGuiTex.transform.position.z);
				bgRightGuiTex.transform.position = new Vector3(posTT,bgRightGuiTex.transform.position.y, bgRightGuiTex.transform.position.z);
				}
			else
				{
				tooltipText.transform.position = new Vector3(screenPosition.x,tooltipText.transform.position.y, tooltipText.transform.position.z);
				bgMiddleGuiTex.transform.position = new Vector3(screenPosition.x,bgMiddleGuiTex.transform.position.y, bgMiddleGuiTex.transform.position.z);
				bgLeftGuiTex.transform.position = new Vector3(screenPosition.x,bgLeftGuiTex.transform.position.y, bgLeftGuiTex.transform.position.z);
				bgRightGuiTex.transform.position = new Vector3(screenPosition.x,bgRightGuiTex.transform.position.y, bgRightGuiTex.transform.position.z);
				}

			//TOP
			if (Input.mousePosition.y + (bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.height + (bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.height/2)) >= Screen.height)
				{
				posTT = (Screen.height - (bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.height/2)) / Screen.height;
				tooltipText.transform.position = new Vector3(tooltipText.transform.position.x,posTT, tooltipText.transform.position.z);
				bgMiddleGuiTex.transform.position = new Vector3(bgMiddleGuiTex.transform.position.x,posTT, bgMiddleGuiTex.transform.position.z);
				bgLeftGuiTex.transform.position = new Vector3(bgLeftGuiTex.transform.position.x,posTT, bgLeftGuiTex.transform.position.z);
				bgRightGuiTex.transform.position = new Vector3(bgRightGuiTex.transform.position.x,posTT, bgRightGuiTex.transform.position.z);
				}
			else
				{
				tooltipText.transform.position = new Vector3(tooltipText.transform.position.x,screenPosition.y, tooltipText.transform.position.z);
				bgMiddleGuiTex.transform.position = new Vector3(bgMiddleGuiTex.transform.position.x,screenPosition.y, bgMiddleGuiTex.transform.position.z);
				bgLeftGuiTex.transform.position = new Vector3(bgLeftGuiTex.transform.position.x,screenPosition.y, bgLeftGuiTex.transform.position.z);
				bgRightGuiTex.transform.position = new Vector3(bgRightGuiTex.transform.position.x,screenPosition.y, bgRightGuiTex.transform.position.z);
				}
				
				
			// The background pieces are raised by 20 px above their anchor.
			bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset = new Rect(bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset.x,20, bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset.width,bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset.height);
			bgLeftGuiTex.GetComponent<GUITexture>().pixelInset = new Rect(bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.x,20,bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.width, bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.height);
			bgRightGuiTex.GetComponent<GUITexture>().pixelInset = new Rect(bgRightGuiTex.GetComponent<GUITexture>().pixelInset.x,20,bgRightGuiTex.GetComponent<GUITexture>().pixelInset.width, bgRightGuiTex.GetComponent<GUITexture>().pixelInset.height);
			}
		TooltipGUI = "";
		TooltipScene = "";
		}
		
	public void SetTooltipText(String text)
	{
		// With tooltipOutline on, the four extra text objects get the same string as the main one.
		if(tooltipOutline == true)
		{
		tooltipText.GetComponent<GUIText>().text = text;
		tooltipText01.GetComponent<GUIText>().text = text;
		tooltipText02.GetComponent<GUIText>().text = text;
		tooltipText03.GetComponent<GUIText>().text = text;
		tooltipText04.GetComponent<GUIText>().text = text;
			}
		else
			{
			tooltipText.GetComponent<GUIText>().text = text;
			}
	}
		
	/// <summary>
	/// Moves the backgrounds off screen, blanks the text and forgets the active key, so the next
	/// showTooltip sets it fresh. The panel stays active when TooltipTopAlwaysVisible is set.
	/// </summary>
	public void hideTooltip()
		{
		bgMiddleGuiTex.transform.position = new Vector3(bgMiddleGuiTex.transform.position.x, -30, bgMiddleGuiTex.transform.position.z);
		bgLeftGuiTex.transform.position = new Vector3(bgLeftGuiTex.transform.position.x, -30, bgLeftGuiTex.transform.position.z);
		bgRightGuiTex.transform.position = new Vector3(bgRightGuiTex.transform.position.x, -30, bgRightGuiTex.transform.position.z);
		SetTooltipText("");
		TooltipIndexActive = "";
		TooltipActive = "";
		if (!TooltipTopAlwaysVisible)
			{
				tooltipPanel.SetActive(false);
			}


		}
			
	/// <summary>
	/// Places the cursor in viewport units. While touch buttons are open it goes to the touch
	/// point, squeezed like the buttons; otherwise it follows the pointer; when hidden it moves to
	/// (-10, -10). The texture is cursors[0] unless a GUI state, or failing that a scene state, was
	/// set this frame. Touch control always uses the touch-point texture.
	/// </summary>
	public void drawCursor()
		{
		if (TabletTouchControl && touchButtonsSet)
			{
			if (cursorVisible)
				{
					GuiCursor.transform.position = new Vector3(touchScreenCoords.x, touchScreenCoords.y, 6);
					medY = 0.5f + touchCam.rect.y;
					difY = 1 - touchCam.rect.height;
					GuiCursor.transform.position = new Vector3(GuiCursor.transform.position.x, GuiCursor.transform.position.y + (medY - GuiCursor.transform.position.y) * difY, GuiCursor.transform.position.z);
				}
			else
				{
					GuiCursor.transform.position = new Vector3(-10, -10, 6);
				}
			}
		else if (cursorVisible)
			{
			GuiCursor.transform.position = new Vector3(Input.mousePosition.x / Screen.width, Input.mousePosition.y / Screen.height, 6);
			}
		else
			{ 
			GuiCursor.transform.position = new Vector3(-10, -10, 6);
			}

		//CursorTextur
		if (!TabletTouchControl)
			{
			GuiCursor.GetComponent<GUITexture>().texture = textureLibrary.cursors[0];
			if (cursorStateGUI > -1)
				{
				GuiCursor.GetComponent<GUITexture>().texture = textureLibrary.cursors[cursorStateGUI];
				}
			else if (cursorStateScene > -1)
				{
				GuiCursor.GetComponent<GUITexture>().texture = textureLibrary.cursors[cursorStateScene];
				}

			}
		else
			{
			GuiCursor.GetComponent<GUITexture>().texture = textureLibrary.touch_point;
			}
		}
	
	public void hideTouchFeedback()
		{
        touchFeedbackObject.GetComponent<GUI_Texture_Animation>().playing = false;
		touchFeedbackObject.transform.position = new Vector3(touchFeedbackObject.transform.position.x,
									-10,
									touchFeedbackObject.transform.position.z);
		touchFeedbackState = 0;
		}

	/// <summary>
	/// Draws the marker from touchFeedbackState. States 1 to 3 are passed to the animation at the
	/// pointer, 4 plays the animation where the marker already is, and 0 stops it and moves it
	/// below the screen.
	/// </summary>
	public void drawTouchFeedback()
		{
		if (touchFeedbackState > 0 && touchFeedbackState !=4)
			{
			touchFeedbackObject.GetComponent<GUI_Texture_Animation>().setTouchFeedback(touchFeedbackState);
			touchFeedbackObject.transform.position = new Vector3(Input.mousePosition.x / Screen.width, Input.mousePosition.y / Screen.height, touchFeedbackObject.transform.position.z);
			feedbackStayPosition = ActiveCamera.ViewportToWorldPoint(touchFeedbackObject.transform.position);
			}
		else
			{
			if (touchFeedbackState == 4)
				{
				touchFeedbackObject.GetComponent<GUI_Texture_Animation>().playing = true;
				}
			else
				{
				touchFeedbackObject.GetComponent<GUI_Texture_Animation>().playing = false;
				touchFeedbackObject.transform.position = new Vector3(touchFeedbackObject.transform.position.x,
									-10,
									touchFeedbackObject.transform.position.z);
				}
			}
		}
	
	/// <summary>
	/// Resolves a cursor request against interactableObjIndex and stores it as the GUI or scene
	/// state, depending on sceneOverlay. An interaction request gives full when use and look are
	/// both allowed, interact or look when only one is, and full for click_to_action rows;
	/// otherwise normal. It sets feedback 1 unless the object is tagged NO_FEEDBACK or
	/// NO_FEEDBACK_NO_ALPHA. A combination request gives interact_back with feedback 2 on a valid
	/// combination, back with 1 on the carried item itself, and back with 3 otherwise.
	/// </summary>
	public void setCursor(int cursorState, Boolean sceneOverlay)
		{



		if (touchFeedbackState != 4)
			{
			touchFeedbackState = 0;	
			}
		
		if (cursorState == (int)cursorStates.checkForInteraction) {
						if (checkForInteraction (interactableObjIndex) && checkForLookAt (interactableObjIndex)) {
								cursorState = (int)cursorStates.full;
						} else if (checkForInteraction (interactableObjIndex)) {
								cursorState = (int)cursorStates.interact;
						} else if (checkForLookAt (interactableObjIndex)) {
								cursorState = (int)cursorStates.look;
						} else if (int.Parse (Data.aObj [interactableObjIndex, 10]) == (int) Enums.ActionTypes.action_type_click_to_action) {
								cursorState = (int)cursorStates.full;
						} else {
								cursorState = (int)cursorStates.normal;
						}

						if (interactableObject.tag != "NO_FEEDBACK" && interactableObject.tag != "NO_FEEDBACK_NO_ALPHA") {
								touchFeedbackState = 1;
						}
				} else if (cursorState == (int)cursorStates.checkForGuiObject) { //Hast du schon ein Inventarobjekt auf der Maus liegen?
						if (!checkForLookAt (interactableObjIndex)) {
								cursorState = (int)cursorStates.interact;
						} else {
								cursorState = (int)cursorStates.full;
						}
				} else if (cursorState == (int)cursorStates.checkForKombination) {
						if (interactableObjIndex == -1) {
								cursorState = (int)cursorStates.back;
						} else {

								// Hovering in the inventory looks up inventory combinations;
								// hovering in the scene looks up scene combinations.
								if (inInventory) {
										indexOfKombination = Data.GetObjKombi (interactableObjIndex, Data.curIndexOnMouse, Enums.ObjTypes.InvKombination);
								} else {
										indexOfKombination = Data.GetObjKombi (interactableObjIndex, Data.curIndexOnMouse, Enums.ObjTypes.SceneKombination);
								}

								if (indexOfKombination != -1 && checkForKombination (indexOfKombination, interactableObjIndex)) {
										cursorState = (int)cursorStates.interact_back;
										touchFeedbackState = 2;
								} else if (interactableObjIndex == Data.curIndexOnMouse) {
										touchFeedbackState = 1;
										cursorState = (int)cursorStates.back;
								} else {
										cursorState = (int)cursorStates.back;
										touchFeedbackState = 3;
								}
						}
				} else if (cursorState == (int)cursorStates.skip) {
						cursorState = (int)cursorStates.skip;
				} else {
						cursorState = (int)cursorStates.normal;
				}

		if (sceneOverlay)
			{
			cursorStateGUI = cursorState;
			}
		else if (!sceneOverlay)
			{
			cursorStateScene = cursorState;
			}
		}

	/// <summary>
	/// Sends the player to the ground point under the pointer, unless scrolling is active or the
	/// press was outside the safe frame. With a WalkMeshScript it first tries a direct shot with y
	/// flattened to 0, then the 2D fallback, and throws if neither reaches the mesh. Without one it
	/// needs a hit on WalkMeshPlane by name within 100000 units, a player and a camera not in
	/// close-up; a miss hides the cursor.
	/// </summary>
	public void WalkOnMesh()
	{		if (!Data.scrollingActive && (!Data.clickOutOfSafeFrame)) {
				if (newWalkMeshSolution) {
					RaycastHit walkMeshHit = new RaycastHit ();
					//Version with collider Walkmesh 
					if (walkMesh.TryShot (Input.mousePosition, out walkMeshHit, false)) {
						Vector3 ShotPosition = new Vector3 (walkMeshHit.point.x, 0f, walkMeshHit.point.z);
						interpreter.PlaySound (walkButtonClickSound);
						Player.GetComponent<PlayerMovement> ().ActionBG (ShotPosition);
					} else if (walkMesh.FindWalkMeshVia2D (Input.mousePosition, out walkMeshHit)) {
						interpreter.PlaySound (walkButtonClickSound);
						Player.GetComponent<PlayerMovement> ().ActionBG (walkMeshHit.point);
					} else {
						throw new Exception ("Klick bei  " + Input.mousePosition + " fÃ¼hrte nicht zum WalkMesh!");
					}
				} else {
					ray = ActiveCamera.ScreenPointToRay (Input.mousePosition);
					//Version mit Plane
					if (Physics.Raycast (ray, out hit, 100000.0f) && hit.collider.gameObject.name == WalkMeshPlane.name) {
						if (Player != null && Data.camMove != (int)CData.CamStates.Closeup) {

							interpreter.PlaySound (walkButtonClickSound);
							Player.GetComponent<PlayerMovement> ().ActionBG (hit.point);
						}
					} else {
					
						GuiCursor.SetActive (false);
					}
				}
			}
	}

    public void ScrollIfNessasary()
    {
    }
		
	public void ScrollJumpToPlayer()
		{
		// Forces one ScrollCamera update on the default camera when the scene has one.
		if(sceneInfos 
		   && sceneInfos.defaultCamSetting
		   && sceneInfos.defaultCamSetting.gameObject.GetComponent<ScrollCamera>()
		   )
            {
            sceneInfos.defaultCamSetting.gameObject.GetComponent<ScrollCamera>().Update();
            }
		}
	
	public void ScrollToPlayer()
		{
		}

	public void SceneFadeOut()
		{
		sceneFadePlane.GetComponent<SceneFadeScript>().show();
		GuiCursor.SetActive(false);
		}
		
	public void SceneFadeIn()
		{
		sceneFadePlane.GetComponent<SceneFadeScript>().hide();
		}
		
	public void PlayVideo(String path)
		{
		// Marks the video as running and unpaused, and stops scene input.
		videoIsPaused = false;
		playMode = false;
		}
		
	/// <summary>
	/// Pauses picture and sound together; continueVideo resumes both.
	/// </summary>
	public void PauseVideo()
		{
		videoIsPaused = true;
		Data.videoManager.PauseVideo();
		interpreter.videoSound.Pause();
		}
	
	public void continueVideo()
		{
		videoIsPaused = false;
		Data.videoManager.ResumeVideo();
		interpreter.videoSound.Play();
		}
		
	/// <summary>
	/// Ends a video. In the menu it returns to the main menu; in the game it restores play mode.
	/// Video subtitles are cleared in both cases.
	/// </summary>
	public void StopVideo()
		{
		if(Data.menu)
			{
			if(videoPlaying == true){
				videoPlaying = false;
				}
			interpreter.videoSound.Stop();
			GoToMainMenu();
			interpreter.videoTimer = -1;
			}
		else
			{
                if (videoPlaying == true)
                {
                    videoPlaying = false;
                }
                interpreter.videoSound.Stop();
			
			interpreter.videoTimer = -1;
            playMode = true;
			}
            if (Data.videoSubtitlesShowing == true)
            {
                Data.subtitlesNames = "";
                Data.subtitlesTexts = "";
                Data.videoSubtitlesShowing = false;
            }
		}

	public void StartDialog(int index)
		{
		// Index -1 only enters the dialog state. Any other index fills the dialog options and
		// clears the inventory first. Pause and play buttons are hidden for the dialog.
		if (index != -1)
			{
			dialogSystem.GetComponent<DialogSystem>().SetDialogOptions(index);
			inventory.ClearInv();
			}
		inDialogState = true;
		pauseButton.SetActive(false);
		playButton.SetActive(false);
	}
	
	public void EndDialog()
		{
		// Hides the dialog, removes its buttons and clears the hover state.
		dialogSystem.GetComponent<DialogSystem>().Hide();
		dialogSystem.GetComponent<DialogSystem>().DeleteButtons();
		interactableObject = null;
		interactableObjIndex = -1;
		inDialogState = false;
		}
		
	public void ResetDialog()
		{
		inDialogState = true;
		pauseButton.SetActive(false);
		playButton.SetActive(false);
		inventory.hideInventory();
		dialogSystem.GetComponent<DialogSystem>().ResetDialog();
		}
		
	/// <summary>
	/// A combination row is valid when it has an action in column 13 and nothing in column 3.
	/// </summary>
	public Boolean checkForKombination(int combinationIndex, int ObjIndex)
		{

		return (Data.aObj[combinationIndex, 13] != "" && Data.aObj[combinationIndex, 3] == "");
		}

	/// <summary>
	/// Use is allowed when the row has an action in column 13, or is click_to_action in column 10,
	/// and column 8 is not 1, 3 or 4. Column 10 is only parsed when column 13 is empty, and it must
	/// then hold an integer.
	/// </summary>
	public Boolean checkForInteraction(int index)
		{
		if(Data.aObj[index, 13] != "" || (int.Parse (Data.aObj [index, 10]) == (int) Enums.ActionTypes.action_type_click_to_action))
			{
			if(int.Parse(Data.aObj[index, 8]) != 1 && int.Parse(Data.aObj[index, 8]) != 3 && int.Parse(Data.aObj[index, 8]) != 4)
				{
				return true;
				}
			else
				{
				return false;
				}
			}
		else
			{
			return false;
			}
		}
		
	/// <summary>
	/// Look is allowed when column 11 is set, column 8 is not 4, and column 8 is not 2 or 3 unless
	/// column 0 is 3. For example, column 8 = 3 with column 0 = 3 still allows look, although
	/// checkForTooltip and checkForInteraction both reject that row.
	/// </summary>
	public Boolean checkForLookAt(int index)
		{
		if(Data.aObj[index, 11] != ""
			&&
			   ((int.Parse(Data.aObj[index, 8]) != 2
					&& int.Parse(Data.aObj[index, 8]) != 3)
				|| int.Parse(Data.aObj[index, 0]) == 3)
				&& int.Parse(Data.aObj[index, 8]) != 4)
			{
			return true;
			}
		else
			{
			return false;
			}
		}
		
	/// <summary>
	/// Rows with column 8 equal to 3 get no tooltip and, through Update, no hover cursor.
	/// </summary>
	public Boolean checkForTooltip(int index)
		{
		if (int.Parse(Data.aObj[index, 8]) != 3)
			{
			return true;
			}
		else
			{
			return false;
			}
		}
		
	/// <summary>
	/// Column 10 equal to 1 marks objects that startPlayerAction puts on the mouse after their
	/// OnMouse action.
	/// </summary>
	public Boolean checkForOnMouseCombination(int index)
		{
		if(int.Parse(Data.aObj[index,10]) == 1)
			{
			return true;
			}
		else
			{
			return false;
			}
		}
	
	/// <summary>
	/// Configures this script for a newly loaded scene from its SceneInfos object: shadow distance,
	/// start scroll, walk sounds, close-up and menu flags, and cameras. Outside close-ups it
	/// creates a new player and sets up the walk mesh and scroll limits. Update and WalkOnMesh rely
	/// on ActiveCamera, Player and walkMesh from here, so this must run before input in each scene.
	/// </summary>
	public void GetSceneComponents(int sceneInd)
		{
		InterfaceCam = null;

		sceneInfos = GameObject.Find("SceneInfos").GetComponent<SceneInfos>();
		sceneInfos.Init();
		// A non-positive scene value falls back to the default, and the value is only applied when
		// Data.shadow is on.
		if(sceneInfos.shadowDistance <= 0)
   		{
   		shadowDistance = defaultShadowDistance;

    	}
		else
   		{
   		shadowDistance = sceneInfos.shadowDistance;
   		}

		// -1 means no start position, which gives scroll 0.
		if(sceneInfos.startScrolledPixel != -1)
			{			
			scrolledPixel = sceneInfos.startScrolledPixel;
			}
		else
			{
			scrolledPixel = 0;
			}

		if (Data.shadow)
			QualitySettings.shadowDistance = shadowDistance;
			
		if(sceneInfos.walkMeshCenter == null) 
   		{
   		walkMeshCenter = null;
   		}    
		else
   		{
   		walkMeshCenter = sceneInfos.walkMeshCenter;
   		}

		walkSoundType = sceneInfos.walkSoundType;
		sceneIsCloseUp = sceneInfos.isCloseUp;
		sceneIsMenu = sceneInfos.noInventar;
		noInterface = sceneInfos.noInterface;
        walkSoundVolume = sceneInfos.walkSoundVolume;
		
		ActiveCamera = sceneInfos.defaultCamSetting;
		GameObject intCam = GameObject.Find("Interface_Camera");
		// Scenes without an Interface_Camera use the scene camera for both roles.
		if (intCam != null)
			{
			InterfaceCam = intCam.GetComponent<Camera>();
			}
		else
			{
			InterfaceCam = ActiveCamera;
			}
		
		blackCam.transform.position = ActiveCamera.transform.position;
		leftBlackPlane = GameObject.Find("PlaneLeft");
		rightBlackPlane =  GameObject.Find("PlaneRight");
		
		sceneIndex = sceneInd;
		if (!sceneIsCloseUp)
			{
			// The prefab path is PlayerCharacters/ plus the current PlayableCharacters entry, and
			// the instance takes the matching PCNames entry as its name.
			Player = Instantiate(Resources.Load("PlayerCharacters/" + PlayableCharacters[currentPlayerIndex]),
				new Vector3(0, 0, 0), 
				new Quaternion(0, 0, 0, 0)) as GameObject;
			Player.name = PCNames[currentPlayerIndex];
			GameObject ThreeD = GameObject.Find("3D");
			if (ThreeD != null)
				{
				Player.transform.parent = ThreeD.transform;  
				}
			Player.GetComponent<SetCharacterAnimations>().Idle();
			if(ActiveCamera.GetComponent<ScrollCamera2>())
				{
				ScrollCamera2 SC = ActiveCamera.GetComponent<ScrollCamera2>();
				SC.player = Player;
				SC.InitializePlayer(); 
				}
			
			// A scene WalkMeshScript switches WalkOnMesh to the mesh path and gets this scene's
			// camera, step length and layers.
			if (sceneInfos.walkMesh != null)
			{
					newWalkMeshSolution = true;
					walkMesh = sceneInfos.walkMesh;//Setup Walkmesh
					walkMesh.cam = ActiveCamera; //Tell it its Camera (even if you set it in the Inspector, this won't hurt)
					walkMesh.stepLength = walkMeshSteps;
					Player.GetComponent<NavMeshAgent>().baseOffset = 0f;

					walkMesh.layers = walkMeshLayer;
			} 
			else
				{
					newWalkMeshSolution = false;
					print("Szene hat kein WalkMeshScript zugewiesen");
				}
			sceneScreenWidth = sceneInfos.sceneScreenWidth;
			sceneIsScrollable = sceneInfos.scrollableScreen;
			WalkMeshPlane = sceneInfos.WalkMeshPlane;
			audioSource.transform.position = ActiveCamera.transform.position;
			
				// Default scroll limits come from the scene width with integer math: 1000 gives
				// 2500 and -2500, and 1001 gives 2502.
				if(!sceneInfos.forceSeperateSides)
					{
					scrollWidthLeft = sceneScreenWidth * 10/4;
					scrollWidthRight = -sceneScreenWidth * 10/4;				
					}
				else
					{
					scrollWidthLeft = sceneInfos.scrollWidthLeft;
					scrollWidthRight = sceneInfos.scrollWidthRight;
					}

			if (sceneInfos.defaultWayPoint)
				{
				defaultWayPoint = sceneInfos.defaultWayPoint;
				}

			}
		else
			{
			audioSource.transform.position = ActiveCamera.transform.position;
			sceneIsScrollable = false;
			}
		
		// In scenes with an inventory, the in-game load/save panel and the inventory start hidden.
		if(!sceneInfos.noInventar)
			{
			GameObject.Find("PanelInGameLoadSave").GetComponent<MenuLoadSavePanel>().Hide();
			inventory.hideInventory();
			}
		
		CombinedCameraSystem = true;
	}
	
	/// <summary>
	/// Swaps the player for another playable character at the same position and rotation, parented
	/// under the object named 3D, then lets Loading search for global objects again. index must
	/// parse as an integer within PlayableCharacters.
	/// </summary>
	public void SetPlayer(String index)
		{
		currentPlayerIndex = int.Parse(index);

			GameObject newPlayer = Instantiate(
			Resources.Load("PlayerCharacters/" + PlayableCharacters[int.Parse(index)]),
			Player.transform.position, 
			Player.transform.rotation) as GameObject;
            newPlayer.name = PCNames[currentPlayerIndex];
			newPlayer.transform.parent = GameObject.Find("3D").transform;
			newPlayer.transform.position = Player.transform.position;
			Destroy (Player);
			GameObject.Find("Loading").GetComponent<Loading>().SearchForGlobalObjects();
			Player = newPlayer;
		}

	public void SetPlayerPosition(String wayPointIndex)
	{
		SetPlayerPosition(wayPointIndex, false);
	}

	
	/// <summary>
	/// Moves the player to the named waypoint and stops its action, copying the waypoint's rotation
	/// when rotate is true. "0" means waypoint p0. An unknown name puts the player on
	/// defaultWayPoint and then throws. Without a player, nothing happens.
	/// </summary>
	public void SetPlayerPosition(String wayPointIndex, bool rotate)
		{
		if (wayPointIndex == "0")
			{
			wayPointIndex = "p0";
			}

		GameObject newPos = GameObject.Find(wayPointIndex);
		if (Player != null)
			{
				if (newPos != null)
				{
					Player.transform.position = newPos.transform.position;
					Player.gameObject.GetComponent<PlayerMovement>().StopAction();
					if (rotate) {
						Player.transform.rotation = newPos.transform.rotation;
					}
				}
				else
				{
					Player.transform.position = defaultWayPoint.transform.position;
					Player.gameObject.GetComponent<PlayerMovement>().StopAction();
					throw new Exception ("Wegpunkt "+wayPointIndex+" nicht vorhanden!");
				}
			}
		}
	public void SetPlayerPosition2(float posX, float posZ, float rotY)
	{
		// Places the player on the ground plane (y 0) with yaw rotY; these are the values
		// GetPlayerPosition2 writes.
		Vector3 pos = new Vector3( posX, 0, posZ);
		if (Player != null)
		{
			Player.transform.position = pos;
			Player.transform.eulerAngles = new Vector3( Player.transform.eulerAngles.x, rotY, Player.transform.eulerAngles.z);
			Player.gameObject.GetComponent<PlayerMovement>().StopAction();
		}
	}
		public string GetPlayerPosition2()
		{
			if (Player != null) {
				// Format is ",x,z,rotY!!", for example ",1.5,-2,90!!". The numbers use the invariant
				// culture. The result is empty without a player.
				return ","+Player.transform.position.x.ToString(CultureInfo.InvariantCulture)+","+Player.transform.position.z.ToString(CultureInfo.InvariantCulture)+","+Player.transform.eulerAngles.y.ToString(CultureInfo.InvariantCulture)+"!!";
			}
		return "";
		}
//Test 2D to 3D
	public void TestPlayer(String index)
	{
		currentPlayerIndex = int.Parse(index);
		inventory.SetInv();
		
	}

	/// <summary>
	/// Stores the current player's local position and rotation in its PlayerPositions entry. The
	/// current scene index is stored even when there is no player.
	/// </summary>
	public void SavePlayerInfos()
		{
				if (Player != null)
					{
					PlayerPositions[currentPlayerIndex].localPosition = new Vector3(Player.transform.localPosition.x,
																			   Player.transform.localPosition.y,
																				Player.transform.localPosition.z);
					PlayerPositions[currentPlayerIndex].localEulerAngles = new Vector3(Player.transform.localEulerAngles.x,
                                                                                  Player.transform.localEulerAngles.y,
                                                                                  Player.transform.localEulerAngles.z);                                                                                              }
				PlayerScenes[currentPlayerIndex] = Data.currentSceneIndex;

		}
		
	/// <summary>
	/// Rebuilds PlayerPositions and PlayerScenes from a save string. Entries are split by '#', each
	/// as 'scene,px,py,pz,rx,ry,rz' with invariant-culture floats, for example '3,1.5,0,2,0,90,0'.
	/// Entry a fills slot a, so there may be no more entries than PlayableCharacters. The old
	/// PlayerTransform objects are found before the new ones are made, so only the old ones are
	/// destroyed.
	/// </summary>
	public void LoadCharacters(String data)
		{
        foreach (GameObject aTransform in GameObject.FindGameObjectsWithTag("PlayerTransform"))
            {
            Destroy(aTransform);
            }

        String[] alDATA;
        alDATA = data.Split("#"[0]);
		for (int a = 0; a < alDATA.Length; a++)
			{
				String[] daDATA = alDATA[a].Split(","[0]);
				PlayerScenes[a] = Int32.Parse(daDATA[0]);
				GameObject daTransform = new GameObject();
				
				daTransform.tag = "PlayerTransform";
				daTransform.AddComponent<NoDestroy>();
                PlayerPositions[a] = daTransform.transform;
				PlayerPositions[a].localPosition = new Vector3(float.Parse(daDATA[1], System.Globalization.CultureInfo.InvariantCulture),
																	float.Parse(daDATA[2], System.Globalization.CultureInfo.InvariantCulture),
																	float.Parse(daDATA[3], System.Globalization.CultureInfo.InvariantCulture));
				PlayerPositions[a].localEulerAngles = new Vector3(float.Parse(daDATA[4], System.Globalization.CultureInfo.InvariantCulture),
																	float.Parse(daDATA[5], System.Globalization.CultureInfo.InvariantCulture),
																	float.Parse(daDATA[6], System.Globalization.CultureInfo.InvariantCulture ));
				}
		}
	
	/// <summary>
	/// Resets every character to scene 0 at the origin, each with a fresh tagged transform.
	/// </summary>
	public void LoadCharacters()
		{
		//Destroy all
		foreach (GameObject aTransform in GameObject.FindGameObjectsWithTag("PlayerTransform"))
		{
			Destroy(aTransform);
		}
		for (int a = 0; a < PlayableCharacters.Length; a++)
			{
			PlayerScenes[a] = 0;
			GameObject daTransform = new GameObject();
			
			daTransform.tag = "PlayerTransform";
			daTransform.AddComponent<NoDestroy>();
			PlayerPositions[a] = daTransform.transform;
			PlayerPositions[a].localPosition = new Vector3(0, 0, 0);
			PlayerPositions[a].localEulerAngles = new Vector3(0, 0, 0);
			}
		}
		
	public void LoadOptions()
		{
			interpreter.loadSoundOptions();
		}


public void ResetWalkMeshes()
		{
		// Area mask 1 leaves only NavMesh area 0 walkable for the player's agent.
		Player.GetComponent<NavMeshAgent>().walkableMask = 1;
		}



public void GoToMainMenu()
{
	// Pending timers are dropped before the menu scene loads.
	Data.timerName.Clear ();
	Data.timer.Clear ();
	Data.timersActive = false;
	interpreter.LoadScene(Data.menuScene.ToString());
}

public void ActivateTimeout()
    {
    if (Data.activateSleep == true)
        {
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }
    }
	
public void DeactivateTimeout()
    {
    Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

	public void InterfaceShow(bool val){
	}
	

	/// <summary>
	/// Waits in scaled time, so it stalls while Pause holds timeScale at 0. WaitSomeSystemTime
	/// waits in real time and keeps running during a pause.
	/// </summary>
	public IEnumerator WaitSomeTime(float timeToWait)
		{
        yield return new WaitForSeconds(timeToWait);
        }

	public IEnumerator WaitSomeSystemTime(float timeToWait)
		{
			float start = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup < start + timeToWait)
			{
				yield return null;
			}
		}
	
/// <summary>
/// Restores a save slot. Fields are split by '|': scene 0, player index 4, switch button 5, diary
/// 6, characters 7, inventory 8 and 9, object states 10. Data.aObj is first reset from the backup
/// copy, then each '§'-separated 'col3:col8:col9:col10' entry overwrites row i. Timers come back
/// from column 3 of row Data.timersArray before the saved scene loads.
/// </summary>
public void LoadFromSlot(int index)
	{
		Data.timerName.Clear ();
		Data.timer.Clear ();
		Data.timersActive = false;

	String[] slots = Data.aSaveGames[index].Split("|"[0]);
	String curSceneIndex = slots[0];
	// Rows start from the backup table, so values not in the save come from there rather than from
	// the running game.
	Data.aObj = (string[,]) Data.aObjBackUp.Clone();
	String[,] _aObj = Data.aObj;
		currentPlayerIndex = int.Parse(slots[4]);
		Data.activeSwitchButton = int.Parse(slots[5]);
    	Diary.GetComponent<MenuDiaryPanel>().Load(slots[6]);
	LoadCharacters(slots[7]);
	Data.setPlayerPosition = true;
	GameObject.Find("PanelInventory").GetComponent<Inventory>().Load(slots[8], slots[9]);
	//Laden der Variablen und gespeicherten Stati
    String[] variablesSave = slots[10].Split("§"[0]);

	// The last two '§' entries are not applied here.
	for (int i = 0; i < variablesSave.Length-2; i++)
	{
        if (i < _aObj.Length)
        {
    		String[] splitter = variablesSave[i].Split(":"[0]);
    		// Columns 3, 8, 9 and 10 are the only per-object values restored.
    		_aObj[i,3] = splitter[0];
    		_aObj[i,8] = splitter[1];
    		_aObj[i,9] = splitter[2];
    		_aObj[i,10] = splitter[3];
        }
	}


		
		// Column 3 of the timer row holds 'false' or name$seconds pairs. '12$5.5$40$3' restores
		// timer 12 at 5.5 seconds and timer 40 at 3 seconds; an odd last item is ignored.
		if (_aObj[Data.timersArray, 3] != "false") {
			string[] splitter = _aObj [Data.timersArray, 3].Split ("$" [0]);
			Data.timersActive = true;
			for (int i = 0; i < ( splitter.Length / 2 ); i++) {
				Data.timerName.Add (splitter [2 * i]);
				Data.timer.Add (splitter [2 * i + 1]);
			}
		}


	interpreter.StopMusic();

	interpreter.LoadScene(curSceneIndex, true);
	}

	/// <summary>
	/// Counts down named timers held as strings in Data.timer, in step with Data.timerName. Time
	/// only passes while no interpreter timer, cutscene, player animation or inventory is active. A
	/// timer that reaches 0 is removed together with its name, and runTimerFunction runs the name
	/// as an object row.
	/// </summary>
	public void checkTimers()
		{
		if (Data.timer.Count == 0) {
			Data.timersActive = false;
		}

		if (!inInventory && interpreter.timer1 <= 0 && interpreter.timer3 <= 0 && interpreter.timer2 <= 0 && !interpreter.cutscene && !interpreter.playerAnimation) {
			for (int i = 0; i < Data.timer.Count; i++) {
					// Negative values stay in the list but are never counted down.
					if (float.Parse (Data.timer [i]) >= 0) {
									float remaining = float.Parse (Data.timer [i]);
									remaining -= Time.deltaTime;
									Data.timer [i] = remaining.ToString ();
								print (Data.timer [i]);
									if (float.Parse (Data.timer [i]) <= 0) {
											string functIndex = Data.timerName [i];
											Data.timer.RemoveAt (i);
											Data.timerName.RemoveAt (i);
											runTimerFunction (functIndex);
									}
					}
			}
		}
		}

	public void runTimerFunction(String index)
		{
		interpreter.SetAction(int.Parse(index), (int) Enums.ActionTypes.OnMouse);
		}

	/// <summary>
	/// Same restore as LoadFromSlot, but from Data.autoSave and applying every '§' entry.
	/// timersActive is not cleared first, but it is set again when the timer row holds timers.
	/// </summary>
	public void LoadAutoSave()
		{
		Data.timerName.Clear ();
		Data.timer.Clear ();
		String[] slots = Data.autoSave.Split("|"[0]);
		String curSceneIndex = slots[0];
		Data.aObj = (string[,]) Data.aObjBackUp.Clone();
		String[,] _aObj = Data.aObj;
		currentPlayerIndex = int.Parse(slots[4]);
		Data.activeSwitchButton = int.Parse(slots[5]);
    	Diary.GetComponent<MenuDiaryPanel>().Load(slots[6]);
		LoadCharacters(slots[7]);
		print (slots[7]);
		Data.setPlayerPosition = true;
		GameObject.Find("PanelInventory").GetComponent<Inventory>().Load(slots[8], slots[9]);
		//Laden der Variablen und gespeicherten Stati
		String[] variablesSave = slots[10].Split("§"[0]);

		for (int i = 0; i < variablesSave.Length; i++)
			{
			if(i < _aObj.Length)
			{
				String[] splitter = variablesSave[i].Split(":"[0]);
				_aObj[i,3] = splitter[0];
				_aObj[i,8] = splitter[1];
				_aObj[i,9] = splitter[2];
				_aObj[i,10] = splitter[3];
			}
			}
		
		if (_aObj[Data.timersArray, 3] != "false") {
			string[] splitter = _aObj [Data.timersArray, 3].Split ("$" [0]);
			Data.timersActive = true;
			for (int i = 0; i < ( splitter.Length / 2 ); i++) {
				Data.timerName.Add (splitter [2 * i]);
				Data.timer.Add (splitter [2 * i + 1]);
			}
		}

		interpreter.StopMusic();
		interpreter.LoadScene(curSceneIndex, true);
		Debug.Log("AutoSave geladen");
		
	}

public void OnApplicationPause()
{
		// On each call the game is autosaved, except in the menu, with input blocked or during a
		// video; a playing video is paused instead.
		if (!Data.menu && !blockInput && !videoPlaying)
			{
			Debug.Log("AutoSave");
			Data.SaveAutoSave();
		}
		if (videoPlaying) {
			 PauseVideo ();
		}
}
	
public void HideInterface()
    {
	// One of three hide levels of CData.interfaceManager (Buttons here, Main and Everything
	// below). Each level also hides highlights when a highlight manager exists.
	CData.interfaceManager.Hide (InterfaceManager_Base.HideStage.Buttons);

	if (Data.highlightManager) 
		{
		Data.highlightManager.HideHighlights ();
		}
	
	
        print("HideInterface");
    }
	
public void HideInterfaceStage02()
    {
	CData.interfaceManager.Hide (InterfaceManager_Base.HideStage.Main);
	
	if (Data.highlightManager) 
		{
		Data.highlightManager.HideHighlights ();
		}
	
        print("HideInterfaceStage02");
    }
	
	
public void HideInterfaceFull()
    {
	CData.interfaceManager.Hide (InterfaceManager_Base.HideStage.Everything);
	if (Data.highlightManager) 
		{
		Data.highlightManager.HideHighlights();
		}
        print("HideInterfaceFull");
    }
	
public void ShowInterface()
    {
    	// Scenes flagged noInterface get the Buttons-level hide instead.
    	if (!noInterface)
		{
			CData.interfaceManager.Show ();
			interfacePanel.SetActive(true);
			interfaceSidePlanes.gameObject.SetActive(true);
		}else{
			HideInterface();
		}
    }   
	
/// <summary>
/// true stops scene input. It clears touch state and the marker and hides the inventory, or a large
/// inventory only when its state is false. It hides the interface buttons and shows the pause
/// button unless in the inventory or a video. false brings the interface and inventory back, clears
/// all tooltip state and hides both pause and play buttons.
/// </summary>
public void BlockPlayerInput(Boolean block)
	{
		if (block)
			{
					touchFeedbackState = 0;
					hideTouchFeedback();
					blockInput = true;
					getTouchClick = false;
					tabletTouched = false;
                if (inventory.largeInventory != null)
	                {

						if (inventory.largeInventory.state == false)
                        {
                            inventory.largeInventory.Hide(true);
	                    }
                    }
                    else
                    {
                        inventory.hideInventory();
                    }
               
	    		CData.interfaceManager.Hide (InterfaceManager_Base.HideStage.Buttons, false);
				if (!inInventory && !videoPlaying) {
						pauseButton.SetActive (true);
				}
				playButton.SetActive (false);
	        }
		else
			{

					ShowInterface();
					hideTooltip();
					TooltipActive = "";
					TooltipGUI = "";
                    TooltipScene = "";
                    blockInput = false;
                    inventory.SetInv();
		    		playButton.SetActive(false);
		    		pauseButton.SetActive(false);
		    		getTouchClick = false;
		    		tabletTouched = false;
		    		HideFeedback();
			}
	}

	//RateRequest

	public void RatingRequest(){
		// Asks for a store rating unless the stored "rating" preference is 1, blocking input until
		// RatingAnswer runs. The German text is chosen when the text content path is "ge".
		if (PlayerPrefs.GetInt ("rating") == 1) {
				return;
		}
		BlockPlayerInput (true);
		if (LocalizationManager.locaManager.GetContentPath("text") == "ge") {	
			NativeFunctionsManager.ShowAlert ("Bewerten", "Bitte bewerten Sie Lost Horizon im App Store!", RatingAnswer, new string[]{ "Bewerten", "Nein, Danke.", "Später erinnern." });
				
		}else{
			NativeFunctionsManager.ShowAlert ("Rating", "Please rate Lost Horizon in the App Store!", RatingAnswer, new string[]{ "Rate", "No, thanks.", "Remind me later." });
				
			}
	}

	public void RatingAnswer(string answer){
		RatingAnswer (int.Parse (answer), false, false);
	}

	public void RatingAnswer(int answer){
		RatingAnswer (answer, false, false);
	}

	/// <summary>
	/// Answer 0 opens the store page for Application.identifier and, unless test is set, stops
	/// further requests. Answer 1 stops further requests. Answer 2 only unblocks input. Any other
	/// value leaves input blocked.
	/// </summary>
	public void RatingAnswer (int answer, bool intern, bool test = false)
	{
		print ("Hier könnte ihr Rating stehen");
				
		switch (answer) {
		case 0:
						Debug.Log ("Intern: " + intern);
						//Hat er sich entschlossen zu bewerten?
						if (!test) {
								Data.askRating = false;
						}
						BlockPlayerInput (false);
						Data.SaveGameProperties();
						NativeFunctionsManager.OpenShopShowApp (Application.identifier);						
						break;
				case 1:
						//Hat er abgelehnt?
						Data.askRating = false;
						BlockPlayerInput (false);
						Data.SaveGameProperties();
						break;
				case 2:
						//Später bitte nochmal fragen.
						BlockPlayerInput (false);
						break;
				default:
						break;
		}
		
		
	}



	public void LoadFromiCloud(MenuLoadSavePanel menu)
	{
	}
}
