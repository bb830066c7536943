/*
 * Executes the game's scene scripts. A script cell from Data.aObj is split on '#', and each
 * command is queued as "index#indUnder#indKombi#command"; SetOrder pops the queue and dispatches
 * each command by its name prefix. A command that must wait clears Data.interpreterWork, which
 * stops that loop. Update then counts down the matching timer, the timer action sets the flag
 * again, and Update calls SetOrder to go on. Flat if/elseif/else/endif blocks use orderActive and
 * elseMerker, and auswert reads their conditions from column 3 of Data.aObj. The class also owns
 * the audio channels and the click and swipe waits.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

using MMT;

using EasyMenu;

public partial class Interpreter : MonoBehaviour {

	// *********** VARIEN DEKLARIEREN

    // *********** REFERNENZEN
	public Inventory PanelInventory;
	
	// Hauptteil des Spiel-Objektes
	public MainGameScript MGS;

    // für verschidene GameObejkt Manipulationen
    public GameObject go;
    public GameObject icon;

    // ObjektIndex - Wert des gerade aufgerufenen Objektes
    public int index;

    // *************** OBJEKT Variablen (int)
    // Für zweites Objekt ( beim Operieren mit Kombinationen (indBase) )
    public int indUnder;

    // Für Kombiante eines Kombinationsvorgangs
    public int indKombi;

    // ! help-Objekt
    public string[] help;

    // *************** FADE-Variablen (GameObject, string)
    // Referenzen auf ein Fade-Objekt
    public GameObject blackFadePlane;
    /// <summary>
    /// GUIText that shows Blend's optional caption; BlendAction clears it.
    /// </summary>
    public GameObject blendText;

    //f?r SoundAbspiel-Funktion
    public AudioSource aSource;
	/// <summary>
	/// Shared scratch clip written by the speech, sound, music, atmo and video loaders; after any
	/// call it holds whatever the last of these loaded, possibly null.
	/// </summary>
	public AudioClip aClip;
	
	//Hauptinstanz des Sounds
	public GameObject soundObject;
	
	// Interpreter arbeitet gerade - somit ist es nicht m?glich, den Interpreter aufzurufen
	public bool works;



	//**************** UI-Variablen
	public GameObject goTextPanel;
	/// <summary>
	/// GUIText used only as a measuring tool by SetPanelText's word wrap; the wrapped text itself
	/// goes to MGS.SetPanelText.
	/// </summary>
	public GameObject goText;
	/// <summary>
	/// Screen rectangle of goText from the latest word-wrap measurement.
	/// </summary>
	public Rect rect;


	// Musik und atmos haben zwei Abspielmöglichkeiten
    public AudioSource music1;
    /// <summary>
    /// Both music channels are created in Start. playMusic1 loads from Resources, while playMusic2
    /// can stream an .ogg file from path.
    /// </summary>
    public AudioSource music2;
    public AudioSource atmo1;
    /// <summary>
    /// Atmosphere channels always loop once started and are scaled by soundStrength and atmoFactor,
    /// not by musicStrength.
    /// </summary>
    public AudioSource atmo2;
	
	// LautstärkeFaktoren der jeweiligen AudioSources
	public float musicVolume1;
	/// <summary>
	/// Per-track volume factors are kept so loadSoundOptions can reapply them when the strength
	/// settings change. The final volume is factor times strength / 15: a factor of 0.5 at
	/// musicStrength 12 gives 0.4.
	/// </summary>
	public float musicVolume2;
    public float atmoVolume1;
    public float atmoVolume2;
    /// <summary>
    /// Volume factor of the last video's audio, kept for loadSoundOptions; 1 means unscaled.
    /// </summary>
    public float videoVolume = 1f;
	
	// SoundTimer
	public float soundTimer = -1;
	/// <summary>
	/// The one clip waiting for soundTimer; a second playSoundDelayed before the first fires
	/// replaces both clip and delay.
	/// </summary>
	public AudioClip delayedSound;

    /// <summary>
    /// Separate channel for audio that accompanies full-screen videos, so it can be rescaled and
    /// stopped apart from speech.
    /// </summary>
    public AudioSource videoSound;

    /// <summary>
    /// Extra multiplier on both atmo channels: atmoVolume1 1 at soundStrength 15 gives 1 × 1 × 0.6
    /// = 0.6.
    /// </summary>
    public float atmoFactor = 0.6f;


    // ***********************  Tempor?re Variablen  *************************

    // TimerMerker f?r verschiedenste Prozesse
    public float timer1 = -1;
	/// <summary>
	/// Second animation timer, started by playAni with a numeric rate; when it runs out,
	/// TimerAction3 returns the character to its idle animation.
	/// </summary>
	public float timer3 = -1;

	// TimerMerker f?r Textausgabe
	public float timer2 = -1;

	// TimerMerker f?r Texturvideo
	public float videoTimer = -1;
	
	// TimerMerker f?r Wait-Wait-Order
	public float waitTimer = -1;

	// TimerMerker f?r Blend-Order
	public float blendTimer = -1;
	
	// f?r Animationsabfrage
	public string lastAnimatedObj;
	/// <summary>
	/// Scene object found for lastAnimatedObj by the timer actions; it is overwritten on every
	/// lookup.
	/// </summary>
	public GameObject lastAnimatedObjectInScene;

    // f?r Sprechanimationen
    public GameObject speakingCharacter;

    /// <summary>
    /// Command text that Update queues on the next frame when executeKonsole is set, with object
    /// indices 1#1#1; both fields are cleared once it is queued.
    /// </summary>
    public string konsole;
	public bool executeKonsole;

    /// <summary>
    /// While true, wait, playAni, playAniHard, playAniInstant and playAniToIdle do nothing. It is
    /// cleared when the queue runs empty.
    /// </summary>
    public bool doubleClickAnimationBlock = false;

    /// <summary>
    /// Turns true only at the end of Start, after every audio channel exists.
    /// </summary>
    public bool ready = false;


    /// <summary>
    /// False while inside a branch whose condition failed; SetOrder then skips every command except
    /// the block keywords.
    /// </summary>
    public bool orderActive = true;
	/// <summary>
	/// True once a branch of the current if chain has been taken, so any later elseif or else in
	/// the same chain is skipped.
	/// </summary>
	public bool elseMerker;
    


	// ??berschreibt Kamerabewegung, wenn wieder eingeschaltet werden kann
	public string camMerker = "CamFront";

    /// <summary>
    /// Found by name in Start and used by the diary and game-help commands.
    /// </summary>
    public MenuDiaryPanel Diary;


    /// <summary>
    /// Set at the first command of each batch and cleared when the queue runs empty; while true,
    /// the timer actions leave player input blocked.
    /// </summary>
    public bool cutscene;

    /// <summary>
    /// Set by LoadScene. While true, SetOrder does not end the cutscene or unblock input when the
    /// queue empties, so the load keeps control.
    /// </summary>
    public bool inLoadScene;

    /// <summary>
    /// While true, input is not unblocked by TimerAction2, TimerAction3 or the end of the queue.
    /// </summary>
    public bool playerAnimation;

    /// <summary>
    /// Set by startDialog, playDialog and openDiary so that the end of the queue leaves input
    /// blocked; cleared there and by endDialog.
    /// </summary>
    public bool orderThatBlocksInv;

	// PINABCHECK - Eingabe - vorläufig ausgesetzt
	public string pinInput = "";

	/// <summary>
	/// When true, wait() reads its argument in hundredths of a second instead of seconds.
	/// </summary>
	public bool centiSeconds;


	// Warte auf Input des Spielers (Anklicken)
	public bool waitForInput;

	// erster Befehl / separate Funktionen ?
	public bool startNewCutscene = true;


	// Warte auf eine Wischgeste des Spielers
	public bool waitForSwipe;
	/// <summary>
	/// Pointer position at mouse-down. Vector3.zero means no swipe has started, and it is set back
	/// to zero once a swipe fires.
	/// </summary>
	[HideInInspector] public Vector3 swipeStart;
	/// <summary>
	/// Minimum straight-line pointer travel, in screen pixels, before a drag counts as a swipe.
	/// </summary>
	public float swipeLength;
	/// <summary>
	/// Object index whose OnMouse script runs when the pointer moves toward larger x; -1 disables
	/// that direction.
	/// </summary>
	[HideInInspector] public int waitForSwipeLeft = -1;
	/// <summary>
	/// Object index whose OnMouse script runs when the pointer moves toward smaller x; -1 disables
	/// that direction.
	/// </summary>
	[HideInInspector] public int waitForSwipeRight = -1;

	// warte bis Maustaste losgelassen wurde 
	public bool waitForMouseUp;

    
    

	/// <summary>
	/// Folder for external files, set in Start. On desktop players and editors it is a Documents
	/// folder beside the build, elsewhere persistentDataPath; PlayMusic2 and LoadInvBundle read
	/// from it.
	/// </summary>
	public string path;

	/// <summary>
	/// Bundle loaded by LoadInvBundle; it is unloaded before a new one is loaded, so only one is
	/// held at a time.
	/// </summary>
	public AssetBundle invSounds;

	/// <summary>
	/// wird gesetzt wenn das Video im Hintergrund aktiv ist (doppelter Menü-Stop unterdrüchen)
	/// </summary>
	public bool speechWasActive = false;
    




    // ***********************  Funktionen *************************
    public void setCutscene ( bool _cutscene )
  {
	  cutscene = _cutscene;
  }


  /// <summary>
  /// Resolves the scene references and creates the audio channels. Command methods use MGS and
  /// these sources without null checks, so Start must have run before any script is pushed.
  /// </summary>
  public void Start()
  {


		// On Windows players and Windows or macOS editors the data folder lies beside the build;
		// every other platform, macOS players included, uses persistentDataPath.
		if (Application.platform == RuntimePlatform.WindowsPlayer ||
		    Application.platform == RuntimePlatform.WindowsEditor ||
		    Application.platform == RuntimePlatform.OSXEditor)

		{


			// Worked example: dataPath "C:/Game/Build/Game_Data" loses its last 5 characters and
			// becomes "C:/Game/Build/Game". Cutting at the last '/' gives "C:/Game/Build", and
			// path ends as "C:/Game/Build/Documents/".
			path = Application.dataPath.Substring (0, Application.dataPath.Length - 5); 
			path = path.Substring(0, path.LastIndexOf ('/'));
			path = path + "/Documents/";

	


		} else {
			// persistentDataPath has no trailing slash, so one is added to match the other branch.
			path = Application.persistentDataPath + "/";		
		
		}

				// GameObject.Find returns null for a missing object, so a scene without
				// PanelInventory or PanelDiary stops Start with an exception and ready stays
				// false.
				PanelInventory = GameObject.Find("PanelInventory").GetComponent<Inventory>();
				MGS = Data.MGS;
		
				blackFadePlane = MGS.sceneFadePlane;

				Diary = GameObject.Find("PanelDiary").GetComponent<MenuDiaryPanel>();



				// SOUNDTEST
				soundObject = MGS.audioSource.gameObject;
				// All channels are added to the same GameObject. playOnAwake is cleared so none
				// plays before a command assigns its clip.
				aSource = soundObject.AddComponent<AudioSource>();
				aSource.playOnAwake = false;

				music1 = soundObject.AddComponent<AudioSource>();
				music1.playOnAwake = false;

				music2 = soundObject.AddComponent<AudioSource>();
				music2.playOnAwake = false;

				atmo1 = soundObject.AddComponent<AudioSource>();
				atmo1.playOnAwake = false;

				atmo2 = soundObject.AddComponent<AudioSource>();
				atmo2.playOnAwake = false;


				videoSound = soundObject.AddComponent<AudioSource>();
				videoSound.playOnAwake = false;






				// Set last, so a true value means every reference above was assigned.
				ready = true;



	 



	}




		/// <summary>
		/// Coroutine that loads the language-specific inventory sound bundle from path; callers
		/// must start it with StartCoroutine.
		/// </summary>
		public IEnumerator LoadInvBundle()
		{
			if (invSounds!=null)
			{
				// Unload(true) also frees assets already taken from the old bundle, so clips taken
				// from it stop being usable.
				invSounds.Unload (true);
			}

			WWW www = WWW.LoadFromCacheOrDownload ("file://" + path +"Soundfiles/Kapitel00Sounds_"+LocalizationManager.locaManager.GetContentPath ("speech")+".unity3d", 0);
	
			// Suspends the coroutine until the load has finished.
			yield return www;

			invSounds = www.assetBundle;
			// The WWW object is disposed once its assetBundle has been taken.
			www.Dispose ();
		}



	/// <summary>
	/// Called when the player clicks during a waitForInput pause and by the swipe handling in
	/// Update. Without waitForInput set it does nothing, so stray clicks cannot resume the script.
	/// </summary>
	public void ReportInput()
	{
		
		if (waitForInput) {
			waitForInput = false;
			if (!cutscene) {
				// Input is only released outside a cutscene; inside one it stays blocked while the
				// script goes on.
				MGS.BlockPlayerInput (false);
			} else {
				MGS.BlockPlayerInput (true);			
			}
			// Setting the flag lets the next Update call SetOrder and run the commands after the
			// wait.
			Data.interpreterWork = true;
		}


	}




  /// <summary>
  /// Runs the frame in a fixed order: the editor reset key, swipe detection, queued console text,
  /// every countdown timer, and finally SetOrder. Because SetOrder comes last, a timer action that
  /// sets Data.interpreterWork resumes the queue in the same frame.
  /// </summary>
  public void Update()
    {
	
		// Releasing keypad 0 deletes every PlayerPrefs entry, only in editor mode.
		if (CData.editorMode && Input.GetKeyUp(KeyCode.Keypad0))
		{

			PlayerPrefs.DeleteAll();

		}


		// Swipe detection runs only after waitForSwipe(...) armed it. A swipe fires while the
		// button is still held, as soon as the distance is reached, without waiting for release.
		if (waitForSwipe) {

			if(Input.GetMouseButtonDown(0))
			{
				
				// Start point recorded on the press frame; the drag is measured against it on
				// later frames.
				swipeStart = Input.mousePosition;
				
			}else if(Input.GetMouseButton(0)){
				
				// A zero start means no press was seen since the last swipe, so a held button from
				// earlier input is ignored.
				if(swipeStart != Vector3.zero)
				{
					Vector3 mpos2 = Input.mousePosition;
					
					float dist = Vector3.Distance(swipeStart, mpos2);

					// Worked example: swipeLength 100, start (400,300), now (280,310). The
					// distance is √(120² + 10²) ≈ 120.4 ≥ 100, and x decreased, so the
					// waitForSwipeRight object is used.
					if(waitForSwipeRight != -1 && dist >= swipeLength && mpos2.x < swipeStart.x)
					{
						swipeStart = Vector3.zero;
						waitForSwipe = false;
						// waitForInput is set just before ReportInput only so that ReportInput
						// accepts the call and resumes the interpreter. waitForMouseUp marks that
						// the release ending this swipe is still to come.
						waitForMouseUp = true;
						waitForInput = true;
						ReportInput();
						// The target is copied before both directions are reset to -1, which
						// disarms the swipe before its script runs.
						int ind = waitForSwipeRight;
						waitForSwipeLeft = -1;
						waitForSwipeRight = -1;

						// Runs the target object's OnMouse script through the normal push path, as
						// if it had been clicked.
						SetAction(ind,(int)Enums.ActionTypes.OnMouse);
					}else if(waitForSwipeLeft != -1 && dist >= swipeLength && mpos2.x > swipeStart.x)
					{
						swipeStart = Vector3.zero;
						waitForSwipe = false;
						waitForInput = true;
						waitForMouseUp = true;
						ReportInput();
						int ind = waitForSwipeLeft;
						waitForSwipeLeft = -1;
						waitForSwipeRight = -1;
						
						SetAction(ind,(int)Enums.ActionTypes.OnMouse);
					}
				}
				
			}
		}





		// pr?fen ob Interpreter noch arbeiten darf
		works = Data.interpreterWork;

		// wichtige Funktionen/Befehle, die nicht im Order-Manager ausgef?hrt werden k?nnen - zB. Inputfelder etc.
		if (executeKonsole) 
		{
			// Cleared before queuing so the text is queued once, even though SetOrder may run in
			// this same Update.
			executeKonsole = false;
			
			// Queued with object indices 1, so index, indUnder and indKombi are 1 while it runs.
			aOrder.Add ("1#1#1#" + konsole);
			
			konsole = "";
			
		}
		
		
		// TIMER f?r Animationen und ?berg?nge
		if (timer1 > 0) {		
			// Countdown pattern shared by the timers here: -1 is idle, a positive value counts
			// down, and the first frame at or below zero but above -1 fires the action. Example:
			// 0.5 with 0.2 s frames goes 0.3, 0.1, -0.1 and fires on the next frame.
			timer1 -= Time.deltaTime;		
		} else if (timer1 > -1) {

                // The timer is set back to -1 before the action runs, so it fires once and any new
                // value set during the action stays.
                timer1 = -1;			
                TimerAction1 ();




		}	
		
		// TIMER f?r Fade (und ggf. Idle-Anis)
		if (timer2 > 0) {		
			timer2 -= Time.deltaTime;		
		} else if (timer2 > -1) {

			timer2 = -1;		
			// Text timer expiry: TimerAction2 clears the text panel and resumes the queue.
			TimerAction2 ();
		}
		
		// TIMER f?r Fade (und ggf. Idle-Anis)
		if (timer3 > 0) {		
			timer3 -= Time.deltaTime;		
		} else if (timer3 > -1) {

			timer3 = -1;		
			// timer3 is reset before TimerAction3, so that method's own timer3 == -1 test passes
			// when called from here.
			TimerAction3 ();
		}
		
		// TIMER f?r delay Sounds
		if (soundTimer > 0) {		
			soundTimer -= Time.deltaTime;		
		} else if (soundTimer > -1) {

			soundTimer = -1;		
			// Plays the clip stored by playSoundDelayed at the default sound volume.
			PlaySound (delayedSound);
		}

		
		// TIMER f?r Video - wird nicht gepausiert
		
		if (!MGS.videoIsPaused) {
			
			// The video countdown halts while MGS.videoIsPaused, so a paused video still gets its
			// full remaining time.
			if (videoTimer > 0) {		
				videoTimer -= Time.deltaTime;		
			} else if (videoTimer > -1) {

                    videoTimer = -1;								
                    VideoTimerAction ();
			}
			
		}
		
		// TIMER f?r WaitTimer
		if (waitTimer > 0) {	

			// While a wait runs the flag is forced off every frame, so a command or callback that
			// sets it meanwhile cannot resume the queue early.
			if(Data.interpreterWork)
			{
			
				Data.interpreterWork = false;
			
			}


			waitTimer -= Time.deltaTime;	

			// Unlike the other timers, the wait fires in the same frame it drops below zero.
			if (waitTimer < 0) {

                    waitTimer = -1;								
                    WaitTimerAction ();
			}		
			

			
		}
		
		// TIMER f?r Blend
		if (blendTimer > 0) {		
			blendTimer -= Time.deltaTime;		
		} else if (blendTimer > -1) {

			blendTimer = -1;		
			// Fade expiry: BlendAction hides the fade plane, clears its caption and resumes the
			// queue.
			BlendAction ();
		}		
		

		
		// Befehls Schleife
		if (Data.interpreterWork) {
			
			// Continues the queue after any wait that ended above, or after ReportInput or a
			// callback set the flag.
			SetOrder();

		}
		
	}
	
	//************************ ACTIONEN ***********************
	// Funktionen die bei Ablauf verschiedener Timer gestartet werden
	public void TimerAction1() {
		
		// STOP wenn keine Inputs als N?chstes kommen und keine Timer abgelaufen sind
		if (timer2 <= 0) {
			Data.interpreterWork = true;
		}
		
		
		// Input is released only if no text is showing and no cutscene runs.
		if (timer2 <= 0 && !cutscene) {
			MGS.BlockPlayerInput (false);
		}
		
		// Sprecher-Idle nach Animationsende aufrufen (wenn nicht vom Player)
		if (lastAnimatedObj == "player" && MGS.Player) {
			
			
			// NEUER INDLE
			if (timer3 == -1) {
				// The player returns to idle only if no timer3 idle is still pending, so a longer
				// idle timer set by a rate animation decides instead.
				MGS.Player.gameObject.GetComponent<SetCharacterAnimations>().Idle (true);
			} 
		} else  { // wenn nicht null - denn wird nicht ermittelt; Idle hier nicht relevant
			
			
			// Character suchen um Idle Anim aufzurufen
			lastAnimatedObjectInScene = GameObject.Find (lastAnimatedObj);
			
			// NEUER INDLE (nur wenn nicht TIMER3==Fade schon aktiv
			if ((lastAnimatedObjectInScene.gameObject.GetComponent<SetCharacterAnimations>() && lastAnimatedObjectInScene.gameObject.GetComponent<SetCharacterAnimations>().idleAnimation != "") && timer3 == -1) {
				
				// Idle is called only for objects that have a SetCharacterAnimations with a
				// non-empty idleAnimation and no pending timer3. The object is looked up by name,
				// so it must be active.
				lastAnimatedObjectInScene.gameObject.GetComponent<SetCharacterAnimations>().Idle ();
			}			
			
		}
		
		
				

		
	}
	
	/// <summary>
	/// Called when the text timer ends, and also used after AfterAutoSave to close the auto-save
	/// notice.
	/// </summary>
	public void TimerAction2() {
		
	
		// TIMER1 muss abgelaufen sein, also kein alter Idle, keine Animation durchgehend

		if (timer1 <= 0 && timer3 <= 0 && timer2 <=0 && !cutscene && !playerAnimation) 
		{
            // Input is released only when every animation and text timer is idle and neither a
            // cutscene nor a player animation runs.
            MGS.BlockPlayerInput(false);
        }

        // The auto-save notice is hidden here; AfterAutoSave sets timer2 to 0.3 s, so the notice
        // closes through this path. ResetPanelText then clears the text and resumes the queue.
        MGS.autoSavePanel.SetActive(false);

        //wenn Texttimer abgelaufen ist, TextBox deaktivieren
        ResetPanelText ();
		

	}
	
	/// <summary>
	/// Called when timer3 ends after a rate animation; it sends the last animated character to idle
	/// and may release input.
	/// </summary>
	public void TimerAction3() {

		print ("TimerAction3");
		
		// TIMER1 muss abgelaufen sein, also kein alter Idle, keine Animation durchgehend
		
		// Sprecher-Idle nach FADE aufrufen (wenn nicht vom Player)
		if (lastAnimatedObj == "player" && MGS.Player) {

			print("PlayerFade");
			
			MGS.Player.gameObject.GetComponent<SetCharacterAnimations>().Idle (true);
		} else  { // wenn nicht null - denn wird nicht ermittelt; Idle hier nicht relevant
			
			print ("Fade bei " + lastAnimatedObj + "?");

			// Character suchen um Idle Anim aufzurufen
			lastAnimatedObjectInScene = GameObject.Find (lastAnimatedObj);
			
			// Uses the same conditions as TimerAction1: the object needs SetCharacterAnimations
			// with an idleAnimation.
			if (lastAnimatedObjectInScene.gameObject.GetComponent<SetCharacterAnimations>() && lastAnimatedObjectInScene.gameObject.GetComponent<SetCharacterAnimations>().idleAnimation != "" && timer3 == -1) {
				print ("Fade bei " + lastAnimatedObj);
				lastAnimatedObjectInScene.gameObject.GetComponent<SetCharacterAnimations>().Idle ();
			}				
		}				
		

		
		// STOP wenn keine Inputs als N?chstes kommen und keine Timer abgelaufen sind
		if (timer1 <= 0 && timer3 <= 0 && timer2 <=0 && !cutscene && !playerAnimation) 
		{
			// Same all-timers-idle test as TimerAction2, so input is released only by whichever
			// timer ends last.
			MGS.BlockPlayerInput(false);
		}

	}
	
	
	/// <summary>
	/// Called when blendTimer ends. It hides the fade plane, clears the caption and resumes the
	/// queue, releasing input outside cutscenes.
	/// </summary>
	public void BlendAction () {		
		blackFadePlane.GetComponent<SceneFadeScript> ().hide();		
		blendText.GetComponent<GUIText> ().text = ""; 		
		Data.interpreterWork = true;
		
		if (!cutscene) {
			MGS.BlockPlayerInput (false);
		}

	}
	
	// **************************** ORDER MANAGER **************************
	
	public List<string> aOrder = new List<string> ();

    /// <summary>
    /// Extension handlers asked by CheckFunctionLibrarys for commands SetOrder does not know; the
    /// permanent list is asked before the temporary one.
    /// </summary>
    public List<SIFunctions> permanentFunctionLibrarys = new List<SIFunctions>();
    public List<SIFunctions> temporaryFunctionLibrarys = new List<SIFunctions>();
	
	
	/// <summary>
	/// Runs the script stored in column col of object pIndex; all three queued index fields become
	/// pIndex. Touch buttons are hidden first.
	/// </summary>
	public void SetAction(int pIndex, int col){
		
		MGS.hideTouchButtons ();

		PushOrder (pIndex, pIndex, pIndex,Data.aObj[pIndex,col]);
		
		
	}
	
	/// <summary>
	/// Combination overload: the script comes from the row of the combination entry pIndKombi,
	/// while pIndex and pIndUnder are carried along for commands like newObj.
	/// </summary>
	public void SetAction(int pIndex, int pIndUnder, int pIndKombi,int col){
		
		MGS.hideTouchButtons ();
		
		PushOrder (pIndex, pIndUnder, pIndKombi,Data.aObj[pIndKombi,col]);
		
	}
	
	/// <summary>
	/// Queues a script for the given objects. ResetOrder runs first, so any commands left in the
	/// queue execute before the new ones are added; then the new commands are queued and run.
	/// </summary>
	public void PushOrder(int pIndex, int pIndUnder, int pIndKombi, string s) {
		
		ResetOrder ();	//Interpreter ist ab Order-Push wieder anzusehen / Timer wird zur?ck gesetzt
		
		// Removes every carriage return, so scripts edited with Windows line endings split
		// cleanly.
		help = s.Split ("\r" [0]);
		s = string.Join ("", help);

		if (s.Length > 0) {
			// A single leading double quote is dropped; quotes elsewhere in the text stay.
			if (s.Substring (0, 1) == "\"") {
				s = s.Substring (1);
			} 
			
		}

		// Example: "\"text(12)#wait(1)#" becomes the pieces "text(12)", "wait(1)" and "". The
		// empty piece is skipped, and with index 4 the queue gets "4#4#4#text(12)" and
		// "4#4#4#wait(1)".
		string[] aOrderTemp = s.Split ("#" [0]);
		
		for (int i = 0; i < aOrderTemp.Length; i++) {
			
			if (aOrderTemp [i] != "") {
			
				aOrder.Add (pIndex + "#" + pIndUnder + "#" + pIndKombi + "#" + aOrderTemp [i]);
			}	
		}

		// Starts execution at once; commands run until one of them pauses the interpreter.
		SetOrder ();


	}

    /// <summary>
    /// Cancels the player's current movement or action; does nothing when MGS or the player is
    /// missing.
    /// </summary>
    public void CancelCharacterAction()
    {
        if (MGS != null && MGS.Player)
        {
            MGS.Player.GetComponent<PlayerMovement>().CancelAction();
        }
    }


    /// <summary>
    /// Drains aOrder front to back until it is empty or a command clears Data.interpreterWork; the
    /// rest stays queued for a later call. Each entry is parsed back into index, indUnder and
    /// indKombi, so commands such as newObj see the objects of the action that queued them.
    /// </summary>
    public void SetOrder () {
		
		while (aOrder.Count > 0) {
			
			// Entries are removed before they execute, so a command that clears the queue (break,
			// jump) cannot rerun itself.
			string s1 = aOrder [0];
			aOrder.RemoveAt (0);
			
			// Splits "index#indUnder#indKombi#command"; the three numbers must parse as integers
			// or int.Parse throws.
			string[] aOrderTemp =  s1.Split ("#" [0]);
			
			// hole je einen Index der beteiligten Komponenten unseres Befehls
			index = int.Parse (aOrderTemp [0]);;
			indUnder = int.Parse (aOrderTemp [1]);;			
			indKombi = int.Parse (aOrderTemp [2]);;
			
			// gleiches mit dem zu pr?fenden String
			string s = aOrderTemp [3];

			// The first command of a batch starts a cutscene and blocks input; the flag is set
			// back to true when the queue runs empty.
			if(startNewCutscene)
			{
				setCutscene (true);
				MGS.BlockPlayerInput (true);
				orderThatBlocksInv = false;
			}



			// wenn eine IF - Bedingung nicht zutrifft, wir der Befehlsblock ?bersprungen bis ein Else oder EndIf kommt
			if(s.Length == 4 && s.Substring(0,4) == "else")
			{
				// wenn else und if schon aktiv war, deaktiviere artigen
				
				if(!elseMerker)
				{
					// Block keywords are handled before the orderActive test because they must run
					// while a branch is skipped. Example: if(A) false → inactive, elseMerker
					// false; elseif(B) true → active, elseMerker true; else → inactive, since a
					// branch was taken; endif → active again.
					SetElse();
				}else
				{
					orderActive = false;
				}
				
			}else if(s.Length == 5 &&s.Substring(0,5) == "endif")
			{
				// endif always reactivates commands and clears elseMerker.
				SetEndif();
			}else if(s.Length > 7 &&s.Substring(0,7) == "elseif(")
			{
				if(!elseMerker)
				{
					
					// Passes the condition with its closing ')'; SetElseIf removes the last
					// character.
					SetElseIf(s.Substring(7));
				}else
				{
					// A branch of this chain already ran, so this elseif block is skipped without
					// evaluating its condition.
					orderActive = false;
				}
			}
			
			
			// ausf?hrung (wenn ifAktiv true) der befehle (immer get?rennt in Order + Para)
			if (orderActive) {
				
				// Each prefix includes '(' and the length test needs at least one more character,
				// so "stop()" matches "stop(". Names that share a stem, such as playAni( and
				// playAniInstant(, can never match each other.
				if (s.Length == 4 && s.Substring(0, 4) == "else") {
					//Nichts tun
				} else if (s.Length == 5 && s.Substring(0, 5) == "endif") {
					//Nichts tun
				} else if (s.Length > 5 && s.Substring(0, 5) == "text(") {
					// The argument keeps its trailing ')'; SetPanelText receives it as part of the
					// text or index.
					SetText (s.Substring (5));
				} else if (s.Length > 3 && s.Substring(0, 3) == "if(") {
					// Only one level of branch state exists: an if inside a skipped block is never
					// evaluated, and the first endif reactivates commands.
					SetIf (s.Substring (3));
				} else if (s.Length > 7 && s.Substring(0, 7) == "elseif(") {
					//Nichts tun					
				} else if (s.Length > 8 && s.Substring(0, 8) == "restart(") {
					// Started as a coroutine because the restart waits for the Loading object's
					// data load.
					StartCoroutine (SetRestart (s.Substring (8)));
				} else if (s.Length > 6 && s.Substring(0, 6) == "break(") {
					// Stops the rest of the current script: the queue is cleared and branch state
					// reset.
					Break ();
				} else if (s.Length > 12 && s.Substring(0, 12) == "editorBreak(") {
					EditorBreak ();
				
				
				} else if (s.Length > 3 && s.Substring(0, 3) == "fx(") {
					SetFx (s.Substring (3));
				
				} else if (s.Length > 5 && s.Substring(0, 5) == "jump(") {
					// Replaces the rest of the script with the OnMouse script of another object.
					SetJump (s.Substring (5));
				
				
				
				} else if (s.Length > 6 && s.Substring(0, 6) == "value(") {
					SetValue (s.Substring (6));
				} else if (s.Length > 5 && s.Substring(0, 5) == "none(") {
					//Nichts tun
				
				// sollten diese 3 nicht mehr n?tig sein:
				
				} else if (s.Length > 16 && s.Substring(0, 16) == "checkStickState(") {
					CheckStickState (s.Substring (16));
				} else if (s.Length > 12 && s.Substring(0, 12) == "checkSticks(") {
					CheckSticks (s.Substring (12));
				} else if (s.Length > 8 && s.Substring(0, 8) == "checkCD(") {
					CheckCD (s.Substring (8));
				

				
				} else if (s.Length > 4 && s.Substring(0, 4) == "pin(") {
					Pin (s.Substring (4));
				
				} else if (s.Length > 5 && s.Substring(0, 5) == "wait(") {
					Wait (s.Substring (5));
				} else if (s.Length > 13 && s.Substring(0, 13) == "waitForInput(") {
					// Pauses until the player clicks; ReportInput resumes.
					WaitForInput ();
				} else if (s.Length > 13 && s.Substring(0, 13) == "waitForSwipe(") {
					WaitForSwipe (s.Substring (13));
				
				
				// EasyMenu =)
				} else if (s.Length > 8 && s.Substring(0, 8) == "setMenu(") {
					// Builds a menu from the button list stored in an object; see SetEasyMenu.
					SetEasyMenu (s.Substring (8));
					
				
				
				} else if (s.Length > 11 && s.Substring(0, 11) == "startTimer(") {
					startTimer (s.Substring (11));
				} else if (s.Length > 10 && s.Substring(0, 10) == "stopTimer(") {
					StopTimer (s.Substring (10));
				} else if (s.Length > 10 && s.Substring(0, 10) == "lastScene(") {
					LastScene (s.Substring (10));	
				} else if (s.Length > 10 && s.Substring(0, 10) == "setPuzzle(") {
					SetPuzzle (s.Substring (10));				
				} else if (s.Length > 8 && s.Substring(0, 8) == "setLock(") {
					SetLock (s.Substring (8));				
				} else if (s.Length > 8 && s.Substring(0, 8) == "moveObj(") {
					SetMoveObj (s.Substring (8));

				
				// AUDIO		
				} else if (s.Length > 10 && s.Substring(0, 10) == "playSound(") {
					// The string overload is chosen, so the argument is a Resources path with an
					// optional ",false" to wait for the sound.
					PlaySound (s.Substring (10));
				} else if (s.Length > 17 && s.Substring(0, 17) == "playSoundDelayed(") {
					PlaySoundDelayed (s.Substring (17));
				} else if (s.Length > 11 && s.Substring(0, 11) == "playMusic1(") {
					PlayMusic1 (s.Substring (11));
				} else if (s.Length > 11 && s.Substring(0, 11) == "playMusic2(") {
					// playMusic2 runs as a coroutine because it may have to wait for a file to
					// stream from path.
					StartCoroutine (PlayMusic2 (s.Substring (11)));
				} else if (s.Length > 10 && s.Substring(0, 10) == "playAtmo1(") {
					PlayAtmo1 (s.Substring (10));
				} else if (s.Length > 10 && s.Substring(0, 10) == "playAtmo2(") {
					PlayAtmo2 (s.Substring (10));
				} else if (s.Length > 9 && s.Substring(0, 9) == "stopAtmo(") {
					StopAtmo (s.Substring (9));
				} else if (s.Length > 10 && s.Substring(0, 10) == "stopMusic(") {
					// Stops both music channels; the numbered forms stop one channel.
					StopMusic ();
				} else if (s.Length > 11 && s.Substring(0, 11) == "stopMusic1(") {
					StopMusic ("1");
				} else if (s.Length > 11 && s.Substring(0, 11) == "stopMusic2(") {
					StopMusic ("2");



				} else if (s.Length > 12 && s.Substring(0, 12) == "playAniHard(") {
					// playAniHard stops the object's current legacy animation before playing, so
					// there is no cross-fade.
					PlayAniHard (s.Substring (12));

				} else if (s.Length > 8 && s.Substring(0, 8) == "playAni(") {
					PlayAni (s.Substring (8));



				} else if (s.Length > 15 && s.Substring(0, 15) == "playAniInstant(") {
					PlayAniInstant (s.Substring (15));

				} else if (s.Length > 14 && s.Substring(0, 14) == "playAniToIdle(") {
					PlayAniToIdle (s.Substring (14));

				} else if (s.Length > 20 && s.Substring(0, 20) == "setToPlayerPosition(") {
					SetToPlayerPosition (s.Substring (20));

				} else if (s.Length > 15 && s.Substring(0, 15) == "playTextureAni(") {
					PlayTextureAni (s.Substring (15));
				} else if (s.Length > 16 && s.Substring(0, 16) == "playTextureAni2(") {
					PlayTextureAni2 (s.Substring (16));
				} else if (s.Length > 20 && s.Substring(0, 20) == "setTexturePageFrame(") {
					SetTexturePageFrame (s.Substring (20));
				} else if (s.Length > 21 && s.Substring(0, 21) == "setTexturePageFrame2(") {
					SetTexturePageFrame2 (s.Substring (21));

				} else if (s.Length > 17 && s.Substring(0, 17) == "playVideoTexture(") {
					PlayVideoTexture (s.Substring (17));

				} else if (s.Length > 10 && s.Substring(0, 10) == "scrollInv(") {
					ScrollInv (s.Substring (10));
				} else if (s.Length > 11 && s.Substring(0, 11) == "InvVisible(") {
					InvVisible (s.Substring (11));
					
				} else if (s.Length > 5 && s.Substring(0, 5) == "goTo(") {
					GoTo (s.Substring (5));
				} else if (s.Length > 7 && s.Substring(0, 7) == "lookTo(") {
					LookTo (s.Substring (7));
				} else if (s.Length > 13 && s.Substring(0, 13) == "getSubtitles(") {
					GetSubtitles (s.Substring (13));
				
				// Videos
				} else if (s.Length > 10 && s.Substring(0, 10) == "playVideo(") {
					PlayVideo (s.Substring (10));					
				} else if (s.Length > 16 && s.Substring(0, 16) == "playVideoIntern(") {
					PlayVideoIntern (s.Substring (16));
	


				} else if (s.Length > 12 && s.Substring(0, 12) == "setPosition(") {
					SetPosition (s.Substring (12));
				} else if (s.Length > 14 && s.Substring(0, 14) == "setToWaypoint(") {
					SetToWaypoint (s.Substring (14));
				} else if (s.Length > 5 && s.Substring(0, 5) == "stop(") {
					Stop ();
				
				} else if (s.Length > 12 && s.Substring(0, 12) == "setRotation(") {
					SetRotation (s.Substring (12));
				
				
				
				
				} else if (s.Length > 9 && s.Substring(0, 9) == "setLight(") {
					SetLight (s.Substring (9));
				
				
				
				
				} else if (s.Length > 10 && s.Substring(0, 10) == "setPlayer(") {
					SetPlayer (s.Substring (10));
				} else if (s.Length > 10 && s.Substring(0, 10) == "switchInv(") {
					SwitchInv (s.Substring (10));
				} else if (s.Length > 9 && s.Substring(0, 9) == "clearInv(") {
					ClearInv (s.Substring (9));
				} else if (s.Length > 13 && s.Substring(0, 13) == "switchPlayer(") {
					SwitchPlayer (s.Substring (13));
				}

				else if (s.Length > 10 && s.Substring(0, 10) == "switchCam(") {
					SwitchCam (s.Substring (10));
				} else if (s.Length > 16 && s.Substring(0, 16) == "setSwitchButton(") {
					SetSwitchButton (s.Substring (16));
				} else if (s.Length > 12 && s.Substring(0, 12) == "playSideAni(") {
					PlaySideAni (s.Substring (12));
				} else if (s.Length > 17 && s.Substring(0, 17) == "activateWalkMesh(") {
					ActivateWalkMesh (s.Substring (17));
				} else if (s.Length > 19 && s.Substring(0, 19) == "deactivateWalkMesh(") {
					DeactivateWalkMesh (s.Substring (19));

				
				
				} else if (s.Length > 6 && s.Substring(0, 6) == "blend(") {
					Blend (s.Substring (6));
				} else if (s.Length > 12 && s.Substring(0, 12) == "startDialog(") {
					StartDialog (s.Substring (12));
				} else if (s.Length > 10 && s.Substring(0, 10) == "endDialog(") {
					EndDialog ();
				} else if (s.Length > 11 && s.Substring(0, 11) == "playDialog(") {
					PlayDialog (s.Substring (11));
				} else if (s.Length > 19 && s.Substring(0, 19) == "checkDialogOptions(") {
					CheckDialogOptions (s.Substring (19));



				} else if (s.Length > 12 && s.Substring(0, 12) == "setGameHelp(") {
					SetGameHelp (s.Substring (12));
				} else if (s.Length > 14 && s.Substring(0, 14) == "clearGameHelp(") {
					ClearGameHelp ();



				} else if (s.Length > 14 && s.Substring(0, 14) == "initHelpPages(") {
					InitHelpPages (s.Substring (14));



				} else if (s.Length > 9 && s.Substring(0, 9) == "addDiary(") {
					AddDiary (s.Substring (9));
					
				} else if (s.Length > 14 && s.Substring(0, 14) == "insertInDiary(") {
					InsertInDiary (s.Substring (14));
                } else if (s.Length > 10 && s.Substring(0, 10) == "openDiary(") {
					OpenDiary (s.Substring (10));
				} else if (s.Length > 11 && s.Substring(0, 11) == "clearDiary(") {
					ClearDiary (s.Substring (11));
					
				} else if (s.Length > 15 && s.Substring(0, 15) == "setWalkthrough(") {
					SetWalkthrough (s.Substring (15));
				
				} else if (s.Length > 12 && s.Substring(0, 12) == "setProgress(") {
					SetProgress (s.Substring (12));
					

				} else if (s.Length > 8 && s.Substring(0, 8) == "objView(") {
					ObjView (s.Substring (8));
				} else if (s.Length > 12 && s.Substring(0, 12) == "objViewBack(") {
					ObjViewBack ();
					

				
				} else if (s.Length > 12 && s.Substring(0, 12) == "closeupBack(") {
					CloseupBack ();
				} else if (s.Length > 7 && s.Substring(0, 7) == "setCam(") {
					SetCam (s.Substring (7));

				} else if (s.Length > 13 && s.Substring(0, 13) == "setScrollCam(") {
					SetScrollCam (s.Substring (13));
				} else if (s.Length > 11 && s.Substring(0, 11) == "setCamMove(") {
					SetCamMove (s.Substring (11));	
					
				} else if (s.Length > 5 && s.Substring(0, 5) == "quit(") {
					SetQuit ();
				} else if (s.Length > 10 && s.Substring(0, 10) == "loadScene(") {
					LoadScene (s.Substring (10));
				} else if (s.Length > 11 && s.Substring(0, 11) == "setTooltip(") {
					SetTooltip (s.Substring (11));

				} else if (s.Length > 10 && s.Substring(0, 10) == "createObj(") {
					CreateObj (s.Substring (10));
				} else if (s.Length > 10 && s.Substring(0, 10) == "deleteObj(") {
					DeleteObj (s.Substring (10));
				// Attribute setzen
				} else if (s.Length > 4 && s.Substring(0, 4) == "set(") {
					Set (s.Substring (4));
		
				// Gegenst?nde
				} else if (s.Length > 7 && s.Substring(0, 7) == "newObj(") {
					NewObj (s.Substring (7));
				} else if (s.Length > 7 && s.Substring(0, 7) == "addInv(") {
					AddInv (s.Substring (7));
				} else if (s.Length > 7 && s.Substring(0, 7) == "subInv(") {
					SubInv (s.Substring (7));
				
				// Variablen --- meine?
				} else if (s.Length > 7 && s.Substring(0, 7) == "setVar(") {
					SetVar (s.Substring (7));
				
				// löscht alle in PlayerPrefs gespeicherten Werte
				} else if (s.Length > 8 && s.Substring(0, 8) == "killObj(") {
					KillObj (s.Substring (8));
				
				
				
				
				} else if (s.Length > 8 && s.Substring(0, 8) == "setFlag(") {
					SetFlag (s.Substring (8));




				} else if (s.Length > 17 && s.Substring(0, 17) == "blockPlayerInput(") {
					BlockPlayerInput (s.Substring (17));
				} else if (s.Length > 17 && s.Substring(0, 17) == "playTextureVideo(") {
					PlayTextureVideo (s.Substring (17));
				} else if (s.Length > 17 && s.Substring(0, 17) == "stopTextureVideo(") {
					StopTextureVideo (s.Substring (17));
				} else if (s.Length > 11 && s.Substring(0, 11) == "setPCInfos(") {
					SetPCInfos (s.Substring (11));
				} else if (s.Length > 22 && s.Substring(0, 22) == "setCharacterTransform(") {
					SetCharacterTransform (s.Substring (22));
				} else if (s.Length > 15 && s.Substring(0, 15) == "setSafeMGArray(") {
					SetSafeMGArray (s.Substring (15));
				} else if (s.Length > 17 && s.Substring(0, 17) == "setSiriusMGArray(") {
					SetSiriusMGArray (s.Substring (17));
				} else if (s.Length > 20 && s.Substring(0, 20) == "siriusMGstartButton(") {
					SiriusMGstartButton ();
				} else if (s.Length > 18 && s.Substring(0, 18) == "siriusMGendButton(") {
					SiriusMGendButton ();
				} else if (s.Length > 13 && s.Substring(0, 13) == "safeMGButton(") {
					SafeMGButton ();
				
				
				} else if (s.Length > 15 && s.Substring(0, 15) == "setCoinMGArray(") {
					SetCoinMGArray (s.Substring (15));
				} else if (s.Length > 18 && s.Substring(0, 18) == "coinMGstartButton(") {
					CoinMGstartButton ();
				} else if (s.Length > 16 && s.Substring(0, 16) == "coinMGendButton(") {
					CoinMGendButton ();
				} else if (s.Length > 16 && s.Substring(0, 16) == "getCurrentScene(") {
					GetCurrentScene (s.Substring (16));
				} else if (s.Length > 14 && s.Substring(0, 14) == "blockMovement(") {
					BlockMovement (s.Substring (14));
				} else if (s.Length > 15 && s.Substring(0, 15) == "setMusic1Pitch(") {
					SetMusic1Pitch (s.Substring (15));
				} else if (s.Length > 13 && s.Substring(0, 13) == "gameFinished(") {
					gameFinished ();
				} else if (s.Length > 9 && s.Substring(0, 9) == "autoSave(") {
					AutoSave ();
				} else if (s.Length > 15 && s.Substring(0, 15) == "deleteAutoSave(") {
					DeleteAutoSave ();
				} else if (s.Length > 7 && s.Substring(0, 7) == "rating(") {
					Rating ();
				} else if (s.Length > 13 && s.Substring(0, 13) == "ratingDirect(") {
					RatingDirect ();
				} else if (s.Length > 13 && s.Substring(0, 13) == "showAppStore(") {
					ShowAppStore (s.Substring (13));
                }
                else if (s.Length > 7 && s.Substring(0, 7) == "random(")
                {
                    // Stores a random whole number in an object's value; see RandomFct.
                    RandomFct(s.Substring(7));
                }
                else if (!CheckFunctionLibrarys (s))
                {
                    // alle anderen sind einfach Texte
                    if (s != "") {
                        // Any command not known here or to a function library is treated as text
                        // to show. The interpreter pauses first, so the next command waits for the
                        // text timer.
                        Data.interpreterWork = false;
                        SetText (s);
                    }
                }

                // Only the first active command of a batch starts a cutscene.
                startNewCutscene = false;

                // End of batch: once the queue is empty, unless a scene load runs, the cutscene
                // ends and the next pushed script starts a new one.
                if (aOrder.Count == 0 && !inLoadScene) {

                    startNewCutscene = true;

                    setCutscene (false);

                    // Input is released only if no animation or text timer runs and neither a
                    // player animation nor a dialog or diary command holds it.
                    if (timer1 <= 0 && timer2 <= 0 && timer3 <= 0 && !playerAnimation && !orderThatBlocksInv) {
                        MGS.BlockPlayerInput (false);
                    }
                    // The dialog/diary hold lasts only for the batch that set it.
                    orderThatBlocksInv = false;


                    // The animation block also ends with the batch, so the next script can play
                    // animations again.
                    doubleClickAnimationBlock = false;

                }
			}
			

			
			// A command paused the interpreter; leftover entries stay queued until a timer action
			// or callback sets the flag and Update calls SetOrder.
			if (!Data.interpreterWork) {
				
				break;
			}
			
			
			
		}
		
		// ----------------- Ordermanager Exit -----------------
		
		

		
		
		
	}
	
	// *********************** BEFEHLE *********************** /
	// SwitchCam(KameraObjName,#,#)

	public void SwitchCam(string para) {

		// Many command methods strip their argument this way: Split on one character and Join with
		// nothing removes all ')' and then all spaces. So "CamLeft, 2)" becomes "CamLeft,2" before
		// the comma split.
		help = para.Split (")" [0]);
		para = string.Join ("", help);

		help = para.Split (" " [0]);
		para = string.Join ("", help);

		help = para.Split ("," [0]);

		// With a main camera present, control passes from it to the named camera, and the old
		// camera's culling mask is kept.
		if (Camera.main != null) {
		
			GameObject oldCamera = Camera.main.gameObject;
			
			// kamera holen
			GameObject newCamera = GameObject.Find (help [0]);
			
			// The DynamicCamera components are switched rather than the cameras themselves.
			oldCamera.GetComponent<DynamicCamera> ().Set (false);
			newCamera.GetComponent<DynamicCamera> ().Set (true);

			Data.MGS.ActiveCamera = newCamera.GetComponent<Camera>();

			// Copying the mask keeps the same layers visible across the camera change.
			Data.MGS.ActiveCamera.cullingMask = oldCamera.GetComponent<Camera>().cullingMask;

		} else {
		
			// With no main camera, the named camera is enabled alone and takes the scene's default
			// camera culling mask.
			GameObject go = GameObject.Find (help [0]);
			go.GetComponent<DynamicCamera> ().Set (true);

			Data.MGS.ActiveCamera = go.GetComponent<Camera> ();

			Data.MGS.ActiveCamera.cullingMask = Data.MGS.sceneInfos.defaultCamSetting.cullingMask;
		}



	}
	// CheckStickState()

	public void CheckStickState(string para) {
		// The argument is not read; the result depends only on the inventory contents.
		if (PanelInventory.IsInInv (76)) {
			Set ("3986,true");
		}
	}
	// CheckSticks()

	public void CheckSticks(string para) {
		if (!PanelInventory.IsInInv (77)) {
			// Adds the object only when it is not held yet, so repeated calls never add a second
			// copy.
			PanelInventory.AddObj (77, false);
		}
	}
	// CheckCD()

	public void CheckCD(string para) {
		if (!PanelInventory.IsInInv (93)) {
			PanelInventory.AddObj (93, false);
		}
	}
		
	// SetMusic1Pitch

	public void SetMusic1Pitch(string para) {

		help = para.Split (")" [0]);
		para = string.Join ("", help);

		help = para.Split (" " [0]);
		para = string.Join ("", help);



		// The pitch applies to whatever music1 is playing and stays until changed again.
		music1.pitch = float.Parse (para);
	}

	// BlockMovement()

	public void BlockMovement(string para) {

		help = para.Split (")" [0]);
		para = string.Join ("", help);

		help = para.Split (" " [0]);
		para = string.Join ("", help);	

		// Any value other than "true" allows movement again; without a player the command does
		// nothing.
		if (MGS.Player != null) {
			if (para == "true") {
				MGS.Player.GetComponent<PlayerMovement> ().dontMove = true;
			} else {
				MGS.Player.GetComponent<PlayerMovement> ().dontMove = false;
			}
		}
	}

    // SetMoveObj(ObjName, Geschwindigkeit, Richtung (x,y,z), maxDist, blockInput?)
    public void SetMoveObj(string para)
    {

        help = para.Split(")"[0]);
        para = string.Join("", help);
        
        help = para.Split(" "[0]);
        para = string.Join("", help);

        string[] strings = para.Split(","[0]);



        // Using the ObjName
        MoveObj2 moveObj = GameObject.Find(strings[0]).GetComponent<MoveObj2>();
        // A sixth field of "false" blocks input while the object moves.
        if (strings.Length > 5 && strings[5] == "false")
        {
            MGS.BlockPlayerInput(true);
        }
        // MoveObj2.Action receives the whole stripped parameter string, object name included, and
        // reads the movement fields itself.
        moveObj.Action(para);






    }





	// setPlayer(SceneObjekt)

	public void SetPlayer(string para) {

		help = para.Split (")" [0]);
		para = string.Join ("", help);

		help = para.Split (" " [0]);
		para = string.Join ("", help);	

		// Hands the stripped object name to MGS.SetPlayer.
		MGS.SetPlayer (para);

	}





	// break()


	public void Break() {
		
		// Clearing the queue ends SetOrder's loop after this command. SetEndif resets branch state
		// so the next script starts active.
		aOrder.Clear ();
		
		SetEndif ();


	}


	// Beendet Order nur wenn editorBreak true ist
	public void EditorBreak() {
		
		// Acts like break only when CData.enableEditorBreak is set; otherwise the script
		// continues.
		if (CData.enableEditorBreak) {
		
			aOrder.Clear ();
			
			SetEndif ();
		
		}
		
	}



	// wait()

	public void Wait(string para) {

		// The whole wait is skipped while the animation block is set.
		if (!doubleClickAnimationBlock) {

			help = para.Split (")" [0]);
			para = string.Join ("", help);

			help = para.Split (" " [0]);
			para = string.Join ("", help);
			// unterbricht jeden Befehl f?r die angegebene Dauer
			Data.interpreterWork = false;

			if (centiSeconds) {
			
				// With centiSeconds on, wait(150) gives 0.01 × 150 = 1.5 s. InvariantCulture makes
				// "1.5" parse with a dot on every system locale.
				waitTimer = 0.01f * float.Parse (para, System.Globalization.CultureInfo.InvariantCulture);
			
			} else {
			
				waitTimer = float.Parse (para, System.Globalization.CultureInfo.InvariantCulture);
			}

			// Input stays blocked until WaitTimerAction, which releases it only outside a
			// cutscene.
			MGS.BlockPlayerInput (true);
		}

	}

    // waitForInput()

    public void WaitForInput()
    {

		// The interpreter stops until ReportInput sees the player's click.
		Data.interpreterWork = false;

		MGS.BlockPlayerInput (true);

		MGS.HidePauseButtons();

		// ReportInput acts only while this flag is set.
		waitForInput = true;

	}

	// waitForSwipe(ObjIndexLeft,ObjIndexRight)
	
	public void WaitForSwipe(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);

		string[] strings = para.Split (","[0]);

		// waitForSwipe(false) disarms swiping and clears both targets.
		if (strings.Length == 1 && strings[0] == "false") {
		
			swipeStart = Vector3.zero;
			waitForSwipe = false;
			waitForSwipeLeft = -1;
			waitForSwipeRight = -1;
		
		} else {

			// richtung wischen

			
			// entweder false oder eine Zahl - Index, wo hin gesprungen werden sollte
			
			if (strings [0] != "false") {
				// Each side is either "false" or an object index; swiping is armed when at least
				// one side has an index.
				waitForSwipeLeft = int.Parse (strings [0]);
				waitForSwipe = true;
			} else {
				waitForSwipeLeft = -1;
			}
			
			// entweder false oder eine Zahl - Index, wo hin gesprungen werden sollte
			
			if (strings [1] != "false") {
				waitForSwipeRight = int.Parse (strings [1]);
				waitForSwipe = true;
			} else {
				waitForSwipeRight = -1;
			}

		}

		
	}

	// setMenu(ObjIndex)
	
	public void SetEasyMenu(string para) {
		
		
		// Only the part before the first ')' is used, split on commas; the first field is the
		// object whose button list is read.
		help = para.Split (")" [0]);
		
		string[] parameter = help[0].Split (","[0]);

	
		
		// Column 3 of the menu object holds the button object indices separated by '#'.
		string[] buttons = Data.aObj[int.Parse(parameter[0]),3].Split("#"[0]);
		
		int count = 0;

		// Blank entries are not counted, so "12#13#" gives two buttons.
		for (int i = 0; i < buttons.Length; i++) {
			if (buttons [i].Trim () != "") {
				count++;
			}
		}
		
		// The button array is sized from the count of non-blank entries.
		Menu.InitializeButton[] initializeButtons = new Menu.InitializeButton[count];
		
		for (int i = 0; i < initializeButtons.Length; i++) {

			
			if (buttons [i].Trim () != "") {
				// Entries whose column 0 matches the level-switch order type become submenu
				// buttons; any other entry becomes a script button.
				if (Data.aObj [int.Parse (buttons [i]), 0] == ((int)CData.OrderIndex.levelSwitchButton).ToString ()) {
					initializeButtons [i] = CreateLevelSwitchButton (int.Parse (buttons [i]));
				} else {
					initializeButtons [i] = CreateScriptButton (int.Parse (buttons [i]));
				}
			}
		}
		// The finished button tree is handed to the EasyMenu singleton.
		EasyMenu.Menu.instance.InitializeMenu(initializeButtons);
	}


	/// <summary>
	/// Builds a menu button that triggers the script of object index; its parameter carries the
	/// index as text.
	/// </summary>
	public Menu.InitializeButton CreateScriptButton (int index) {
		Menu.InitializeButton button = new Menu.InitializeButton ();
		int value = -1;
		// A numeric column 6 is an index into Data.aText for the localized label; any other value
		// is used as the label itself.
		if (int.TryParse(Data.aObj [index, 6], out value)) {
			button.text = Data.aText [value];
		} else {
			button.text = Data.aObj [index, 6];
		}
		button.parameter = index.ToString();
		button.isLevelSwitchButton = false;
		return button;
	}


	/// <summary>
	/// Builds a submenu button whose children come from its own column 3 list, the same format
	/// SetEasyMenu reads. Child level-switch buttons recurse, so menus can nest several levels
	/// deep.
	/// </summary>
	public Menu.InitializeButton CreateLevelSwitchButton(int index) {


		Menu.InitializeButton button = new Menu.InitializeButton ();
		int value = -1;
		if (int.TryParse(Data.aObj [index, 6], out value)) {
			button.text = Data.aText [value];
		} else {
			
			button.text = Data.aObj [index, 6];
			
		}

		button.isLevelSwitchButton = true;


		string[] buttons = Data.aObj[index,3].Split("#"[0]);
		int count = 0;
		for (int i = 0; i < buttons.Length; i++) {
			if (buttons [i].Trim () != "") {
				count++;
			}
		}

		Menu.InitializeButton[] furtherButtons = new Menu.InitializeButton[count];

		for (int i = 0; i < furtherButtons.Length; i++) {
		
			if (buttons [i].Trim () != "") {
				if (Data.aObj [int.Parse (buttons [i]), 0] == ((int)CData.OrderIndex.levelSwitchButton).ToString ()) {
					furtherButtons [i] = CreateLevelSwitchButton (int.Parse (buttons [i]));
				} else {
					furtherButtons [i] = CreateScriptButton (int.Parse (buttons [i]));
				}
			}
		}
		// Children are attached to the button, giving the menu its tree shape.
		button.furtherButtons = furtherButtons;
		return button;

	}

	// getCurrentScene(ObjIndex)
	
	public void GetCurrentScene(string para) {
		
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		// Writes the current scene index into column 3 of the given object through Set, where
		// lastScene can read it back.
		Set(para + "," + Data.currentSceneIndex);
		
	}




	// setPCInfos(playerIndex,scene)
	
	public void SetPCInfos(string para) {
		
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);

		// Two fields: player index and scene index. They update MGS.PlayerScenes for that player.
		string[] parameter = para.Split (","[0]);

		// PlayerIndex, SzenenIndex
		MGS.PlayerScenes[int.Parse(parameter[0])] = int.Parse (parameter[1]);
		
	}
	
	
		
	// setSafeMGArray(string)
	
	public void SetSafeMGArray(string para) {
		
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		// Each minigame loader looks up the object named "CloseUp" and passes the raw string to
		// its Load method, so the close-up must be active.
		GameObject.Find("CloseUp").GetComponent<MG_Safe>().Load(para);
		
	}


	public void SafeMGButton() {

		// Forwards a click to the safe button component on MGS.interactableObject.
		MGS.interactableObject.GetComponent<MG_Safe_Button>().ReportClick();
		
	}


	
	// setSiriusMGArray(string)
	
	public void SetSiriusMGArray(string para) {


		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		GameObject.Find("CloseUp").GetComponent<MG_Sirius>().Load(para);

	}
	
	public void SiriusMGstartButton() {
		
		// The Sirius and Coin button commands report start and end clicks to the component on
		// MGS.interactableObject, in the same way as the safe button.
		MGS.interactableObject.GetComponent<MG_Sirius_Button>().ReportStartClick();
		
	}
	
	private void SiriusMGendButton() {
		
		MGS.interactableObject.GetComponent<MG_Sirius_Button>().ReportEndClick();
		
	}

	
	// setCoinMGArray(string)
	
	public void SetCoinMGArray(string para) {


		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		GameObject.Find("CloseUp").GetComponent<MG_Coin>().Load(para);
		
	}
	
	public void CoinMGstartButton() {
		
		MGS.interactableObject.GetComponent<MG_Coin_Button>().ReportStartClick();
		
	}
	
	public void CoinMGendButton() {
		
		MGS.interactableObject.GetComponent<MG_Coin_Button>().ReportEndClick();
		
	}
	


	// activateWalkMesh(int)
	
	public void ActivateWalkMesh(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);

		// Sets one NavMesh area bit: activateWalkMesh(3) ORs in 1 << 3 = 8, so a mask of 5 becomes
		// 13.
		MGS.Player.GetComponent<NavMeshAgent> ().walkableMask |= 1 << (int.Parse(para));
	}
	
	// deactivateWalkMesh(int)
	
	public void DeactivateWalkMesh(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);

		// Clears one area bit: deactivateWalkMesh(2) ANDs with ~4, so a mask of 13 (1101b) becomes
		// 9 (1001b).
		MGS.Player.GetComponent<NavMeshAgent> ().walkableMask &= ~(1 << (int.Parse(para)));


	}



	// switchPlayer(int (false/true/change/changeNow))

	public void SwitchPlayer(string para) {
		

		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		string[] parameter = para.Split ("," [0]);


        

		// The second field picks the mode; the first is the new player index.
		switch (parameter [1]) {
		
			// echter Szenenwechsel
			case "true":
				
				// Vorher aktuellen Szenen- und Charakterstand speichern
				
				MGS.SavePlayerInfos();

				// neuen Character kommt in neue Szene dazu
				MGS.currentPlayerIndex = int.Parse (parameter[0]);

				// The scene load reads this flag to place the incoming character.
				Data.setPlayerPosition = true;
				// Loads the scene stored for the new player, e.g. PlayerScenes[2] = 7 gives
				// LoadScene("7,false").
				LoadScene (MGS.PlayerScenes [MGS.currentPlayerIndex] + ",false");
				
				break;
			
			//only change Inv
			case "change":				
				
				// Moves the inventory from the current player's slot to the new one before
				// currentPlayerIndex changes, so the old index is still valid here.
				PanelInventory.SwitchAll (MGS.currentPlayerIndex, int.Parse (parameter[0]));

				MGS.currentPlayerIndex = int.Parse (parameter[0]);

				break;
			
			// select next player and update Inventory and already set Player in Scene - no reset!
			case "changeNow":

				// Swaps inventories, switches the player in the scene at once, and redraws the
				// inventory.
				PanelInventory.SwitchAll (MGS.currentPlayerIndex, int.Parse (parameter[0]));

				MGS.SetPlayer (parameter[0]);

				PanelInventory.SetInv ();

				break;
		
			// einfach nur Character in der Szene wechseln -- au?erhalb der jew. aktuallisierungsprozedur eines Szenenwechsels
			case "false":
			
				// Only records the index; the change shows at the next scene load.
				MGS.currentPlayerIndex = int.Parse (parameter[0]);
				
				break;
			
			default:
			
				// Unknown modes only print a message; nothing changes.
				print ("Fehlerhafter SwitchPlayerBefehl!! Mögliche Parameter: 'true' - Wechsel in andere Scene, 'false' Wechsel bei nächstem Szenen Laden, 'change' - Umziehen");
				
				break;
		}

	}

	// setLight(Obj(string), true/false)
	
	public void SetLight(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		string[] parameter = para.Split ("," [0]);
		
		// setLight needs at least two fields; fewer throw an exception, which stops the script.
		if(parameter.Length > 1)
		{
			go = GameObject.Find(parameter[0]);
			
			if (go != null) {
				
				// Only "true" enables the light; any other value disables it.
				if (parameter [1] == "true") {
				
					go.gameObject.GetComponent<Light> ().enabled = true;
				
				} else {
				
					go.gameObject.GetComponent<Light> ().enabled = false;
				
				}	
				
			} else {
			
				// A missing light throws, naming the object and the current scene from column 1 of
				// its row.
				throw new Exception("Licht "+ parameter [0] +" in Szene "+ Data.aObj[Data.currentSceneIndex,1] +" !");

			}
			
		}
		else
		{
			
			throw new Exception("setLight() braucht 2 Parameter!");
			
		}
	}

	// Objektwerte au?erhalb der CloseUps & Inv-Gegenst?nde ?ndern..
	// string --> # nach jedem Block; , trennt Objekt-Index und Evtl. weitere Parameter: 
	// 1,1 = Interact - geht auch Kombiniert - 20,222,Interact,NoInteract#20,223(combi index),Interact,Everything
	// true - Everything
	// false - NoInteract
	// NoLook - NoLook
	// Nothing - Nothing
	// Walk,NoLook
	// Special,OnMouseCombi
	// Special,Normal
	// Special,NoDoubleClick
	
	// Flag werden von neuen Flags ?berschrieben..
	
	public void SetFlag(string para) {
		
		
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		string[] parameter = para.Split ("," [0]);
		
		// Four fields change a combination entry: the rows after object parameter[0] are searched
		// for one whose column 12 equals parameter[2]. parameter[1] is not read.
		if (parameter.Length == 4) {
			
			// es gibt eine Kombination mit diesem Wert
			
			bool found = false;
			int i = 1;
			int j = 0;
			
			// Example: base 40, rows 41 and 42 have type 20 or 21 and row 43 does not. Row 41 is
			// checked, then 42, and the search stops at 43. A match sets i to -1, and the
			// following i++ makes it 0, which ends the loop.
			while (i > 0) {
				
				j = int.Parse (parameter [0]) + i;
				
				// Only rows of type 20 or 21 directly after the base are part of its combination
				// list; the first other row ends it.
				if (int.Parse (Data.aObj [ j, 0 ]) != 20 && int.Parse (Data.aObj [ j, 0 ]) != 21) {
					i = -1;
				} else {
					
					if (Data.aObj [j, 12] == parameter [2]) {
						
						// "true" clears the combination's flag value to an empty string; any other
						// value is stored as given.
						if (parameter [3] == "true") {
							Data.aObj [j, 3] = "";
						} else {
							Data.aObj [j, 3] = parameter [3];
						}
						
						i = -1;
						found = true;
					}
					
				}

				i++;
			}
			
			// No matching combination throws, which stops the script.
			if (!found) {
				throw new Exception (" Kombinationsflag in " + parameter [0] + " sollte gesetzt werden.. keine Kombination mit " + parameter [2] + " angegeben!");
			}
			
		} else {
			
			// Three fields: object, flag group, value. Each group keeps its code in its own column
			// of Data.aObj, and a new value replaces the old one.
			if (parameter [1] == "Interact") {
				
				if (parameter [2] == "Everything") {
					
					// Interact codes in column 8: Everything 0, NoInteract 1, NoLook 2, Nothing 3.
					Data.aObj [int.Parse (parameter [0]), 8] = "0";
					
				} else if (parameter [2] == "NoInteract") {
					
					Data.aObj [int.Parse (parameter [0]), 8] = "1";
					
				} else if (parameter [2] == "NoLook") {
					
					Data.aObj [int.Parse (parameter [0]), 8] = "2";
					
				} else if (parameter [2] == "Nothing") {
					
					Data.aObj [int.Parse (parameter [0]), 8] = "3";
					
				} else {
					print ("Fehler in 'SetFlag' bei ObjektIndex :" + parameter [0]);
				}
				
				
				
			} else if (parameter [1] == "Walk") {
				
				// Walk codes in column 9: NoLook 0, WalkAlways 1, NoInteract 2, WalkNever 3.
				if (parameter [2] == "NoLook") {
					
					Data.aObj [int.Parse (parameter [0]), 9] = "0";
					
				} else if (parameter [2] == "WalkAlways") {
					
					Data.aObj [int.Parse (parameter [0]), 9] = "1";
					
				} else if (parameter [2] == "WalkNever") {
					
					Data.aObj [int.Parse (parameter [0]), 9] = "3";
					
				} else if (parameter [2] == "NoInteract") {
					
					Data.aObj [int.Parse (parameter [0]), 9] = "2";
					
				} else {
					print ("Fehler in 'SetFlag' bei ObjektIndex :" + parameter [0]);
				}
				
			} else if (parameter [1] == "Special") {
				
				// Special codes in column 10: Normal 0, OnMouseCombi 1, NoDoubleClick 3.
				if (parameter [2] == "OnMouseCombi") {
					
					Data.aObj [int.Parse (parameter [0]), 10] = "1";
					
				} else if (parameter [2] == "Normal") {
					
					Data.aObj [int.Parse (parameter [0]), 10] = "0";
					
				} else if (parameter [2] == "NoDoubleClick") {
					
					Data.aObj [int.Parse (parameter [0]), 10] = "3";
					
				} else {
					print ("Fehler in 'SetFlag' bei ObjektIndex :" + parameter [0]);
				}
				
			} else {
				
				print ("Falsches Flag angesprochen mit \"" + parameter [0] + "\"");
				
			}
			
		}
		
	}

	// *** SWITCHBUTTON ***

	// Switchbutton aktiv schalten

	// Beispiel:
	// setSwitchButton(inventoryIndex)
	// setSwitchButton(none)
	// setSwitchButton(none,now)
	// setSwitchButton(none,next)
	// setSwitchButton(inventoryIndex,next)

	public void SetSwitchButton (string para) {

		help = para.Split (")" [0]);
		para = string.Join ("", help);

		help = para.Split (" " [0]);
		para = string.Join ("", help);

		help = para.Split ("," [0]);

		// "none" stores -1 as the active switch button; any other value must be an inventory
		// index.
		if (help [0] == "none") {

			Data.activeSwitchButton = -1;
		} else {

			Data.activeSwitchButton = int.Parse (help [0]);
		}

		// The inventory panel is refreshed at once for a single field or "now"; "next" only stores
		// the index for the next refresh.
		if (help.Length == 1 || help [1] == "now") {

			PanelInventory.SetSwitchButton ();
		}

	}

	// blockPlayerInput(true/false)
	
	public void BlockPlayerInput(string para){

		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		// Any value other than "true" releases input.
		if(para == "true"){
			MGS.BlockPlayerInput(true);
		}else{
			MGS.BlockPlayerInput(false);

		}		
	}



	// Setzt ein Object auf die Position des anderen
	
	public void SetPosition(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		GameObject go;
		
		string[] args = para.Split (","[0]);
		
		// The player's current action is stopped first, so it does not keep walking away from the
		// new position.
		if (args [0] == "player") {
			go = MGS.Player;
			go.GetComponent<PlayerMovement>().StopAction ();
		} else {
			go = GameObject.Find (args [0]);
		}

		// Four fields set x, y and z; three fields set x and z and keep the current local y. The
		// values are local coordinates.
		if (args.Length > 3) {
			go.transform.localPosition = new Vector3 (float.Parse (args [1]), float.Parse (args [2]), float.Parse (args [3]));
		} else {
			go.transform.localPosition = new Vector3 (float.Parse (args [1]), go.transform.localPosition.y, float.Parse (args [2]));
		}

		// Storing the new position as lastPosition means a later set(...,true/show/hide) restores
		// the character here.
		if (go.GetComponent<SetCharacterAnimations> ()) {
			go.GetComponent<SetCharacterAnimations> ().lastPosition = go.transform.position;			
		}
	}




	// Setzt ein Object auf die Position des anderen + rotiert das Object
	
	public void SetToWaypoint(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		GameObject go;
		
		string[] args = para.Split (","[0]);
		
		if (args [0] == "player") {
			go = MGS.Player;
			go.GetComponent<PlayerMovement>().StopAction ();
		} else {
			go = GameObject.Find (args [0]);
		}

		// The waypoint is looked up by name and must be active.
		GameObject waypoint = GameObject.Find (args [1]);


		// Takes the waypoint's world x and z but keeps the object's height.
		go.transform.position = new Vector3 (waypoint.transform.position.x, go.transform.position.y, waypoint.transform.position.z);

		// A third field "rotate" also copies the waypoint's full world rotation.
		if (args.Length > 2 && args[2] == "rotate") {

			go.transform.rotation = waypoint.transform.rotation;
		}
	}




	// Stoppt den Player in der jeweiligen Position
	
	public void Stop() {
		
		// Stops the player where it stands.
		MGS.Player.GetComponent<PlayerMovement>().StopAction ();

		
	}
	
	// Setzt ein Object auf die Position des anderen
	
	public void SetPositionToObject(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		GameObject go;
		
		string[] args = para.Split ("," [0]);
		
		
		if (args [0] == "player") {
			go = MGS.Player;
		} else {
			go = GameObject.Find (args [0]);
		}
		
		go.transform.localPosition = go.transform.position;	
	
	
	
	
	}
	

	



	
	// Setzt ein Object auf eine bestimmte Rotation
	
	public void SetRotation(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		GameObject go;
		
		string[] args = para.Split (","[0]);
		
		if(args[0] == "player")
		{
			go = MGS.Player;
		}else
		{
			go = GameObject.Find(args[0]);		
		}
		

		// With a fifth field "next" the angles are only stored in nextRotation on
		// SetCharacterAnimations for it to apply later; the transform is not touched.
		if (args.Length > 4 && args [4] == "next") {
			
			go.GetComponent<SetCharacterAnimations> ().nextRotation = new Vector3 (float.Parse (args [1]), float.Parse (args [2]), float.Parse (args [3]));
			
		} else {
				
			// The local rotation is reset before the Euler angles are applied, so the result
			// depends only on the three given angles.
			go.transform.localRotation = Quaternion.identity;
			go.transform.localEulerAngles = new Vector3 (float.Parse (args [1]), float.Parse (args [2]), float.Parse (args [3]));
				
		}
		
	}


    // getSubtitles(TextIndex)

    public void GetSubtitles (string para)
	{

		help = para.Split (")" [0]);
		para = string.Join ("", help);

		help = para.Split (" " [0]);
		para = string.Join ("", help);

		print ("Parameter: " + para);

		// Column 13 of the given object holds '#'-separated text indices, one per subtitle line.
		string s = Data.aObj [int.Parse (para), 13];

		print ("Subtitles: " + s);
		string[] texts = s.Split ("#" [0]);
		for (int i = 0; i < texts.Length; i++) {


					
			print ("Index: " + i + "  TextIndex: " + texts [i]);
			// Each index is replaced by its text from Data.aText.
			texts [i] = (Data.aText [int.Parse (texts [i])]);
						
			print (texts [i]);

						
		}
		// One row per subtitle line: start and end time.
		Data.subtitlesTimes = new string[texts.Length,2];
		// Timed subtitles are built only when the first text has '|' fields; otherwise nothing
		// more is set.
		if (texts [0].ToString ().Split ("|" [0]).Length > 1) {
			for (int i = 0; i < texts.Length; i++) {

				print ("Sub: " + i);
				
				// Field 0 is the line and field 1 the speaker name; both are appended with '$'
				// separators, so "Hello|Guard|…|0-2" adds "Hello$" and "Guard$".
				Data.subtitlesTexts += texts [i].ToString ().Split ("|" [0]) [0] + "$";
				
				Data.subtitlesNames += texts [i].ToString ().Split ("|" [0]) [1] + "$";

				// bekommt die Zeitabstände
				string[] times = texts[i].ToString().Split ("|"[0])[3].Split("-"[0]);
				
				print ("TH2: " + (times[0]));

				// Field 3 holds "start-end", split on '-': "0-2" gives "0" and "2".
				Data.subtitlesTimes[i,0] = times[0];
				Data.subtitlesTimes[i,1] = times[1];
							

				print ("DST:" + Data.subtitlesTimes[0,1]);
				
			}
			
			// The trailing '$' is removed from both lists after the loop.
			Data.subtitlesNames = Data.subtitlesNames.Substring (0, Data.subtitlesNames.Length - 1);
			Data.subtitlesTexts = Data.subtitlesTexts.Substring (0, Data.subtitlesTexts.Length - 1);
			
			// Marks subtitles as ready for the video to show.
			Data.videoSubtitlesShowing = true;
		}
		
	}





    // playVideoIntern(VideoName,Volume[optional])
    public void PlayVideoIntern(string para) {
		// Same behaviour as playVideo.
		PlayVideo (para);
	}

    // playVideo(VideoName,Volume[optional])

    public void PlayVideo(string para) {

		help = para.Split (")" [0]);
		para = string.Join ("", help);

		help = para.Split (" " [0]);
		para = string.Join ("", help);

		string[] attributes = para.Split ("," [0]);





		// The "object" form controls a movie texture on a scene object and does not pause the
		// interpreter.
		if (attributes[0] == "object") 
		{



			GameObject go = GameObject.Find (attributes[1]);

			// A third field "stop" stops the movie; anything else plays it; objects without the
			// component are ignored.
			if (attributes.Length > 2 && attributes [2] == "stop") 
			{
				if(go.GetComponent<MobileMovieTexture>())
				{
					go.GetComponent<MobileMovieTexture>().Stop ();
				}
			}else
			{
				if(go.GetComponent<MobileMovieTexture>())
				{
					go.GetComponent<MobileMovieTexture>().Play(false);
				}
			}
		
		} else {




				// Full-screen form: the video manager plays the named video, the timeout is turned
				// off and a pause menu found by name is hidden.
				Data.videoManager.PlayVideo (attributes [0], false);

				MGS.DeactivateTimeout();

				if (GameObject.Find ("PauseMenu")) {

					MGS.videoPauseMenu = GameObject.Find ("PauseMenu");
					MGS.videoPauseMenu.SetActive (false);

				}
				
		

			// Playback starts unpaused, so Update's video countdown runs at once.
			MGS.videoIsPaused = false;
				
			// zum dunklen Schirm flachen wenn verf?gbar (BlackView)
			MGS.playMode = false;
			print ("PlayMode = false");
			
			MGS.videoPlaying = true;

			float factor = 1f;

			// With no other field the interpreter waits a fixed 10 s before VideoTimerAction.
			if (attributes.Length == 1) {
				
				videoTimer = 10f;
				
			} else {
				if (attributes.Length > 2) {

					// A third field "true" loads the audio from the localized speech folder; any
					// other third field is a volume factor for a clip from VideoAudio.
					if (attributes [2] == "true") {


						if (LocalizationManager.locaManager.IsNotNone ("speech")) {
					
							aClip = Resources.Load ("Localization/" + LocalizationManager.locaManager.GetContentPath ("speech") + "/videoAudio/" + attributes [1]) as AudioClip;
					
						} else {
					
							// Without a speech language the English folder is used.
							aClip = Resources.Load ("Localization/"+ "en" +"/videoAudio/" + attributes [1]) as AudioClip;
					
						}

					} else {


						// A volume factor of 0.5 is stored here and applied below.
						factor = float.Parse(attributes [2]);
						print ("Volume vorgeschrieben: " + factor);
						aClip = Resources.Load ("VideoAudio/" + attributes [1]) as AudioClip;
					}
				} else {
					aClip = Resources.Load ("VideoAudio/" + attributes [1]) as AudioClip;
				}

				if (aClip != null) {
					videoSound.clip = aClip;
					// Example: factor 0.5 at soundStrength 12 gives 0.5 × 0.8 = 0.4.
					videoSound.volume = factor * (Data.soundStrength / 15f);
					videoVolume = factor;

					// The wait is set to the clip length minus 0.055 s, so the interpreter resumes
					// just before the audio ends.
					videoSound.Play ();
					// f?r einige Schw?chlinge, die floats nicht vertragen...
					videoTimer = aClip.length - 0.055f;
				} else {
				
					float number;
					// Without a clip, the second field may instead give the wait time in seconds;
					// if it is not a number, videoTimer keeps its previous value.
					if(float.TryParse(attributes [1], out number))
					{
						videoTimer = number;	
					}else
					{
						print ("Keine Zeit gegeben");
					}
				}
			}
			Data.MGS.pauseButton.SetActive (false);
			// The interpreter stays paused until VideoTimerAction resumes it when videoTimer runs
			// out.
			Data.interpreterWork = false;

		
		}
	}


	// playTextureVideo(ObjektName)
	public void PlayTextureVideo(string para){
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
	}

	// stopTextureVideo(ObjektName)
	public void StopTextureVideo(string para){
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
	}

    // Timer beim Video abgelaufen
    public void VideoTimerAction()
    {
        // Resumes the script and has MGS stop the video.
        Data.interpreterWork = true;
        MGS.StopVideo();
    }

    // DIALOGE - DIALOGE - DIALOGE - DIALOGE - DIALOGE - DIALOGE - DIALOGE - DIALOGE - DIALOGE - DIALOGE - DIALOGE - DIALOGE - DIALOGE - DIALOGE - DIALOGE - DIALOGE //

    // endDialog() - End-Button wurde gedr?ckt
    public void EndDialog()
    {
        // Inventar soll sich wieder ?ffnen d?rfen
        orderThatBlocksInv = false;

        // Clearing the flag lets the end of the queue release input again.
        MGS.EndDialog();
    }

    // startDialog(DialogIndex)
    public void StartDialog(string para)
    {

		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);

		// "quick" is passed to MGS.StartDialog as index -1.
		if (para == "quick") {
			para = "-1";	
		}

		// Keeps input blocked when the queue empties while the dialog is open.
		orderThatBlocksInv = true;

		// The inventory and the main interface are hidden while the dialog runs.
		PanelInventory.hideInventory ();
		
		MGS.StartDialog (int.Parse (para));
  


		CData.interfaceManager.Hide (InterfaceManager_Base.HideStage.Main, true);
	}

    // nur wenn schornder geschlossen wurde
	public void PlayDialog(string para)
    {

        // Keeps input blocked at the end of the queue; the argument is not read.
        orderThatBlocksInv = true;

        // Alte Optionen l?schen wenn n?tig und Dialog wieder abspielen
        MGS.ResetDialog();
	}

    // Pr?ft wieviele Optionen verf?gbar sind und speichert die Anzahl in das Obj referenziert von 2. Arg
    public void CheckDialogOptions(string para)
    {

		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		string[] strings = para.Split (","[0]);
		
		int anzahl = 0;
		
		// Counts the active options that follow the start index. Example: rows 100 and 102 are
		// options with column 3 "true", row 101 is an option with "false", row 103 is an end
		// option, so the count is 2. Setting i to -2 lets the loop's i++ make it -1, which ends
		// the loop.
		for (int i = int.Parse (strings [0]); i > -1; i++) {

            if (int.Parse (Data.aObj [ i, 0 ]) == (int)CData.OrderIndex.dialogEndOption) {
				
				// sackgassenbutton!
				if (Data.aObj [i, 3] == "true") {
					break;	
				} else {
					i = -2;	
				}
			
			
			} else if (int.Parse (Data.aObj [ i, 0 ]) == (int)CData.OrderIndex.dialogOption)
            {
				
				// ist au flag aktiv?? ist kein flag..?
				
				if (Data.aObj [i, 3] == "true") {
					anzahl++;
				}
			} else {
				
				i = -2;	
				
			}
		}
		
		// The count is written as text into column 3 of the second object, where conditions can
		// test it.
		Data.aObj [int.Parse(strings [1]), 3] = anzahl.ToString();

    }


    // Spechelsystem Infobutton - GameHelp =)

  
    // setGameHelp(GHButtonIndex)
    public void SetGameHelp(string para)
    {


		help = para.Split (")" [0]);
		para = string.Join ("", help);

    }

    // clearGameHelp()
    public void ClearGameHelp()
    {
        // Clears the diary's game-help state.
        Diary.NoHelp();
    }
    
    // initHelpPages(DiaryIndex,ButtonIndex)
    public void InitHelpPages(string para)
    {
		help = para.Split (")" [0]);
		para = string.Join ("", help);

		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		string[] strings = para.Split(","[0]);

		// Two fields: diary index and button index.
		Diary.InitHelpPages(int.Parse(strings[0]), int.Parse(strings[1]));

    }


    // *************************** DIARY ********************************


    // addDiary(DiaryIndex,ButtonIndex/false/,false) - Button und Eintrag separat anschaltbar - , (true)
    public void AddDiary(string para)
    {

		help = para.Split (")" [0]);
		para = string.Join ("", help);

		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		string[] strings = para.Split(","[0]);

		// Forms: "d" or "d,false" adds entry d without a button and plays the entry sound;
		// "d,b,false" adds entry d with button b silently; "d,b,other" adds it with button b and
		// the sound.
		if (strings.Length > 1) {
			
			
			if (strings [1] == "false") {
				
				// The true argument goes with the entry sound and the diary notice in the
				// inventory panel.
				Diary.Add (int.Parse (strings [0]), 0 , true);
				PlaySound ("Sounds/effects/tagebucheintrag");
				PanelInventory.showDiaryEntry();


			} else {
			
			
				if (strings.Length > 2) {
					
					if (strings [2] == "false") {
						
						// The two-argument Add is used for the silent form.
						Diary.Add (int.Parse (strings [0]), int.Parse (strings [1]));
				
		
			
					} else {
					
						Diary.Add (int.Parse (strings [0]), int.Parse (strings [1]), true);
						PlaySound ("Sounds/effects/tagebucheintrag");
						PanelInventory.showDiaryEntry();


					}
				
				}
			
			
			}
			
		} else {

			// The single-field form behaves like "d,false".
			Diary.Add (int.Parse (strings [0]), 0 , true);
			PlaySound ("Sounds/effects/tagebucheintrag");
			PanelInventory.showDiaryEntry();


		}

    }

    // insertInDiary(PageIndex,DiaryIndex/true/,ButtonIndex/false,false)
    public void InsertInDiary(string para)
    {
        print ("Interpreter Insert");

		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		string[] strings = para.Split(","[0]);


		// Four fields: page, diary index, button index and a flag where only "false" passes false.
		if(strings[3] == "false"){
            Diary.Insert(int.Parse(strings[0]), int.Parse(strings[1]), int.Parse(strings[2]), false);

		} else {
			Diary.Insert (int.Parse (strings [0]), int.Parse (strings [1]), int.Parse (strings [2]), true);
		}
        
    }

    // setWalkthrough(IndexArray)
    public void SetWalkthrough(string para)
    {
        print("Interpreter Insert");

		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		string[] strings = para.Split(","[0]);
		int[] ints = new int[strings.Length];
		
		for(int i = 0; i < strings.Length; i++) {
			
			ints[i] = int.Parse(strings[i]);
			
			}


		// Every field must be an integer; they are handed to the diary as one array.
		Diary.SetWalkthrough(ints);
        
    }




    // openDiary(FirstIndex/false,TabIndex,AufSchornderButton ?True:false)
    public void OpenDiary(string para)
    {

		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
	
		// nur wenn schornder geoeffnet wurde:
		orderThatBlocksInv = true;
		
		// First field: the diary index to show. Optional second field: "true" for the first page,
		// "false" for the last page, or a page number.
		string[] strings = para.Split(","[0]);


		// Menu input is unblocked so the diary itself can be used while the game input stays
		// blocked.
		Data.blockMenuInput = false;

		Diary.Show (int.Parse(strings[0]));
		

        if(strings.Length == 0) {
            Diary.Jump();
        }
        else if(strings.Length > 1) {
            if(strings[1] == "true") {
                Diary.JumpToFirstPage();
            }
            else if(strings[1] == "false") {
                Diary.JumpToLastPage();
            }
            else {
                Diary.Jump(int.Parse(strings[1]));
            }
        }

		// Opening the diary also hides highlights, the tooltip and the options panel, blocks game
		// input and stops the player, so nothing in the scene reacts behind it.
		Data.highlightManager.HideHighlights ();

		Data.menu = true;

		MGS.TooltipTopAlwaysVisible = false;
		MGS.hideTooltip ();

		GameObject.Find ("PanelOptions").GetComponent<MenuOptionsPanel>().Hide();

        MGS.BlockPlayerInput(true);

        // zum dunklen Schirm flachen wenn verf?gbar (BlackView)
        MGS.playMode = false;
        print ("PlayMode = false");

        // muss sein, da Player nach MouseUp auf BG weiterl?uft...
        if (MGS.Player)
        {

            // The player is stopped before the generic cancel below as well.
            MGS.Player.GetComponent<PlayerMovement>().StopAction();

        }
		Data.MGS.interpreter.CancelCharacterAction ();
		PanelInventory.hideInventory ();

        // MenuMask
        CData.interfaceManager.Hide(InterfaceManager_Base.HideStage.Main, true);
    }

	// clearDiary()
	// cleanDiary(int) - clean diarybook

	public void ClearDiary(string para)
	{
		
		// Forms: clearDiary() empties the whole diary, clearDiary(n) cleans diary n, and
		// clearDiary(pointer,n) cleans pointer n.
		help = para.Split (")" [0]);
		para = string.Join ("", help);

		print ("Interpreter: CleanDiary - " + para);
		string[] s = para.Trim ().Split ("," [0]);
		if (para.Trim () != "") {
			// The whole trimmed text is parsed for the numeric form; int.Parse accepts surrounding
			// spaces.
			if(s [0] == "pointer"){
				Diary.CleanPointer (int.Parse(s[1]));
				print ("Interpreter: PointerClean");
			}else{
				Diary.CleanDiary (int.Parse (para));
				print ("Interpreter: SelectiveClean");
			}
		} else {
			print ("Interpreter: FullClean");
			Diary.CleanDiary ();
		}
	}



	// Character kommt zu einem Ziel und wendet sich einem anderen zu
	
	public void GoTo(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		GameObject go;
		
		string[] attributes = para.Split ("," [0]);

		print ("GoTo");
		
		// Fields: mover ("player" or a scene name), target, object to face or "false", and an
		// optional fourth "false" to wait.
		if (attributes [0] == "player") {
			go = MGS.Player;
		} else {
			go = GameObject.Find (attributes [0]);	
		}		
		
		if (go != null) {

			// "stop" cancels the player's action through CancelCharacterAction, whichever mover
			// was named.
			if (attributes [1] == "stop") {
				print ("STOP CHARACTER");
				CancelCharacterAction();
			} else if (attributes [2] != "false" && attributes [1] != attributes [2]) {
				// The mover walks to the target and turns toward the third object.
				go.GetComponent<PlayerMovement> ().GoAndTurn (GameObject.Find (attributes [1]), GameObject.Find (attributes [2]),false);
			} else {
				// When the third field is "false" or the same as the target, the mover only walks
				// to the target's position.
				go.GetComponent<PlayerMovement> ().ActionBG (GameObject.Find (attributes [1]).transform.position, false);
			}

		}

		// A fourth field "false" pauses the script and flags the mover's PlayerMovement with
		// startInterpreterWork, leaving the resume to that component.
		if (attributes.Length > 3 && attributes [3] == "false") {
			
			MGS.BlockPlayerInput (true);
			
			Data.interpreterWork = false;

			go.GetComponent<PlayerMovement>().startInterpreterWork = true;
			
		}
		
		
	}

    // lookTo(targetCharacterIndex,lookatCharacterIndex) - does not work if sceneObject is not visible
    public void LookTo(string para)
    {

		print ("LOOKTO");

		help = para.Split (")" [0]);
		para = string.Join ("", help);

		help = para.Split (" " [0]);
		para = string.Join ("", help);

				
		GameObject Obj1, Obj2;

		string[] attributes = para.Split ("," [0]);
		
		if (attributes [0] == "player") {

			print ("Player");
			Obj1 = MGS.Player;
		} else {
			Obj1 = GameObject.Find (attributes [0]);	
		}		

		Obj2 = GameObject.Find (attributes [1]);
		
		// Both objects must exist; otherwise nothing happens.
		if (Obj1 != null && Obj2 != null) {

			print ("Action");
			Obj1.GetComponent<PlayerMovement> ().LookObj (Obj1,Obj2,false);
		}

	}

	public void InvVisible(string para)
	{
		help = para.Split (")" [0]);
		para = string.Join ("", help);

		help = para.Split (" " [0]);
		para = string.Join ("", help);

		// Only "true" shows the inventory; any other value hides it.
		if (para == "true") {

			MGS.showInventory ();
		} else {
			MGS.hideInventory ();
		}

	}

	public void ScrollInv(string para)
	{
		help = para.Split (")" [0]);
		para = string.Join ("", help);

		help = para.Split (" " [0]);
		para = string.Join ("", help);

		// Example: scrollInv(-1) lowers scrollIndex by one, and SetInv redraws the panel.
		PanelInventory.scrollIndex += int.Parse (para);
		PanelInventory.SetInv ();
	}


	// Idle Animation



	public void PlayAniToIdle (string para) {

		// Sets a new idle animation and then plays a clip through PlayAni.
		if (!doubleClickAnimationBlock) {

			help = para.Split (")" [0]);
			para = string.Join ("", help);

			help = para.Split (" " [0]);
			para = string.Join ("", help);


			GameObject go;

			string[] args = para.Split (","[0]);

			if (args [0] == "player") {
				go = MGS.Player;
			} else {
				go = GameObject.Find (args [0]);
			}

			Debug.LogWarning (go.name);

			go.gameObject.GetComponent<SetCharacterAnimations>().SetIdle (args [2]);
			// Example: playAniToIdle(guard,wave,stand,false) sets idle "stand" and calls
			// PlayAni("guard,wave,false"). If clip and idle are the same, the clip simply loops.
			if (args [1].Trim() == args [2].Trim()) {
				PlayAni (args [0] + "," + args [1] + ",loop");
			} else if (args.Length > 4) {
				PlayAni (args [0] + "," + args [1] + "," + args [3] + "," + args[4]);
			} else if (args.Length > 3) {
				PlayAni (args [0] + "," + args [1] + "," + args [3]);
			} else {
				PlayAni (args [0] + "," + args [1]);
			}

		}
	}

	// PlayAni(CharacterIndex,IndexEinesAnimationSets - zu verwenden ist die .name des Clips,true/false,loop/false/false-stop/(rate/stop/goOn - nur ani wird abgespielt) )
    public void PlayAniHard (string para) {

		if (!doubleClickAnimationBlock) {

			help = para.Split (")" [0]);
			para = string.Join ("", help);

			help = para.Split (" " [0]);
			para = string.Join ("", help);


			GameObject go;

			string[] args = para.Split (","[0]);

			if (args [0] == "player") {
				go = MGS.Player;
			} else {
				go = GameObject.Find (args [0]);
			}
			// The legacy Animation is stopped, so PlayAni's next clip starts without a cross-fade.
			go.gameObject.GetComponent<Animation> ().Stop ();

			PlayAni (para);
		}




	}


    // PlayAni(ObjektName,AnimationClipName,true/false,loop/false/false-stop/(rate/stop/goOn - nur ani wird abgespielt) )
    public void PlayAni (string para) {

		// Plays a character clip. Fields: object, clip, then an optional mode and rate. The number
		// of fields selects which timers start and whether the script pauses until the clip is
		// nearly done.
		if (!doubleClickAnimationBlock) {

			help = para.Split (")" [0]);
			para = string.Join ("", help);

			help = para.Split (" " [0]);
			para = string.Join ("", help);


			GameObject go;

			string[] args = para.Split (","[0]);

			if (args [0] == "player") {
				go = MGS.Player;
			} else {
				go = GameObject.Find (args [0]);
			}

			// Objects with an Animator are driven by SpriteAnimation instead: a second field
			// "true" plays it and any other value stops it. The method then returns without
			// timers.
			if (go != null && go.GetComponent<Animator> ()) {
				
				// Animation an oder ausschalten
				if (args [1] == "true") {

					if (args.Length > 2 && args [2] == "false") {
					
						// blockt Interpreter NICHT !!
						Data.SetInterpreterWork (false);
						
						// With third field "false" the sprite plays and
						// Data.SetInterpreterWork(false) is called.
						go.GetComponent<SpriteAnimation> ().Play (true);
					
					} else {
					

						go.GetComponent<SpriteAnimation> ().Play (false);
					}
				
				} else {
				
					go.GetComponent<SpriteAnimation> ().Stop ();
				
				}			

				return;
			
			} else if (go != null) {
			
				// Legacy Animation path; the object needs Animation and SetCharacterAnimations.
				SetCharacterAnimations oRegistry = go.gameObject.GetComponent<SetCharacterAnimations> ();
			
				// Remembered so the timer actions can send this character to idle later.
				lastAnimatedObj = args [0];
			
			
			
				// ist Animation einmalig in Szene vorhanden?
			
				AnimationClip aniClip = go.gameObject.GetComponent<Animation> ().GetClip (args [1]);
			
				// A clip not on the component is loaded from Resources as
				// "CharacterAnimations/<dir>/<dir>@<clip>" and added. Example: dir "guard" and
				// clip "wave" give "CharacterAnimations/guard/guard@wave".
				if (aniClip == null) {
				
					// wenn nicht, dann lade Datei aus Unity-Animationsdatei: 
					aniClip = (Resources.Load ("CharacterAnimations/" + oRegistry.aniDirectory + "/" + oRegistry.aniDirectory +"@"+ args [1]) as GameObject).GetComponent<Animation> ().GetClip (args [1]);
				
					// f?ge Clip der Klasse Animation hinzu
					go.GetComponent<Animation> ().AddClip (aniClip, args [1]);
				
				
				}
			
			
			
			
			
				// Cross-Fade
				if (go.gameObject.GetComponent<Animation> ().isPlaying) {

					// A playing character blends into the new clip over 0.2 s; an idle one starts
					// it directly.
					go.gameObject.GetComponent<Animation> ().CrossFade (args [1], 0.2f);

					oRegistry.SetPlayingAnimation (args [1]);
				} else {
					go.gameObject.GetComponent<Animation> ().Play (args [1]);
					oRegistry.SetPlayingAnimation (args [1]);
				}
			
			}
			
			
			// Four fields: the third sets the mode and the fourth a rate of the clip length.
			// Example: a 2 s clip with mode "false" and rate 0.5 pauses the script for 1 s while
			// the clip continues.
			if (args.Length == 4) {

				if (args [2] == "false") {
			
					// "false" and "false-stop" pause the script and block input; "stop" only sets
					// wrap mode and the stopped flag.
					go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Once;				
					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = false;
					MGS.BlockPlayerInput (true);
					Data.interpreterWork = false;
			
				} else if (args [2] == "false-stop") {
					MGS.BlockPlayerInput (true);
					Data.interpreterWork = false;
			
					go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Once;
					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = true;
			
				} else if (args [2] == "stop") {
			
					go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Once;
					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = true;
			
				}
			
				// dannach folgt eine Rate
				timer1 = go.gameObject.GetComponent<Animation> () [args [1]].clip.length * float.Parse (args [3], System.Globalization.CultureInfo.InvariantCulture);
			
				return;
			
			}
		
		
		
			// Three fields: the third is a mode word or a rate.
			if (args.Length == 3) {
			
			
				if (args [2] == "false") {
				
					go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Once;				
					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = false;
					MGS.BlockPlayerInput (true);
					Data.interpreterWork = false;
					// Example: a 3 s clip in mode "false" plays once and the script resumes after
					// 2.8 s, 0.2 s before the clip ends.
					timer1 = go.gameObject.GetComponent<Animation> () [args [1]].clip.length - 0.2f;
				
				} else if (args [2] == "loop") {
				
					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = false;					
					// "loop" neither pauses the script nor starts a timer.
					go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Loop;
				
				} else if (args [2] == "stop") {
				
					go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Once;
					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = true;
				
				} else if (args [2] == "false-stop") {
					MGS.BlockPlayerInput (true);
					Data.interpreterWork = false;
				
					go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Once;
					timer1 = go.gameObject.GetComponent<Animation> () [args [1]].clip.length - 0.2f;
				
					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = true;
				
				} else if (args [2] != "goOn") {
					// A numeric rate resumes the script after clip length × rate and sends the
					// character to idle 0.2 s before the clip ends. Example: a 4 s clip at 0.5
					// resumes after 2 s; the idle follows at 3.8 s, because TimerAction1 skips its
					// idle while timer3 is still counting.
					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = false;
					Data.interpreterWork = false;
					MGS.BlockPlayerInput (true);
					timer1 = go.gameObject.GetComponent<Animation> () [args [1]].clip.length * float.Parse (args [2], System.Globalization.CultureInfo.InvariantCulture);
					timer3 = go.gameObject.GetComponent<Animation> () [args [1]].clip.length - 0.2f;
				
				}
			} else {
				// Two fields: the clip plays once and timer1 sends the character to idle 0.2 s
				// before its end, without pausing the script.
				go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Once;
				timer1 = go.gameObject.GetComponent<Animation> () [args [1]].clip.length - 0.2f;
			
			}
		}



	}


	// PlayAniInstant(ObjektName,AnimationClipName,true/false,loop/false/false-stop/(rate/stop/goOn - nur ani wird abgespielt) )
	// exakt gleich wie PlayAni - macht nur ein CrossFade mit 0,000001f anstatt 0.2f
	public void PlayAniInstant (string para) {

		// Works like PlayAni on the legacy Animation path, but the cross-fade lasts a near-zero
		// time, so the new clip shows at once. It has no Animator branch.
		if (!doubleClickAnimationBlock) {

			help = para.Split (")" [0]);
			para = string.Join ("", help);

			help = para.Split (" " [0]);
			para = string.Join ("", help);


			GameObject go;

			string[] args = para.Split (","[0]);

			if (args [0] == "player") {
				go = MGS.Player;
			} else {
				go = GameObject.Find (args [0]);
			}





			if (go != null) {


				SetCharacterAnimations oRegistry = go.gameObject.GetComponent<SetCharacterAnimations> ();




				lastAnimatedObj = args [0];



				// ist Animation einmalig in Szene vorhanden?

				AnimationClip aniClip = go.gameObject.GetComponent<Animation> ().GetClip (args [1]);

				if (aniClip == null) {

					print ("CharacterAnimations/" + oRegistry.aniDirectory + "/" + args [1]);
					aniClip = (Resources.Load ("CharacterAnimations/" + oRegistry.aniDirectory + "/" + oRegistry.aniDirectory +"@"+ args [1]) as GameObject).GetComponent<Animation> ().GetClip (args [1]);

					// f?ge Clip der Klasse Animation hinzu
					go.GetComponent<Animation> ().AddClip (aniClip, args [1]);


				}





				// Cross-Fade
				if (go.gameObject.GetComponent<Animation> ().isPlaying) {
					// A near-zero fade length switches clips immediately while keeping the
					// CrossFade call.
					go.gameObject.GetComponent<Animation> ().CrossFade (args [1], 0.000001f);
					oRegistry.SetPlayingAnimation (args [1]);
				} else {
					go.gameObject.GetComponent<Animation> ().Play (args [1]);
					oRegistry.SetPlayingAnimation (args [1]);
				}

			}




			if (args.Length == 4) {

				if (args [2] == "false") {

					go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Once;				
					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = false;
					MGS.BlockPlayerInput (true);
					Data.interpreterWork = false;

				} else if (args [2] == "false-stop") {
					MGS.BlockPlayerInput (true);
					Data.interpreterWork = false;

					go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Once;
					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = true;

				} else if (args [2] == "stop") {

					go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Once;
					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = true;

				}

				// dannach folgt eine Rate
				timer1 = go.gameObject.GetComponent<Animation> () [args [1]].clip.length * float.Parse (args [3]);

				return;

			}



			if (args.Length == 3) {


				if (args [2] == "false") {

					go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Once;				
					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = false;
					MGS.BlockPlayerInput (true);
					Data.interpreterWork = false;
					timer1 = go.gameObject.GetComponent<Animation> () [args [1]].clip.length - 0.2f;

				} else if (args [2] == "loop") {

					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = false;					
					go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Loop;

				} else if (args [2] == "stop") {

					go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Once;
					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = true;

				} else if (args [2] == "false-stop") {
					MGS.BlockPlayerInput (true);
					Data.interpreterWork = false;

					go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Once;
					timer1 = go.gameObject.GetComponent<Animation> () [args [1]].clip.length - 0.2f;

					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = true;

				} else if (args [2] != "goOn") {
					go.gameObject.GetComponent<SetCharacterAnimations> ().stopped = false;
					Data.interpreterWork = false;
					MGS.BlockPlayerInput (true);
					timer1 = go.gameObject.GetComponent<Animation> () [args [1]].clip.length * float.Parse (args [2], System.Globalization.CultureInfo.InvariantCulture);
					timer3 = go.gameObject.GetComponent<Animation> () [args [1]].clip.length - 0.2f;

				}
			} else {
				go.gameObject.GetComponent<Animation> () [args [1]].wrapMode = WrapMode.Once;
				timer1 = go.gameObject.GetComponent<Animation> () [args [1]].clip.length - 0.2f;

			}
		}



	}



	// setToPlayerPosition(SzenenObjekt)
	
	public void SetToPlayerPosition (string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);


		// Only the first field is used, as a scene object name.
		GameObject objToset = GameObject.Find (para.Split (","[0])[0]);

		Debug.LogError (objToset.name + "\n" + MGS.Player.transform.localPosition + "\n" + MGS.Player.transform.position);
		// Copies the player's local position and angles, so the result matches the player only if
		// both share a parent space.
		objToset.transform.localPosition = new Vector3 (MGS.Player.transform.localPosition.x, MGS.Player.transform.localPosition.y, MGS.Player.transform.localPosition.z);

		objToset.transform.localEulerAngles = new Vector3 (MGS.Player.transform.localEulerAngles.x, MGS.Player.transform.localEulerAngles.y, MGS.Player.transform.localEulerAngles.z);
	}



	

	/// <summary>
	/// Plays a clip without timers, input blocking or pausing, so the script carries straight on.
	/// </summary>
	public void PlaySideAni (string para) {

		help = para.Split (")" [0]);
		para = string.Join ("", help);

		help = para.Split (" " [0]);
		para = string.Join ("", help);

		GameObject go;

		string[] args = para.Split (","[0]);

		if (args [0] == "player") {
			go = MGS.Player;
		} else {
			go = GameObject.Find (args [0]);
		}

		if (go != null) {

			SetCharacterAnimations oRegistry = go.gameObject.GetComponent<SetCharacterAnimations> ();

			lastAnimatedObj = args [0];

			AnimationClip aniClip = go.gameObject.GetComponent<Animation> ().GetClip (args [1]);

			if (aniClip == null) {

				// wenn nicht, dann lade Datei aus Unity-Animationsdatei: 
				print ("CharacterAnimations/" + oRegistry.aniDirectory + "/" + args [1]);
				aniClip = (Resources.Load ("CharacterAnimations/" + oRegistry.aniDirectory + "/" + oRegistry.aniDirectory +"@"+ args [1]) as GameObject).GetComponent<Animation> ().GetClip (args [1]);

				// f?ge Clip der Klasse Animation hinzu
				go.GetComponent<Animation> ().AddClip (aniClip, args [1]);

			}

			// Played directly, replacing the current clip without a cross-fade.
			go.gameObject.GetComponent<Animation> ().Play (args [1]);
		}


	}


    /// <summary>
    /// Fades to black for a number of seconds with an optional caption, pausing the script and
    /// blocking input until BlendAction.
    /// </summary>
    public void Blend (string para)
    {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		string[] attributes = para.Split ("," [0]);
		
		blackFadePlane.GetComponent<SceneFadeScript> ().show();
		
		Data.interpreterWork = false;
		
		MGS.BlockPlayerInput(true);
		
		// InvariantCulture makes "1.5" mean one and a half seconds on every locale.
		blendTimer = float.Parse (attributes [0], System.Globalization.CultureInfo.InvariantCulture);
		
		if (attributes.Length > 1 && attributes [1] != "") {
			
			print ("Blend: " + attributes [1]);
			
			int value = 0;
			
			string s = attributes [1];
			
			// A numeric caption is an index into Data.aText; any other caption is shown as
			// written.
			if (int.TryParse (attributes [1].Trim (), out value)) {
				
				print (value);	
				
				s = Data.aText [value];
				
				print (s);
			}
			
			blendText.GetComponent<GUIText> ().text = s;
			
			
		}
		
		
	}



	// playTextureAni(ObjektName, #/true)

	public void PlayTextureAni(string para) {
		
		// Starts a texture-page animation. The second field sets direction and whether the script
		// waits for the end; the optional third field is a target fraction of the frames.
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		GameObject go;
		
		string[] args = para.Split (","[0]);


		
		// entweder false oder eine Textur-Index-Position
		
		go = GameObject.Find (args [0]);
		
		if (go != null) {				
			
			if(args.Length>1)
			{
				// "false", "backwards-false" and "forward-false" pause the script and set
				// startInterpreterOnEnd, leaving the resume to the animation component.
				if (args [1] == "false") {
					
					go.GetComponent<TexturePageAnimation>().startInterpreterOnEnd = true;
					Data.interpreterWork = false;

				} else if (args [1] == "backwards") {

					go.GetComponent<TexturePageAnimation>().backwards = true;
		
				} else if (args [1] == "forward") {

					go.GetComponent<TexturePageAnimation>().backwards = false;

				} else if (args [1] == "backwards-false") {

					go.GetComponent<TexturePageAnimation>().backwards = true;
		
					go.GetComponent<TexturePageAnimation>().startInterpreterOnEnd = true;
					Data.interpreterWork = false;

				} else if (args [1] == "forward-false") {
					
					go.GetComponent<TexturePageAnimation>().backwards = false;
	
					go.GetComponent<TexturePageAnimation>().startInterpreterOnEnd = true;				
					Data.interpreterWork = false;
				}
			}
				
			// The animation is marked to start even without a target frame.
			go.GetComponent<TexturePageAnimation>().startAnimation = true;
		
			int sign = 1;
		
			// The third field is optional and is read only after the length test.
			print ("parameter = " + para);
		
			// StartAni is called only when a target fraction is given.
			if (args.Length > 2) {
				
				float prog = float.Parse (args [2], System.Globalization.CultureInfo.InvariantCulture);
				
				float max = go.GetComponent<TexturePageAnimation> ().frameCount;
				float act = go.GetComponent<TexturePageAnimation> ().activeFrame;




				// Example: frameCount 40 and fraction 0.25 give end frame 10; with activeFrame 24
				// the sign is -1 and the animation runs backwards. An equal frame keeps sign 1.
				float end = Mathf.Round (max * prog);

				if (end > act) {
					sign = 1;
				}else if (end < act) {
					sign = -1;
				}
				go.GetComponent<TexturePageAnimation> ().endFrame = (int)end;
				
				go.GetComponent<TexturePageAnimation>().StartAni(sign);
				
			}
			
			
			
			
			
		}
		
		
	}




	// playTextureAni2(ObjektName,true/false)
	
	public void PlayTextureAni2(string para) {
		
		// Variant of playTextureAni: it sets neither direction nor startAnimation, and always
		// calls StartAni, with or without a target fraction.
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		GameObject go;
		
		string[] args = para.Split (","[0]);
		
		
		
		go = GameObject.Find (args [0]);
		
		if (go != null) {				

			if(args.Length>1)
			{
				if (args [1] == "false") {
					
					// blockt Interpreter NICHT !!
					
					go.GetComponent<TexturePageAnimation>().startInterpreterOnEnd = true;
					// Data.SetInterpreterWork(false) is used here instead of clearing
					// Data.interpreterWork.
					Data.SetInterpreterWork (false);
					
				}
			}
				
			int sign = 1;
		
			
			print ("parameter = " + para);
			
			if (args.Length > 2) {
				
				float prog = float.Parse (args [2], System.Globalization.CultureInfo.InvariantCulture);
				
				float max = go.GetComponent<TexturePageAnimation> ().frameCount;
				float act = go.GetComponent<TexturePageAnimation> ().activeFrame;
				
				float end = Mathf.Round (max * prog);

				if (end > act) {
					sign = 1;
				}else if (end < act) {
					sign = -1;
				}

				go.GetComponent<TexturePageAnimation> ().endFrame = (int)end;
				
			}
			
			// Without a third field the sign stays 1 and endFrame is unchanged.
			go.GetComponent<TexturePageAnimation>().StartAni(sign);



		}
		
		
	}


	// setTexturePageFrame(ObjektName, #/last/first)
	
	public void SetTexturePageFrame(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		GameObject go;
		
		string[] args = para.Split (","[0]);
		
		
		
		// entweder false oder eine Textur-Index-Position
		
		go = GameObject.Find (args [0]);
		
		if (go != null) {				
			
			
			// "last" and "first" jump to the ends; anything else must be a frame number.
			if (args [1] == "last") {
				
				go.GetComponent<TexturePageAnimation> ().SetToLastFrame ();
				
			} else if (args [1] == "first") {
				
				go.GetComponent<TexturePageAnimation> ().SetToFirstFrame ();
				
			} else {
				
				go.GetComponent<TexturePageAnimation> ().SetFrame (int.Parse (args [1]));
			}
		}
		
		
	}

	// setTexturePageFrame2(ObjektName, #/last)
	
	public void SetTexturePageFrame2(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);

		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		GameObject go;
		
		string[] args = para.Split (","[0]);
		
		
		
		
		
		
		// entweder false oder eine Textur-Index-Position
		
		go = GameObject.Find (args [0]);
		
		if (go != null) {				
			
			
			// This variant knows only "last" and frame numbers.
			if (args [1] == "last") {
				
				go.GetComponent<TexturePageAnimation> ().SetToLastFrame ();
				
			} else {
				
				go.GetComponent<TexturePageAnimation> ().SetFrame (int.Parse (args [1]));
			}
		}
		
		
	}


	// playVideoTexture(ObjektName)
	
	public void PlayVideoTexture(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		GameObject go;
		
		string[] args = para.Split (","[0]);
		
		go = GameObject.Find (args [0]);
		
		if (go != null) {				
			
			// Objects not found are ignored silently.
			go.GetComponent<VideoTexture_Material>().Play ();
							
		}		
	}


			
		
	

	/// <summary>
	/// Eight fields: player index, scene index, position x y z and angles x y z. They store where
	/// that player will appear in its scene, without moving anything now.
	/// </summary>
	public void SetCharacterTransform(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		help = para.Split (","[0]);

		// Every value must parse; the floats use InvariantCulture, so dots are decimal points.
		MGS.PlayerScenes [int.Parse(help[0])] = int.Parse(help[1]);

		MGS.PlayerPositions [int.Parse(help[0])].localPosition = new Vector3 (float.Parse (help [2], System.Globalization.CultureInfo.InvariantCulture), float.Parse (help [3], System.Globalization.CultureInfo.InvariantCulture), float.Parse (help [4], System.Globalization.CultureInfo.InvariantCulture));

		MGS.PlayerPositions [int.Parse(help[0])].localEulerAngles = new Vector3 (float.Parse (help [5], System.Globalization.CultureInfo.InvariantCulture), float.Parse (help [6], System.Globalization.CultureInfo.InvariantCulture), float.Parse (help [7], System.Globalization.CultureInfo.InvariantCulture));
	}

	//        //        //        //        //        //        //        //        //        //        //        //        //        //        //        //        //        //
	// playSoundDelayed(SoundFileName,SekundenDelayed)


public void PlaySoundDelayed (string para)
	{

		// The path is a Resources path, and the second field is the delay in seconds.
		help = para.Split (")" [0]);
		para = string.Join ("", help);

		string[] attributesPlaySoundDelayed = para.Split ("," [0]);

		delayedSound = Resources.Load (attributesPlaySoundDelayed [0]) as AudioClip;

		if (delayedSound != null) {
			// Update plays the clip when soundTimer runs out; a missing clip only prints a message
			// and leaves any earlier timer running.
			soundTimer = float.Parse (attributesPlaySoundDelayed [1], System.Globalization.CultureInfo.InvariantCulture);
		} else {
			print ("No Sound " + attributesPlaySoundDelayed [0] + " found");
		}



	}


	/// <summary>
	/// One-shot sound scaled by the sound setting and an extra factor: soundStrength 9 and volume
	/// 0.5 give 0.6 × 0.5 = 0.3.
	/// </summary>
	public void PlaySound (AudioClip clip, float volume)
	{
		GameObject go = new GameObject ("Audio: " + clip.name);
		go.transform.parent = soundObject.transform;
		
		AudioSource auso = go.AddComponent<AudioSource>();
		
		// Volume is fixed when the sound starts; a later setting change does not reach sounds
		// already playing.
		auso.volume = (Data.soundStrength / 15f)* volume;
		//Select the AudioClip
		auso.clip = clip;
		
		//Position of the player	
		go.transform.position = soundObject.transform.position;
		
		//Play the sound
		auso.Play ();
		
		
		// The temporary GameObject is destroyed when the clip ends, so overlapping sounds each get
		// their own source.
		UnityEngine.Object.Destroy (go, clip.length);
	}
	

	/// <summary>
	/// Same as the overload above with a volume factor of 1.
	/// </summary>
	public void PlaySound (AudioClip clip)
	{
		GameObject go = new GameObject ("Audio: " + clip.name);
		go.transform.parent = soundObject.transform;
		
		AudioSource auso = go.AddComponent<AudioSource>();
		
		auso.volume =  Data.soundStrength / 15f;
		//Select the AudioClip
		auso.clip = clip;
		
		//Position of the player	
		go.transform.position = soundObject.transform.position;
		
		//Play the sound
		auso.Play ();
		
		
		UnityEngine.Object.Destroy (go, clip.length);
	}

	// playSound(SoundFile,false)
	
	public void PlaySound (string para)
	{



		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		string[] attributesPlaySound = para.Split ("," [0]);
		
		
		
		// The first field is a Resources path; a missing clip skips everything below, including
		// the wait.
		aClip = Resources.Load (attributesPlaySound [0]) as AudioClip;



		if (aClip != null) {		
			
			// A fresh child GameObject per sound lets several sounds overlap.
			GameObject go = new GameObject ("Audio: " + aClip.name){transform =	{parent = soundObject.transform}};
			
			AudioSource auso = go.AddComponent<AudioSource> ();
			
			auso.volume = (Data.soundStrength / 15f);
			//Select the AudioClip
			auso.clip = (aClip);
			
			//Position of the player	
			go.transform.position = soundObject.transform.position;
			
			//Play the sound
			auso.Play ();
			
			
			UnityEngine.Object.Destroy (go, aClip.length);

		
		// A second field "false" pauses the script for the clip's length through waitTimer.
		if (attributesPlaySound.Length > 1 && attributesPlaySound [1] == "false") {
			
			waitTimer = aClip.length;
			
			Data.interpreterWork = false;
		
		}
		
		}
		
		
	}

	
	// playMusic1(MusikDatei.wav/ogg,loop/false,Volume - optional)

	public void PlayMusic1 (string para)
	{		

		// Plays music on channel 1 from Resources/Sounds/atmos. Optional fields: "loop" or
		// "false", and a volume factor.
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		string[] attributesPlayMusic = para.Split ("," [0]);
		
		print ("Music1:Sounds/atmos/" + attributesPlayMusic [0]);
		
		// Both branches load from the same folder, so episodicalSplitted does not change this
		// command.
		if (Data.gameData.episodicalSplitted) {
			aClip = Resources.Load ("Sounds/atmos/" + attributesPlayMusic [0]) as AudioClip;

		} else {
			aClip = Resources.Load ("Sounds/atmos/" + attributesPlayMusic [0]) as AudioClip;
		}
		
		// wenn die aufzurufende Musik bereits l?uft, belasse es dabei, ansonsten ?ndere Musik
		// spart den langen ladezeiten-einbruch und die Foreverschleife ist gleich..
		
		if (music1.clip != aClip || !music1.isPlaying) {
			
			// Only a different clip, or a stopped channel, restarts playback; asking for the clip
			// already playing leaves it running and only updates loop and volume.
			music1.clip = aClip;
			music1.volume = Data.musicStrength / 15f;
			
			// ohne Schleife:
			
			if (attributesPlayMusic.Length == 1) {
				// With one field the music loops; a second field other than "loop" or "false"
				// keeps the current loop setting.
				music1.loop = true;
				
			} else {
				print ("Parameter 1: " + attributesPlayMusic [1]);
				if (attributesPlayMusic [1] == "loop") {
					
					music1.loop = true;
					
				} else if (attributesPlayMusic [1] == "false") {
					
					music1.loop = false;
				}
				
				
				if (attributesPlayMusic.Length > 2) {
					
					// Stored so loadSoundOptions can reapply it; without a third field the factor
					// becomes 1.
					musicVolume1 = float.Parse (attributesPlayMusic [2]);
					
					music1.volume = musicVolume1 * (Data.musicStrength / 15f);
					
				} else {
					
					musicVolume1 = 1f;
					
					music1.volume = musicVolume1 * (Data.musicStrength / 15f);
					
				}
				
			}
			
			// Play starts the new clip from the beginning.
			music1.Play ();
			
		} else {
			
			// Same clip already playing: no restart, but loop and volume are updated.
			if (attributesPlayMusic.Length == 1) {
				
				music1.loop = true;
				
			} else {
				print ("Parameter 1: " + attributesPlayMusic [1]);
				if (attributesPlayMusic [1] == "loop") {
					
					music1.loop = true;
					
				} else if (attributesPlayMusic [1] == "false") {
					
					music1.loop = false;
				}
			
			
				if (attributesPlayMusic.Length > 2) {
					
					musicVolume1 = float.Parse (attributesPlayMusic [2]);
					
					music1.volume = musicVolume1 * (Data.musicStrength / 15f);
					
					
				} else {
					
					musicVolume1 = 1f;
					
					music1.volume = musicVolume1 * (Data.musicStrength / 15f);
					
					
				}
			}
		}
		
		
	}

	
	// playMusic2(MusikDatei.wav/ogg,loop/false,Volume - optional)
	
	public IEnumerator PlayMusic2 (string para)
	{
		// Same options as playMusic1, but the clip comes from a file or an unprefixed Resources
		// path.
		help = para.Split (")" [0]);
		para = string.Join ("", help);



		string[] attributesPlayMusic = para.Split ("," [0]);



		// With episodicalSplitted set, "<path><name>.ogg" is streamed from disk.
		if (Data.gameData.episodicalSplitted) {
			print ("file://" + path + attributesPlayMusic [0] + ".ogg");
			// The coroutine yields until the file has loaded, so a later command can run before
			// the music starts.
			WWW www = new WWW ("file://" + path + attributesPlayMusic [0] + ".ogg");
			yield return www;
			aClip = www.GetAudioClip ();
			www = null;
		} else {
		// Otherwise the name is a full Resources path with no folder added.
		aClip = Resources.Load (attributesPlayMusic [0]) as AudioClip;
		}
		
		// Same restart rule as playMusic1.
		if (music2.clip != aClip || !music2.isPlaying) {

			music2.clip = aClip;
			music2.volume = Data.musicStrength / 15f;
			
			// ohne Schleife:
			
			if (attributesPlayMusic.Length == 1) {
				music2.loop = true;
			} else {
				print ("Parameter 1: " + attributesPlayMusic [1]);
				if (attributesPlayMusic [1] == "loop") {
					
					music2.loop = true;
					
				} else if (attributesPlayMusic [1] == "false") {
					
					music2.loop = false;
				}
				
				if (attributesPlayMusic.Length > 2) {
					
					musicVolume2 = float.Parse (attributesPlayMusic [2]);
					
					music2.volume = musicVolume2 * (Data.musicStrength / 15f);
					
					
				} else {
					
					musicVolume2 = 1f;
					
					music2.volume = musicVolume2 * (Data.musicStrength / 15f);
					
					
				}
			}
			
			music2.Play ();
			
		} else {
			
			
			if (attributesPlayMusic.Length == 1) {
				
				music2.loop = true;
				
			} else {
				print ("Parameter 1: " + attributesPlayMusic[1]);
				if (attributesPlayMusic[1] == "loop") {
					
					music2.loop = true;
					
				} else if (attributesPlayMusic[1] == "false") {
					
					music2.loop = false;
				}
				
				if (attributesPlayMusic.Length > 2) {
					
					musicVolume2 = float.Parse (attributesPlayMusic [2]);
					
					music2.volume = musicVolume2 * (Data.musicStrength / 15f);
					
					
				} else {
					
					musicVolume2 = 1f;

					music2.volume = musicVolume2 * (Data.musicStrength / 15f);
					
					
				}
			}
		}
	}


	
	// playAtmo1(sound,false)
	
	public void PlayAtmo1 (string para)
	{	
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		// Fields: clip name in Sounds/atmos, a second field that is not read, and an optional
		// third field with the volume factor.
		help = para.Split ("," [0]);
		
		UnityEngine.Debug.Log ("PlayAtmo1 = " + help [0]);
		
		aClip = Resources.Load ("Sounds/atmos/" + help [0]) as AudioClip;






		// Without a third field the factor becomes 1.
		if (help.Length > 2) {
			
			atmoVolume1 = float.Parse (help [2]); //MusicStrength
			
			
		} else {
			
			atmoVolume1 = 1f;
			
		}
		
		atmo1.clip = aClip;
		// The volume uses soundStrength and atmoFactor; the factor is stored for loadSoundOptions.
		atmo1.volume = atmoVolume1 * (Data.soundStrength / 15f) * atmoFactor;
		atmo1.Play ();
		
		// Atmos always loop, even when a second field is given.
		atmo1.loop = true;
		
	}

	// playAtmo2(Sound,false)
	
	public void PlayAtmo2 (string para)
	{
		// Same as playAtmo1 for channel 2.
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split ("," [0]);
		
		aClip = Resources.Load ("Sounds/atmos/" + help [0]) as AudioClip;

		if (help.Length > 2) {
			
			atmoVolume2 = float.Parse (help [2]); //MusicStrength
			
			
		} else {
			
			atmoVolume2 = 1f;
			
		}

		
		atmo2.volume = atmoVolume2 * (Data.soundStrength / 15f) * atmoFactor;
		
		atmo2.clip = aClip;
		atmo2.Play ();
		
		atmo2.loop = true;
		
	}

	// stopAtmo()
	
	public void StopAtmo (string para)
	{
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		
		// "1" or "2" stop one channel; anything else, including an empty argument, stops both.
		if (para.Trim () == "1") {
			
			atmo1.Stop ();
			
		} else if (para.Trim () == "2") {
			
			atmo2.Stop ();
			
		} else {
			
			atmo1.Stop ();
			atmo2.Stop ();
			
		}
	}

	// stopMusic()
	
	public void StopMusic ()
	{		
		// Stops both music channels.
		music1.Stop ();
		music2.Stop ();
		
	}

	// stopMusic(Channel)
	
	public void StopMusic (string para)
	{
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		
		// Only "1" stops channel 1; any other argument stops channel 2.
		if (para == "1") {
			
			music1.Stop ();
			
		} else {
			
			music2.Stop ();
		}
	}

	//        //        //        //        //        //        //        //        //        //        //        //        //        //        //        //        //        //


	// setProgress(progressIndex,false)
	
	public void SetProgress(string para) {

		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		string[] args = para.Split (","[0]);
		
		// The flag is set true unless the second field is "false".
		if (args.Length > 1 && args [1] == "false") {
			Data.GameProgressArray [int.Parse (args [0])] = false;
		} else {
			Data.GameProgressArray [int.Parse (args [0])] = true;
		}

		// Game properties are saved right away, so progress survives a quit.
		Data.SaveGameProperties ();
		
	}


		public void AutoSave() {
		
		// Shows the auto-save notice, sets the save state and pauses the script; AfterAutoSave
		// resumes it through a short text timer.
		MGS.autoSavePanel.SetActive(true);
		
		MGS.autoSaveState = 1;
		
		Data.interpreterWork = false;

		}


		public void DeleteAutoSave() {
		
		// Both stored keys are removed and written out at once, and the in-memory copy is cleared
		// too.
		PlayerPrefs.DeleteKey ("autoSave");
		PlayerPrefs.DeleteKey ("last");
		PlayerPrefs.Save ();
		Data.autoSave = "";
		}



	// rating(Datum,2(kapitel)/4(überhaupt))
	
	public void Rating() {
		
		print("Rating");
		
		// The rating request appears only when Data.askRating is set.
		if (Data.askRating) {
		
			MGS.RatingRequest ();
		
		}
	}

	public void RatingDirect() {
		
		print("Rating");
		
		MGS.RatingAnswer (0, false, true);
	}


	// showAppStore(url: String) == "URL" or anything else - can be extended..


	public void ShowAppStore(string para) {
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		// An empty argument does nothing.
		if (para != "") {

			CData.ShowAppStore (para);
		}

	}


    // random(Variable,LowestNumber,highestNumber)


    public void RandomFct(string para){
        help = para.Split(")"[0]);
        para = string.Join("",help);

        string[] args = para.Split(","[0]);

        // Random.Range with whole numbers excludes the maximum, so +1 makes it inclusive:
        // random(50,1,6) stores a value from 1 to 6 in column 3 of object 50.
        int random = UnityEngine.Random.Range(int.Parse(args[1]), int.Parse(args[2]) + 1);
        UnityEngine.Debug.Log(random);

        Data.aObj[int.Parse(args[0]),3] = random.ToString();

    }


	// *************************** OBJEKT VIEW ***************************
	
	
	
	// objView(right/left) Viewrotation
	public void ObjView(string para) {

		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		
		// The panel is found by name, and the child "steinkopf" is rotated.
		go = GameObject.Find("PanelObjView");
		
		// "right" adds 10 degrees around y; any other value subtracts 10.
		if (para == "right") {
			// Rotation Uhrzeigersinn
			go.transform.Find("steinkopf").transform.localEulerAngles = new Vector3(go.transform.Find("steinkopf").transform.localEulerAngles.x,go.transform.Find("steinkopf").transform.localEulerAngles.y + 10f, go.transform.Find("steinkopf").transform.localEulerAngles.z);
		
		}else{
			// Rotation Gegen Uhrzeigersinn
			go.transform.Find("steinkopf").transform.localEulerAngles = new Vector3(go.transform.Find("steinkopf").transform.localEulerAngles.x,go.transform.Find("steinkopf").transform.localEulerAngles.y - 10f, go.transform.Find("steinkopf").transform.localEulerAngles.z);
		
		}
		
		
	}
	
	public void ObjViewBack() {
    }
	
	// *************************** Innernhalb des LevelsSwitchen, keine Loads *************************** //
	
	
	// closeupBack()
	public void CloseupBack() {
		
		// Restores the camera index and camera mode saved by the last setCam.
		Data.aCams [Data.curCam].enabled = false;		
		Data.curCam = Data.curCamSave;
		Data.camMove = Data.camMoveSave;
		Data.aCams [Data.curCam].enabled = true;
		Data.MGS.ActiveCamera = Data.aCams [Data.curCam];


	}
	
	// setCam(CamNumber)
	public void SetCam(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		// Saves the current camera index and mode so closeupBack can return.
		Data.curCamSave = Data.curCam;
		Data.camMoveSave = Data.camMove;
		
		Data.aCams [Data.curCam].enabled = false;
		
		Data.curCam = int.Parse (para);
		Data.aCams [Data.curCam].enabled = true;
		
		// The new camera's x and y angles are taken; the stored z angle is kept.
		Data.camRot = new Vector3 (Data.aCams [Data.curCam].transform.localEulerAngles.x, Data.aCams [Data.curCam].transform.localEulerAngles.y, Data.camRot.z);

		Data.MGS.ActiveCamera = Data.aCams [Data.curCam];
		
		
	}

	// setScrollCam(speed,[number])
	
	public void SetScrollCam(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		string[] args = para.Split (","[0]);
		
		// Does nothing in scenes without scene infos or a default camera setting.
		if (MGS.sceneInfos == null || MGS.sceneInfos.defaultCamSetting == null)
			return;

		string type = args[0];
			
		// Only the "speed" type is known: "default" restores the main scroll speed, a number sets
		// a new one.
		switch(type){
			case "speed":
				if (args [1] == "default") {
					MGS.sceneInfos.defaultCamSetting.GetComponent<ScrollCamera> ().ResetToMainScrollSpeed ();
				} else {
					MGS.sceneInfos.defaultCamSetting.GetComponent<ScrollCamera> ().SetScrollSpeed (float.Parse(args[1]));
				}
				break;
				
		}			
	}


	// setCamMove(scenerot/closeup)
	
	public void SetCamMove(string para) {
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		// The previous mode is saved first; unknown values only print a message and change
		// nothing.
		if (para == "scenerot") {
			Data.camMoveSave = Data.camMove;
			Data.camMove = (int)CData.CamStates.SceneRot;	
		} else if (para == "closeup") {
			Data.camMoveSave = Data.camMove;
			Data.camMove = (int)CData.CamStates.Closeup;	
		} else {
			print ("SetCamMove = " + para + " nicht erkannt!");	
		}
	}

    // restart(sceneIndex)
    // sceneindex - ohne Leerzeichen

    public IEnumerator SetRestart (string para)
	{	
		
		// Removes the closing ')' from the scene argument.
		para = para.Substring (0,para.Length - 1);
		
        // Waits for the Loading component's data load before starting the scene load.
        yield return GameObject.Find("Loading").GetComponent<Loading>().StartCoroutine("LoadData");

		GameObject.Find("Loading").GetComponent<Loading>().StartCoroutine(GameObject.Find("Loading").GetComponent<Loading>().loadStart(para));
		
		// The inventory is cleared right after the load coroutine starts.
		PanelInventory.DeleteInv();
		
	}

    // if(cond)
    
	public void SetIf (string para)
	{	
		// Evaluates the condition without its closing ')'. The result selects the branch and marks
		// whether a branch of this chain has run.
		para = para.Substring (0,para.Length - 1);
		
		// bedingung auswerten
		
		if (auswert (para)) {

			// es waar
			orderActive = true;
			
			elseMerker = true;
			
		} else {
			
			// es war nicht wahr - also anweisung blockieren bis ein else komm - order auf 0 setzen
			orderActive = false;
			elseMerker = false;
			
			
		}
	}

	// elseif(cond)
	
	public void SetElseIf (string para)
	{	
		// A false elseif only deactivates commands; elseMerker stays false, so a later elseif or
		// else can still run.
		para = para.Substring (0,para.Length - 1);
		
		// bedingung auswerten
		
		if (auswert (para)) {
			
			// es waar
			orderActive = true;
			
			elseMerker = true;
			
		} else {
			
			// es war nicht wahr - also anweisung blockieren bis ein else komm - order auf 0 setzen
			orderActive = false;
			
			
		}
	}

	// else
	
	public void SetElse ()
	{
		// Toggles the active state; SetOrder calls this only while no branch of the chain has run.
		if(orderActive)
		{
			orderActive = false;
		}else
		{
			orderActive = true;		
		}
	}

	// endif
	
	public void SetEndif ()
	{
		// Commands run again, and the next chain starts with no branch taken.
		orderActive = true;
		
		elseMerker = false;
		
	}

	// quit()
	
	public void SetQuit ()
	{
		Application.Quit ();
		
	}


	

	// *********************** HILFEBEFEHLE ********************* //
	
	// text
	
	public void SetText (string para)
	{	
		SetPanelText (para);
		
	}

	// text2
	
	public void SetText2 (string para)
	{	
		// Only stores the text in Data.orderTemp; nothing is shown.
		Data.orderTemp = para;
		
		
	}


	/////// UNITY -- EDITOR
	
	// CreateObj(Prefab),TransformObj(Empty)
	
	public void CreateObj(string para) {
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		print (para);
		
		string[] temp = para.Split (","[0]);
		// Instantiates the named prefab from the scene's prefab folder in Resources; only the
		// first field is read.
		GameObject go = (GameObject)(Instantiate (Resources.Load(Data.MGS.sceneInfos.prefabPath + "/"  + temp[0])));
		
	}
	
	
	// deleteObj(NameObject)
	
	public void DeleteObj(string para) {
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		print (para);
		
		string[] temp = para.Split (","[0]);
		
		
		go = GameObject.Find (temp [0]);
		
		
		if (go != null) {
			
			// DestroyImmediate removes the object at once, so a later find in the same script no
			// longer sees it.
			DestroyImmediate (go);
			
		}
		
	}
	
	
	// ********************** SZENENOBJEKTVERHALTEN MANIPULIEREN ********************* //
	
	// Attribut setzen
	
	public void Set (string para)
	{
		
		// ObjektenTerKanal (Zeite),Wert,optional ob gerade gesetzt
		help = para.Split (")" [0]);
		// Two independent effects: the first field as an object name may change visibility, and
		// the first field as a number writes a value into Data.aObj. The optional third field
		// selects the column, default 3.
		para = string.Join ("", help);
		
		string[] attributesSetObj = para.Split ("," [0]);
		
		// GameObject.Find only returns active objects, which is why "false", "show" and "hide"
		// keep the object active and only switch renderer and collider. After "deactivate" the
		// object can no longer be found by name.
		go = GameObject.Find (attributesSetObj [0]);
		
		string s = attributesSetObj [1];
		
		if (go != null) {
			
			if (s == "guiShow") {
				go.GetComponent<GUITexture> ().enabled = true;
			} else if (s == "guiHide") {
				go.GetComponent<GUITexture> ().enabled = false;
			} else if (s == "deactivate") {
				go.SetActive (false);
			} else if (s == "true") {
				// "true" activates the object, moves a character back to its lastPosition, and
				// enables renderer and collider.
				go.SetActive (true);
				// gerade f?r die Hinde (oder bei Animation) wichtig, da diese lastPosition von sich selbst an den SCO weitergeben !
				if (go.gameObject.GetComponent<SetCharacterAnimations> ()) {
					go.gameObject.transform.position = go.gameObject.GetComponent<SetCharacterAnimations> ().lastPosition;
				}
				go.gameObject.GetComponent<Renderer> ().enabled = true;
				go.gameObject.GetComponent<Collider> ().enabled = true;
				
			} else if (s == "false") {
				
				// "false" keeps the object active but hides it and turns its collider off;
				// characters also get SetFalse.
				go.SetActive (true);
				if (go.gameObject.GetComponent<SetCharacterAnimations> ()) {
					go.gameObject.GetComponent<SetCharacterAnimations> ().SetFalse ();
				}
				go.gameObject.GetComponent<Renderer> ().enabled = false;
				go.gameObject.GetComponent<Collider> ().enabled = false;
				
			} else if (s == "show") {
				// "show" makes the object visible but not clickable; "hide" below does the
				// opposite.
				if (go.gameObject.GetComponent<SetCharacterAnimations> ()) {
				
					go.gameObject.transform.position = go.gameObject.GetComponent<SetCharacterAnimations> ().lastPosition;
				}
				go.SetActive (true);
				go.gameObject.GetComponent<Renderer> ().enabled = true;
				
				go.gameObject.GetComponent<Collider> ().enabled = false;	
			} else if (s == "hide") {
				if (go.gameObject.GetComponent<SetCharacterAnimations> ()) {
					
					go.gameObject.transform.position = go.gameObject.GetComponent<SetCharacterAnimations> ().lastPosition;
				}
				go.SetActive (true);
				go.gameObject.GetComponent<Renderer> ().enabled = false;
				go.gameObject.GetComponent<Collider> ().enabled = true;
			}
			
		}
		
		// muss text / strings - float unterstuetzen -
		
		// immer an Stelle 3, 2 im Ordner, default
		int column = 3;
		
		// falls nicht, dann den entsprechenden Ordner verwenden
		if (attributesSetObj.Length > 2) {
			// A third field picks another column of Data.aObj instead of 3.
			column = int.Parse (attributesSetObj [2]);
		}
		
		int m = -1;
		
		// The shared index field is overwritten here, so later commands in the same script that
		// read index see this value.
		if (int.TryParse(attributesSetObj [0], out m))
		{
			index = m;
		} else {
			index = -1;
		}	
		
		// Non-numeric names, or negative numbers, skip the data write.
		if (index > -1) {
			
			int v = 0;
			
			if (s.Substring (0, 1) == "+") {
				
				s = s.Substring (1, s.Length - 1);
				
				// Example: with column 3 holding "4", set(12,+3) stores "7" and set(12,-3) stores
				// "1". Both value and stored text must be whole numbers.
				v = int.Parse (Data.aObj [index, column]) + int.Parse (s);
				
				Data.aObj [index, 3] = v.ToString ();
				
			} else if (s.Substring (0, 1) == "-") {
				
				print (index + " -- " + s);
				
				s = s.Substring (1, s.Length - 1);
				
				v = int.Parse (Data.aObj [index, column]) - int.Parse (s);
				
				Data.aObj [index, 3] = v.ToString ();
				
			} else {
				
				// Plain values are stored as text without conversion.
				Data.aObj [index, column] = s;
				
			}
			
		}
		
	}



	// loadScene(Index , ReadingObj)
	
	public void LoadScene (string para)
	{
		// Forwards to the two-argument overload with fromSave false.
		LoadScene (para, false);
		
	}

	public void LoadScene (string para, bool fromSave)
	{
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		help = para.Split (" " [0]);
		para = string.Join ("", help);

		// Marks the load so SetOrder does not end the cutscene while it runs.
		inLoadScene = true;
		MGS.SceneFadeOut ();
		Loading loading = GameObject.Find ("Loading").GetComponent<Loading> ();
		loading.GetComponent<Renderer> ().enabled = true;
		// The Loading object's renderer is shown and the stripped parameter is passed to its load
		// timer.
		loading.SetLoadTimer (para);
	}

	// lastScene(ObjIndex) loads the scene stored in the object by getCurrentScene(ObjIndex)

	public void LastScene (string para)
	{
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		help = para.Split (" " [0]);
		para = string.Join ("", help);

		// Loads the scene index stored in column 3 of the given object.
		LoadScene (Data.aObj [int.Parse (para), 3]);
	}


	
	// setTooltip(ObjektIndex,SceneObject(VariablenTooltip))
	
	public void SetTooltip(string para) {
		

		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		string[] temp = para.Split (","[0]);
		// Copies column 3 of the second object into column 6, the label column that menu buttons
		// and value() read.
		Data.aObj[int.Parse(temp[0]),6] = Data.aObj[int.Parse(temp[1]),3];
		
	}
	

	// newObj(NeuesInventarObject)
	
	public void NewObj (string para)
	{
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		// Removes both objects of the current combination, taken from the queued entry, then adds
		// the new object when its index is not negative. Example: combining 30 with 31 and
		// newObj(45) removes 30 and 31 and adds 45.
		PanelInventory.SubObj (index);
		
		PanelInventory.SubObj (indUnder);
		
		int temp = int.Parse (para);
		
		// newObj(-1) only removes the combined objects.
		if (temp > -1) {
				
			PanelInventory.AddObj (temp);
		
			PanelInventory.SetInv ();
		}
		
	}

	// subInv(NeuesInventarObject)
	
	public void SubInv (string para)
		{
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		// Negative indices are ignored.
		int temp = int.Parse (para);
		
		if (temp > -1) {
			PanelInventory.SubObj (temp);
		}
		
	}

	// addInv(NeuesInventarObjekt,NeuerWert)
	
	public void AddInv (string para)
	{
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		

		string[] args = para.Split (","[0]);
		
		int temp;

		// Forms: addInv(n) adds object n; addInv(n,false) adds it with false as second argument;
		// addInv(n,v) adds it with the whole number v.
		if (args.Length == 1) {
			
			temp = int.Parse (args [0]);
			PanelInventory.AddObj (temp);

		} else {

			temp = int.Parse (args [0]);

			// In the two-field forms a negative index is ignored.
			if (args [1] == "false") {

				if (temp > -1) {

					PanelInventory.AddObj (temp, false);
				}

			} else {
				if (temp > -1) {
				
					PanelInventory.AddObj (temp, int.Parse (args [1]));

				}
			}


		}
		
		
	}

	// switchInv(NeuesInventarObject,NeuerWert)
	
	public void SwitchInv (string para)
	{
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		string[] args = para.Split (","[0]);
		
		// Removes the object and adds it again with the new value and false.
		PanelInventory.SubObj (int.Parse (args[0]));
		PanelInventory.AddObj (int.Parse (args[0]), int.Parse (args[1]), false);
		
		
	}

	// clearInv(SavedPrefInvIndex)
	
	public void ClearInv (string para)
	{

		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		


		// An empty argument clears the whole inventory; a number clears only that stored
		// inventory.
		if (para == "") {
			PanelInventory.ClearInvReal ();
		} else {
			PanelInventory.ClearInvReal (int.Parse (para));
		}
		
	}

	// setVar(IndexZielVariable,IndexHerkunftsVariable)
	
	public void SetVar (string para)
	{
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		// Copies column 3 of the second object into column 3 of the first.
		string[] args = para.Split (","[0]);
		
		// hole Wert von XX im ObjektOrdner
		
		Data.aObj [int.Parse (args [0]), 3] = Data.aObj [int.Parse (args [1]), 3];
		
		
	}

	// killObj() - löscht alle PlayerPrefs
	
public	void KillObj (string para)
	{
		
		// Deletes every stored PlayerPrefs value, saves included; the argument is not read.
		PlayerPrefs.DeleteAll ();
		
	}
	
	// ******************** VERZWEIGUNGS FUNKTIONEN ******************** //
	
	
	// ******************** AUSWERTUNG VON VARIABLENINHALTEN ******************** //
	
	public bool auswert (string s)
	{
		
		// Evaluates a condition string after removing its spaces. Inner groups are replaced by
		// "true" or "false" first, then undOder evaluates the rest. Example: "(5||6)&&7" becomes
		// "true&&7" when object 5 or 6 is true, and then both parts are tested.
		bool var = false;
		
		//Leerzeichen Raus
		
		help = s.Split (" " [0]);
		s = string.Join ("", help);
		
		// falls s in etwas anderem aufgesplittet wird
		
		int i = 0;
		
		int j = 0;
		
		// An empty condition counts as true.
		if (s != "") {

			// At most ten passes; each pass replaces the groups found that contain no further '('.
			for (int x = 0; x < 10; x++) {
			
				i = -1;
			
				for (int m = 0; m < s.Length; m++) {
				
					// For each '(', the scan looks for the next ')'; reaching another '(' first
					// means the group is nested and is left for a later pass.
					if (s [m] == '(') {
					
						i = m + 1;
					
						for (int n = i; n < s.Length; n++) {
						
							if (s [n] == '(') {
							
								break;
						
							} else if (s [n] == ')') {
							
								j = n;
							
								string s1 = s.Substring (i, j - i);
							
								string s2;
							
								if (undOder (s1)) {
								
									s2 = "true";
								
								} else {
								
									s2 = "false";
								
								}
							
								// The group is replaced with its parentheses: "a(b)c" becomes
								// "atruec" or "afalsec".
								s = s.Substring (0, i - 1) + s2 + s.Substring (j + 1, s.Length - j - 1);
							
								break;
							
							}
						
						}
					
					}
				
				}
			
				// A pass that found no '(' at all ends the loop.
				if (i == -1) {
				
					break;
				
				}
			
			}
			
			// bieling es schon abzufragendes gibt
			
				var = undOder (s);
			
		} else {
			// An empty condition is always true.
			var = true;	
		}			
		
		return var;
		
	}

	/// <summary>
	/// Evaluates one condition without parentheses. Order of tests: "&amp;&amp;" when no "||" is
	/// present, then "||", then "==", "!=", "&gt;" and "&lt;", and last a single value.
	/// </summary>
	public bool undOder (string s)
	{
		
		bool var = false;
		
		string[] s1;
		
		int trueCount = 0;

		// "&&" binds tighter than "||": "&&" is split only when no "||" is present. Otherwise
		// every "||" part is evaluated on its own, so "5||6&&7" is "5||(6&&7)".
		s1 = s.Split(new string []{"&&"},System.StringSplitOptions.None);
		// Every "&&" part must be true; each part is read as a single value, not as a comparison.
		if (s1.Length > 1 && s.IndexOf ("||") < 0) {

			for (int i = 0; i < s1.Length; i++) {

				if (varWertBool (s1 [i])) {
					
					trueCount++;
				
				}
			}
			
			if (s1.Length == trueCount) {
				
				var = true;
			} else {
				
				var = false;
			
			}

		} else {

			s1 = s.Split(new string []{"||"},System.StringSplitOptions.None);
			if (s1.Length > 1) {
				
				for (int i = 0; i < s1.Length; i++) {
					
					// Each "||" part is evaluated recursively, so it can hold "&&" or a
					// comparison.
					if (undOder (s1 [i])) {
						
						trueCount++;
					}
				}
				
				if (trueCount > 0) {
					
					var = true;
					
				} else {
					
					var = false;
					
				}

			} else {

				s1 = s.Split(new string []{"=="},System.StringSplitOptions.None);
				
				if (s1.Length == 2) {

					// "==" compares column 3 of the left object, as text, with the right side
					// taken literally: "12==true" is true when column 3 of object 12 is "true".
					if (varWertString(s1[0]) == s1[1]) {
					
						var = true;

					}
						
				} else {

					s1 = s.Split(new string []{"!="},System.StringSplitOptions.None);
					if (s1.Length == 2) {
				
						if (varWertString(s1[0]) != s1[1]) {
					
							var = true;
					
						}

					// gr??er als
					} else {

						// ">" and "<" read the left side as an object whose column 3 holds an
						// integer; the right side must be a literal integer.
						s1 = s.Split (">"[0]);

						if (s1.Length == 2) {
						
							if (varWertInt(s1[0]) > int.Parse(s1[1])) {
							
								var = true;
						
							}
						} else {
						
							// kleiner als
							s1 = s.Split ("<"[0]);
						
							if (s1.Length == 2) {
							
								if (varWertInt(s1[0]) < int.Parse(s1[1])) {

								var = true;

								}
							} else {
							
								// einfach zu pr?fende Variabler
								if (varWertBool (s1 [0])) {
							
									var = true;
								
								}

							}
						}
					}		
				
				}

			}
			
			
		}
		
		return var;
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Returns column 3 of the object whose index is s, or "true"/"false" for test mode when s is
	/// "test"; a negative index gives an empty string.
	/// </summary>
	private static string varWertString (string s)
	{
		
		string var = "";
		
		// Anything other than "test" must be a number, or int.Parse throws.
		int i = s == "test" ? -1 : int.Parse(s);
		
		if (i > -1) {
			
			var = Data.aObj [i, 3];
			
		} else if(s == "test"){
			
			if(CData.testMode)
			{
				var = "true";
			}else
			{
				var = "false";
			}
			
		}
		
		return var;
		
	}
	
	/// <summary>
	/// Returns column 3 of object s as an integer, or -1 for a negative index.
	/// </summary>
	public int varWertInt (string s)
	{
		
		int var = -1;
		
		int i = int.Parse(s);
		
		if (i > -1) {
			
			var = int.Parse (Data.aObj [i, 3]);
			
		}
		
		return var;
		
	}

	/// <summary>
	/// Reads one value: the literals true and false, an object index whose column 3 is "true", or
	/// "test" for test mode. A leading '!' inverts the result, and blank input is true.
	/// </summary>
	private static bool varWertBool (string s)
	{

		if (s.Trim () != "") {
		
			bool var = false;
			
			bool negated = false;
			
			// Only one leading '!' is removed here.
			if (s.Substring (0, 1) == "!") {
				
				s = s.Substring (1, s.Length - 1);
				
				negated = true;
			}
			
			
			// Literals answer directly, inverted when a '!' was removed.
			if (s == "true") {
				
				return !negated;
				
			} else if (s == "false") {
				
				return negated;
				
			} else if (s == "!true") {
				
				return false;
				
			} else if (s == "!false") {
				
				return true;
				
			}
			
			int i = -1;
			
			// Any column 3 text other than "true" counts as false.
			if (int.TryParse (s, out i) && i > -1) {
				
				if (Data.aObj [i, 3] == "true") {
					if(!negated)
					{
						var = true;		
					}else
					{
						var = false;	
					}
				} else if(!negated){
					var = false;		
				} else {
					var = true;	
				}
			} else if(s == "test"){
				// "test" is true when test mode differs from the negation, so "!test" is true
				// outside test mode.
				if(CData.testMode != negated)
				{
					var = true;
				}else
				{
					var = false;
				}

			}else {
				var = false;
			}
			
			return var;
			
			
		}
		// A blank part counts as true.
		return true;
		
	}


	
	// ********************** VISUALISIEREN VON TEXTEN UND IMAGES ********************** //



	
	public void SetPanelText (string para)
	{

		// Shows a text line and pauses the script until the text timer ends. A numeric argument is
		// an index into Data.aText. The text may carry '|' fields: field 1 is a speaker/asset path
		// split on '/', field 2 "s" asks for a speaking animation, and a "~" in field 3 hides the
		// speaker name.
		Data.interpreterWork = false;
		
		// pr?fen ob es ein zu ?bersetzender text ist

		int index = -1;

		// Numeric input is replaced by the localized text before anything is split.
		if (int.TryParse (para, out index)) {
			para = Data.aText [index];
		}

		print (para);
		
		//Text am Ende wird abgetrennt - die Anweisungen werden in den Panel-Infos gespeichert
		string[] PanelInfos = para.Split ("|" [0]);
		
		// um den text an die Blasenbreite anzupassen
		
		string[] words = PanelInfos [0].Split (" " [0]);
		
		// Word wrap builds each line word by word and measures it with goText.
		string genText = "";
		
		string lastLine = "";
		
		string wrappedText = "";

		
		// With subtitles off no text is shown, but timers and speech still run.
		if (Data.subtitles) {
			for (int i = 0; i < words.Length; i++) {
			
				genText = genText + words [i] + " ";
			
				goText.GetComponent<GUIText> ().text = genText;
			
				rect = goText.GetComponent<GUIText> ().GetScreenRect ();
			
				// The line breaks when it gets wider than Screen.height × 1.3333334: at a height
				// of 600 the limit is 800 px, and the word that crossed it starts the next line.
				if (rect.width > Screen.height * 1.3333334f) {
					
					wrappedText = wrappedText + lastLine + "\n";
					
					genText = words [i] + " ";
					
				}
				
				lastLine = genText;
				
			}
			

			
			// The last unfinished line is appended after the loop.
			wrappedText = wrappedText + lastLine;

		} else {
			goText.GetComponent<GUIText> ().text = "";
			MGS.SetPanelText ("");
		}
		
		// The large inventory is hidden when not already in its hidden state; without one, the
		// normal inventory is hidden.
		if (PanelInventory.largeInventory != null) {		
			if(!PanelInventory.largeInventory.state) {
				PanelInventory.largeInventory.Hide(true);
			}
		} else {
			PanelInventory.hideInventory();
		}
		
		// Interface buttons and the dialog system are hidden while the line shows.
		CData.interfaceManager.Hide(InterfaceManager_Base.HideStage.Buttons);
		MGS.dialogSystem.GetComponent<DialogSystem>().Hide();
		
		// Lines with speaker information get a speaker name, optional speech audio and an optional
		// speaking animation.
		if (PanelInfos.Length > 1) 
		{
			// den Sprecher werde ich in P1 brauchen
			
			string[] PanelDetails = PanelInfos [1].Split (("/")[0]);

			// Speaker keys come from the SpeakerColors component on the object named "Main".
			Hashtable speakerTable = GameObject.Find ("Main").GetComponent<SpeakerColors> ().tempSpeakerTable;

			
			
			
			// wurde ein Sprecher angegeben?
			bool animateSpeaker = false;

			// From three fields on, the speaker's display name is shown unless field 3 contains
			// "~".
			if (PanelInfos.Length > 2) {

				if(Data.subtitles)
				{
					if(PanelInfos[3].Contains("~"))
					{
						MGS.SetPanelText(wrappedText,"");
					}else
					{
						MGS.SetPanelText(wrappedText, (speakerTable[(PanelDetails [0])]as Character).displayName);

					}
				}
				MGS.dialogSystem.GetComponent<DialogSystem>().Hide();
				
				// zur Kommunikation mit dem PanelBuilder wird .text Pane1Text verwendet
				
				if (PanelInfos [2] == "s") {
					
					// auswerten des Sprechers am String der meist hinteren Index-Nr dessen aus P2 bekannt ist
					goText.GetComponent<GUIText> ().fontStyle = FontStyle.Normal;
					
					// gibt es diesen? nur dann weiter
					if (speakerTable.ContainsKey (PanelDetails [0])) {
						
						speakingCharacter = null;

						// A unityName starting with '!' is never looked up as a scene object, so
						// such speakers get no animation.
						if ((speakerTable [(PanelDetails [0])]as Character).unityName.Substring (0, 1) != "!") {

							speakingCharacter = GameObject.Find ((speakerTable [PanelDetails [0]]as Character).unityName);

							// wegen FarShotMani Viadeosaal GameObject ist n???
							if (speakingCharacter != null && speakingCharacter.GetComponent<SetCharacterAnimations> ()) {
								// nur Character Speak wenn auch Speakinganimation aktiv ist
								if (speakingCharacter.GetComponent<SetCharacterAnimations> ().speakingAnimation.Trim () != "") {
									
								
									// Animation is used only when the character exists and has a
									// speaking animation name.
									animateSpeaker = true;
								
								
								}
								
							}
							
						}
					}
				}
			}
		
		// Speech audio is looked up only when a speech language is set; otherwise timing falls
		// back to text length.
		aClip = null;
		if (LocalizationManager.locaManager.IsNotNone ("speech")) {
				print("ISNOTNONE-SPEECH");

			// The asset name is whatever follows the last '/' in field 1.
			int lastIndex = PanelInfos [1].LastIndexOf ("/") + 1;
				string currentAssetName = PanelInfos [1].Substring (lastIndex,PanelInfos [1].Length-lastIndex );
				UnityEngine.Debug.Log (currentAssetName);
				aClip = LocalizationManager.GetSpeechClip (currentAssetName); 

		}

		if (aClip != null) {
			
			aSource.clip = aClip;
			
			aSource.Play ();
			
			// Example: a 3.2 s clip keeps the line for 3.5 s.
			timer2 = aClip.length + 0.3f;
			
		} else {
			
			// Without a clip the time follows the text length, e.g. 40 characters give 2 s.
			timer2 = TextTime (PanelInfos [0]);
			
		}
		
		if (animateSpeaker) {
			
			// The speaking animation starts with the line; nothing here stops it.
			speakingCharacter.GetComponent<Animation> ().Play (speakingCharacter.GetComponent<SetCharacterAnimations> ().speakingAnimation);
			
			
		} 
		
		
		
		
		} else {
			// Lines without speaker information stay twice as long: 40 characters give 4 s.
			timer2 = 2 * TextTime (PanelInfos [0]);
			MGS.SetPanelText (wrappedText, "");
		}
		
		
		}

	/// <summary>
	/// Pause(true) suspends speech and remembers whether it was playing; Pause(false) resumes only
	/// speech that had been playing.
	/// </summary>
	public void Pause(bool power)
	{

		if (power) 
		{
			if (aSource.isPlaying) 
			{
				aSource.Pause ();
				speechWasActive = true;
			}else
			{
				speechWasActive = false;
				
			}
		} else 
		{
			if (speechWasActive) {
				aSource.Play();
			}
		}
	}


	/// <summary>
	/// Liberechnet die Zeit in welchem der Text sichtbar ist
	/// </summary>
	
	public float TextTime (string para)
	{
						
				// Reading time is 0.05 s per character, so 60 characters give 3 s.
				return (para.Length * 0.05f);
	}

	// Hauptarbeitersch?psung des Ordermanagers
	
	public void ResetOrder ()
	{

		// Resumes the queue and drops any text timer. A waitTimer still counting sets the flag
		// back to false on the next Update.
		Data.interpreterWork = true;

		timer2 = -1;
		
		SetOrder ();
		
	}

	// bei Abgelaufenen Timer von InterfaceManagerAnimation durchgef?hrt..
	// wenn gar nix anderes ansteht, werden die TextButtons ausgeschaltet
	
	public void ResetPanelText ()
	{

		// Clears the text panel and continues the script; TimerAction2 calls this when a line's
		// time is up.
		MGS.ResetPanelText();

		Data.interpreterWork = true;
		
		timer2 = -1;
		
		SetOrder ();
		
	}
	
	// Hauptarbeitersch?psung des Ordermanagers - nach Waittimer
	
	public void WaitTimerAction ()
	{

		// Resumes the script after a wait and releases input outside cutscenes.
		Data.interpreterWork = true;

					if (cutscene == false) {

							MGS.BlockPlayerInput (false);

					}
	
	}


public	void loadSoundOptions ()
	{
		// Reapplies the stored volume factors after the strength settings change, using the same
		// formulas as when each sound started.
		aSource.volume = Data.soundStrength / 15f;

		music1.volume = musicVolume1 * (Data.musicStrength / 15f);
		music2.volume = musicVolume2 * (Data.musicStrength / 15f);

		atmo1.volume = atmoVolume1 * (Data.soundStrength / 15f) * atmoFactor;
		atmo2.volume = atmoVolume2 * (Data.soundStrength / 15f) * atmoFactor;

		videoSound.volume = videoVolume * (Data.soundStrength / 15f);

	}

		public void AfterAutoSave () {

		// A short 0.3 s text timer lets TimerAction2 hide the auto-save notice and resume the
		// script.
		timer2 = 0.3f;

		}


	public void ResetInterpreterWork()
	{		
		// Resumes only when no text timer runs, so a line on screen keeps its time.
		if (timer2 <= 0) {
				Data.interpreterWork = true;
		}
		
	}
	
	public void ResetInterpreterWork(bool force)
	{		
		// Resumes unconditionally; the argument is not read.
		Data.interpreterWork = true;

		print ("lol2");

	}
	



	
	
		public Interpreter ()
	{
		}
	
	// Startet im Hintergrund ?berwachung gewisser Events und Objektverhaltensweisen
	
	// startTimer(TimerIndex,Sekunden)

	public void startTimer (string para)
	{

		// Registers a named background timer with Data. An optional third field picks a random
		// whole number of seconds.
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		string[] attributesStartTimer = para.Split ("," [0]);




		if (attributesStartTimer.Length > 2) {
		
			// Random.Range with whole numbers excludes the maximum: startTimer(t,5,10) gives 5 to
			// 9.
			attributesStartTimer[1] = UnityEngine.Random.Range(int.Parse(attributesStartTimer[1]),int.Parse(attributesStartTimer[2])).ToString();

		
		}

		bool timerExists = false;
        // A timer whose name is already registered is not added again, and its running time stays
        // as it is.
        for (int i = 0; i < Data.timer.Count; i++) {

            if (Data.timerName[i] == attributesStartTimer[0]) {

                timerExists = true;

            }
        }
		// The time is stored as text next to its name, at the same list position.
		if (!timerExists) {

			print ("Push Timer");
			Data.timersActive = true;                            
			Data.timerName.Add (attributesStartTimer [0]);
			Data.timer.Add (attributesStartTimer [1]);
			Data.timersActive = true;
		}
	}


	// stopTimer(TimerIndex)
	
	public void StopTimer (string para)
	{
		// Removes the named timer; a second field "true" also runs its timer function through MGS
		// right away.
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		string[] attributesStopTimer = para.Split ("," [0]);
		
		for (int i = 0; i < Data.timer.Count; i++) {
			
			print (Data.timerName [i] + "  -  " + attributesStopTimer [0]);
			
			if (Data.timerName [i] == attributesStopTimer [0]) {

				string s = Data.timerName[i];
				Data.timer.RemoveAt (i);
				Data.timerName.RemoveAt (i);

				if (attributesStopTimer.Length > 1 && attributesStopTimer [1] == "true") {
					
					Data.MGS.runTimerFunction (s);

				}

			}
		}
	}

	public void gameFinished() {

		// Only sets Data.wantsToMenu; the change to the menu happens elsewhere.
		Data.wantsToMenu = true;

	}



	public void SetFx (string para)
	{
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);

	}


	// springt zu einem neuen (Gruppen-)Block des Befehlsinterpreters


		public void SetJump (string para)
	{
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);

		// Clears the rest of the script and branch state, then queues the target object's OnMouse
		// script. PushOrder's SetOrder runs it inside the current SetOrder call.
		aOrder.Clear ();
		
		SetEndif (); 

		int i = int.Parse (para);
		
		// Example: jump(120) runs the OnMouse script of object 120 as if it had been clicked.
		SetAction (i, (int)Enums.ActionTypes.OnMouse);
	}
	
	// gibt den Variablennamen in Textform ?ber "setTextPanel" aus

	public void SetValue (string para)
	{
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		int i = int.Parse (para);
		
		print ("ValueObjIndex = " + i);
        print("ValueObjName = " + Data.aObj[i, 1]);
        print("ValueObjValue = " + Data.aObj[i, 3]);
		
		
		// Shows column 6 and column 3 of the object as "label = value" through the normal text
		// path, so the script pauses for it.
		SetPanelText (Data.aObj [i, 6] + " = " + Data.aObj [i, 3]);
		
		
	}

	// Testing
	public void Pin (string para)
	{
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		string[] strings = para.Split (","[0]);

		// Fields: target object and a digit, or "del" to clear the input. Digits are appended up
		// to 10 characters.
		if (strings [1] == "del") {
			
			pinInput = "";
			
		} else {
			
			
			// Example: with "12" entered, pin(70,4) gives "124", which is shown and stored in
			// column 3 of object 70.
			if (pinInput.Length < 10) {
				
				pinInput = pinInput + strings [1];
				
			}
		}
		
		go = GameObject.Find ("pinInput");
		
		go.GetComponent<GUIText> ().text = pinInput;
		
		int i = int.Parse (strings [0]);
		
		Data.aObj [i, 3] = pinInput;
		
		
	}

	public void SetPuzzle (string para)
	{	
		
		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);
		
		// Handed to the Puzzle component on the object named "SceneInfos".
		GameObject.Find ("SceneInfos").GetComponent<Puzzle> ().SetPuzzle (para);
		
	}

	public void SetLock (string para) {	

		help = para.Split (")" [0]);
		para = string.Join ("", help);
		
		help = para.Split (" " [0]);
		para = string.Join ("", help);

		// Handed to the Lock component on "SceneInfos".
		GameObject.Find ("SceneInfos").GetComponent<Lock> ().SetLock (para);

	}

    // manual loading of additional script dlls at Runtime
    public bool CheckFunctionLibrarys(string order)
    {

        // Each library is asked in order, permanent before temporary; the first whose SetOrder
        // returns true claims the command and the search stops.
        if (permanentFunctionLibrarys != null)
        {
            foreach (SIFunctions o in permanentFunctionLibrarys)
            {
                if (o.SetOrder(order))
                {
					return true;
                }
            }
        }
        if (temporaryFunctionLibrarys != null)
        {
            foreach (SIFunctions o in temporaryFunctionLibrarys)
            {
                if (o.SetOrder(order))
                {
					return true;
                }
            }
        }


        // No library claimed the command, so SetOrder shows it as text.
        return false;
    }

    // Variablendeklaration am Ende...
}
