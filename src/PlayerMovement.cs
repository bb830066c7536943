/*
 * Moves a point-and-click character with a NavMeshAgent through a two-level state machine. The
 * public entry methods such as ActionBG, ActionObj, LookObj, LookTurn and GoAndTurn set target
 * (where to walk), target2 (what to face), dirVector, the speed, mode and phase, and Update then
 * advances the current phase once its condition is met on a frame. Walking modes first turn in
 * place by slerping toward dirVector until within one degree, play Walk or Run while the agent
 * walks, and most then turn toward target2. They end by playing an interaction clip read from
 * Data.aObj, or by handing control back. Hand-back goes through SetAction, which forwards
 * Data.actionSave and a trigger type to the Interpreter, or through the startInterpreterWork flag,
 * which resets the interpreter and unblocks input once its timers and cutscene are done. Targets
 * are flattened to y = 0 before use.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	public UnityEngine.AI.NavMeshAgent navAgent;
	public Vector3 target;
	public Vector3 target2;
	/// <summary>
	/// ActionBG sets mode 1, ActionObj 2, LookObj with walking 3, LookTurn 4, ActionObjWithoutAni
	/// 5, GoAndTurn 6, ActionObjWithoutWalk 7 and LookObj without walking 8. Finishing an action
	/// drops phase to 0 but keeps the mode, except that mode 8 also resets mode and mode 5 parks in
	/// phase 4.
	/// </summary>
	public int mode; //0 = idle, 1 = boden, 2 = object, 3 = object ohne benutzen, 4 = look, 5 = boden ohne benutzen, 6 = boden mit look, 7 = object ohne laufen und ende, 8 boden ohne laufen
	/// <summary>
	/// Phase 4 differs per mode: the interaction clip in mode 2, the hand-back in modes 3 and 6,
	/// and a resting state in mode 5, which has no phase-4 handler.
	/// </summary>
	public int phase; //0 = idle, 1 = turn to target, 2 = walk to target, 3 = turn to click object, 4 = animation, 5 = animation timer1, 6 = animation timer2
	public Vector3 dirVector;
	public Vector3 dirVector2;
	public float walkSpeed = 150;
	public float runSpeed = 400;
	/// <summary>
	/// Arrival radius in world units, used by the walk phases and by the already-there checks in
	/// phase 1 and the entry methods.
	/// </summary>
	public float endOfWalkDistance = 0.00001F;
	public float dist3;
	public GameObject go;
	public float distance;
	public float timer1;
	public float timer2;
	/// <summary>
	/// Both counters start at -1 and are compared with == against their thresholds, so with 2 and 5
	/// a walk ends on the 3rd or 6th slow frame. They are reset only when a mode-1 walk starts or
	/// ends, so slow frames need not be consecutive.
	/// </summary>
	public int wayBlockedCounter = -1;
	public int wayBlockedCounter2 = -1;
	public int wayBlockedTreshold = 2;
	public int wayBlockedTreshold2 = 5;
	public float stopTreshold = 2; //Wenn die BLockiert-Überprüfung aktiv ist, gibt es 2 Treshold: einen um zu prüfen ob die Strecke zurückgelegt wurde und einen um zu prüfen ob die Gesamtstrecke zurückgelegt wurde
	public float startTreshold = 20; // Dieses Treshold nur für den ersten Check
	/// <summary>
	/// Flattened agent position from the previous mode-1 walking frame, used to measure per-frame
	/// movement against stopTreshold.
	/// </summary>
	public Vector3 lastPosition;
	public Vector3 startPosition;
	public float runFadeTime = 1;
	public float rotateWhileRunAngle = 20;
	public float turnAniTreshold = 20;
	/// <summary>
	/// Row of Data.aObj whose column 7 holds the interaction clip spec. A combiIndex other than -1
	/// takes precedence for one use.
	/// </summary>
	public int interactObjectIndex;
	public int combiIndex = -1;
	/// <summary>
	/// Within this class only LookObj sets this. The ends of modes 1, 3, 6 and 8 clear it while
	/// resetting the interpreter.
	/// </summary>
	public bool startInterpreterWork;
	/// <summary>
	/// When set, most entry methods skip movement and fire SetAction at once. ActionBG and
	/// GoAndTurn then do nothing, and the in-place branch of LookObj ignores it.
	/// </summary>
	public bool dontMove;
	public Interpreter interpreter;
	public MainGameScript MGS;
	public bool run;
	/// <summary>
	/// Straight-line distance above which run and runSpeed are chosen. Left at 0, any nonzero
	/// distance runs.
	/// </summary>
	public float runDistance;
	public Vector3 oldDirection;
	public WalkSoundPlayer walkSoundPlayer;

	public GameObject cube;
	public SetCharacterAnimations script;
	/// <summary>
	/// Makes SetTurnAni play Turn_SW instead of Turn_W for left turns between 45 and 90 degrees.
	/// </summary>
	public bool workaroundTurnW;

	/// <summary>
	/// Aborts any action: returns to mode 0 and phase 0, disables the agent and sets
	/// Data.actionSave to -1, so a later SetAction forwards -1 to the interpreter.
	/// </summary>
	public void CancelAction()
	{
		print("Cancel Action!");
		mode = 0;
		phase = 0;
		navAgent.enabled = false;
		Data.actionSave = -1;
		if (this.gameObject.GetComponent<SetCharacterAnimations>()) {
			this.gameObject.GetComponent<SetCharacterAnimations>().Idle(true, true);
		}
		// Awake adds a WalkSoundPlayer when none exists, so this lookup finds one.
		this.gameObject.GetComponent<WalkSoundPlayer>().Stop();
	}

	// Use this for initialization
	public void Awake () {
		mode = 0;
		// Needs a scene object named PanelInventory carrying an Interpreter. SetAction looks it up
		// again on every call.
		interpreter = GameObject.Find("PanelInventory").GetComponent<Interpreter>();
		MGS = Data.MGS;
		target = new Vector3();

		if (navAgent == null && this.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>()) {
			navAgent = this.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
		}

		// The agent starts disabled, so it cannot move the character until a walk or in-place turn
		// enables it.
		navAgent.enabled = false;
		// Looping these clips keeps them playing across the many frames a phase can last, until
		// another CrossFade replaces them.
		navAgent.GetComponent<Animation>()["Walk"].wrapMode = WrapMode.Loop;
		navAgent.GetComponent<Animation>()["Run"].wrapMode = WrapMode.Loop;
		navAgent.GetComponent<Animation>()["Idle00"].wrapMode = WrapMode.Loop;

		if (this.gameObject.GetComponent<WalkSoundPlayer>()) {
			walkSoundPlayer = this.gameObject.GetComponent<WalkSoundPlayer>();
		} else {
			walkSoundPlayer = this.gameObject.AddComponent<WalkSoundPlayer>();
			// An added player gets isActive false. The Stop and SetToAction calls below are made
			// either way.
			walkSoundPlayer.isActive = false;
		}

		script = this.gameObject.GetComponent<SetCharacterAnimations>();
	}


	
	// Update is called once per frame
	public void Update () {
	
		// newMove is the Slerp fraction per frame: 5 * deltaTime, capped at 1, where one frame
		// reaches the full rotation. At 60 fps it is about 0.083, closing roughly 8 % of the
		// remaining angle each frame.
		float tempSpeed = 5;
		float newMove = tempSpeed  * Time.deltaTime;
		if (newMove > 1) newMove = 1;

		if (mode == 1)
		{
			if (phase == 1)
			{
				// Slerping by a fraction below 1 never lands exactly on dirVector, so this
				// 1-degree tolerance is what lets the turn phase advance.
				if (Vector3.Angle(dirVector,transform.forward) < 1)
				{
					navAgent.enabled = true;
					//===================== Lauf-Animation einsetzen

					if (!run) {

						walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Walk);

						navAgent.GetComponent<Animation>().CrossFade("Walk", 0.1f);
						navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Walk");
					}
					else {

						walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Run);

						navAgent.GetComponent<Animation>().CrossFade("Run", this.runFadeTime);
						navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Run");

					}
					phase = 2;
					// startPosition and the reset counters arm the stall check of phase 2.
					// Positions are flattened because ActionBG set target to y = 0.
					startPosition = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
					wayBlockedCounter = -1;
					wayBlockedCounter2 = -1;
				}
				else
				{
					if (dirVector != Vector3.zero) navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), newMove);
				}
			}
			else if (phase == 2) 
			{
				navAgent.SetDestination(target);
				distance = Vector3.Distance(target, new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z));
				// A frame counts as slow when the agent moved less than stopTreshold since the
				// previous frame. The first counter only counts it beyond startTreshold from the
				// walk start. E.g. with defaults 2 and 20, a frame moving 1.5 units at 25 units
				// from the start raises both counters, and at 10 units only the second.
				if ((Vector3.Distance(new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z), lastPosition) < stopTreshold) && (Vector3.Distance(new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z), startPosition) > startTreshold)) {
					wayBlockedCounter += 1;
				}
				if (Vector3.Distance(new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z), lastPosition) < stopTreshold) {
					wayBlockedCounter2 += 1;
				}

				// The walk ends on arrival or when either stall count hits its threshold exactly.
				// Mode stays 1 with phase 0, so Update idles until a new action.
				if (distance < endOfWalkDistance || wayBlockedCounter == wayBlockedTreshold || wayBlockedCounter2 == wayBlockedTreshold2)
				{
					wayBlockedCounter = -1;
					wayBlockedCounter2 = -1;

					navAgent.enabled = false;
					navAgent.GetComponent<Animation>().CrossFade("Idle00", 0.3f);
					phase = 0;

					walkSoundPlayer.Stop();

					// With startInterpreterWork set, the interpreter is reset. Input is unblocked
					// only when all three interpreter timers have run out and no cutscene is
					// running, otherwise it stays blocked.
					if (startInterpreterWork)
					{
						interpreter.ResetInterpreterWork();
						startInterpreterWork = false;
						if (interpreter.timer1 <= 0 && interpreter.timer2 <= 0 && interpreter.timer3 <= 0 && !interpreter.cutscene) MGS.BlockPlayerInput(false);
						interpreter.playerAnimation = false;
					}
				}
				// Stored last, so the next frame measures movement over exactly one frame.
				lastPosition = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
			}
		}
		else if (mode == 2)
		{
			if (phase == 1) 
			{
				// dirVector is recomputed each frame here, and a target already within
				// endOfWalkDistance skips walking and goes straight to facing target2.
				dirVector = target - navAgent.transform.position;
				distance = Vector3.Distance(target, navAgent.transform.position); 
				if (distance <= endOfWalkDistance) phase = 3;
				else if (Vector3.Angle(dirVector,transform.forward) < 1) 
				{
					//===================== Lauf-Animation einsetzen
					if (!run) {
						walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Walk);
						navAgent.GetComponent<Animation>().CrossFade("Walk", 0.3f);
						navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Walk");
					}
					else {
						walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Run);
						navAgent.GetComponent<Animation>().CrossFade("Run", this.runFadeTime);
						navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Run");
					}
					phase = 2;
				}
				else
				{
					if (dirVector != Vector3.zero) navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), newMove);
				}
			}
			else if (phase == 2) 
			{
				// Unlike mode 1, entering phase 2 here leaves the agent disabled. This phase
				// enables it every frame before SetDestination.
				navAgent.enabled = true;
				navAgent.SetDestination(target);
				// Arrival is measured in the XZ plane. This mode has no stall check, so the walk
				// lasts until the agent is within endOfWalkDistance.
				distance = Vector2.Distance(new Vector2(target.x,target.z), new Vector2(navAgent.transform.position.x,navAgent.transform.position.z));
				if (distance < endOfWalkDistance)
				{
					navAgent.enabled = false;
					// SetTurnAni(false) picks the turn clip toward target2, the clicked object,
					// which phase 3 then rotates to.
					SetTurnAni(false);
					phase = 3;
				} 
			}
			else if (phase == 3) 
			{
				dirVector = target2 - navAgent.transform.position;
				if (Vector3.Angle(dirVector,transform.forward) < 1) 
				{
					phase = 4;
				}
				else
				{
					if (dirVector != Vector3.zero) navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), newMove);
				}
			}
			else if (phase == 4) 
			{
				string anim;
				string[] split,split2;

				// Column 7 holds "clip,percent". Spaces are stripped first, then it is split on
				// commas. E.g. "Grab , 40" becomes "Grab,40": clip Grab, with the action fired at
				// 40 % of its length. An empty name means Interact_m_01, or no clip at all for a
				// combination.
				if (combiIndex != -1)
				{
					split = Data.aObj[combiIndex, 7].Split(" "[0]);
				}
				else
				{
					split = Data.aObj[interactObjectIndex,7].Split(" "[0]);
				}

				anim = string.Join("", split);
				split = anim.Split(","[0]);

				split2 = split[0].Split(" "[0]);
				split[0] = string.Join("", split2);

				if (combiIndex != -1 && split[0] == "")
				{
					anim = "NoAni";
				}
				else
				{
					if (split[0] == "") anim = "Interact_m_01";			//default
					else anim = split[0];
				}
				// combiIndex is one-shot and is cleared whichever clip is chosen.
				combiIndex = -1;

				if (anim != "NoAni")
				{
					//~~~~~~~~~~~~~~~~~ Animation spielen

					MGS.BlockPlayerInput(true);

					// Input stays blocked and interpreter.playerAnimation stays true until phase 6
					// ends.
					Data.interpreterWork = false;
					interpreter.playerAnimation = true;

					// A clip missing on the Animation component is loaded from Resources at
					// CharacterAnimations/<aniDirectory>/<aniDirectory>@<clip> and added, so later
					// uses find it directly.
					AnimationClip ac = navAgent.GetComponent<Animation>().GetClip(anim);
					if (ac == null)
					{
						ac = (Resources.Load("CharacterAnimations/" + script.aniDirectory + "/" + script.aniDirectory + "@" + anim) as GameObject).GetComponent<Animation>().GetClip(anim);
						
						navAgent.GetComponent<Animation>().AddClip(ac, anim);
					}
					navAgent.GetComponent<Animation>().CrossFade(anim);
					navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation(anim);
					
					AnimationClip aniClip = navAgent.gameObject.GetComponent<Animation>()[anim].clip;
					// timer1 is the part before the action fires, timer2 the rest. For a 2 s clip
					// and percent 40, timer1 = 0.8 s and timer2 = 1.2 s. Without a percent both
					// are half the length.
					if (split.Length > 1 && split[1] != "") 
					{
						timer1 = aniClip.length * (float.Parse(split[1])/100);
						timer2 = aniClip.length * ((100 - float.Parse(split[1]))/100);
					}
					else 
					{
						timer1 = aniClip.length/2;
						timer2 = aniClip.length/2;
					}
					phase = 5;
				}
				else
				{
					// With no clip the action fires at once and input is never blocked here.
					navAgent.GetComponent<Animation>().CrossFade("Idle00");
					phase = 0;
					SetAction((int)Enums.ActionTypes.OnMouse);
				}
			}
			else if (phase == 5)
			{
				// The action fires at the timer1 point while the clip is still playing. Phase 6
				// waits out the remainder before returning to idle.
				timer1 -= Time.deltaTime;
				if (timer1 <= 0) 
				{
					SetAction((int)Enums.ActionTypes.OnMouse);
					phase = 6;
				}
			}
			else if (phase == 6)
			{
				timer2 -= Time.deltaTime;
				if (timer2 <= 0) 
				{
					navAgent.GetComponent<Animation>().CrossFade("Idle00");
					interpreter.ResetInterpreterWork();
					if (interpreter.timer1 <= 0 && interpreter.timer2 <= 0 && interpreter.timer3 <= 0 && !interpreter.cutscene) MGS.BlockPlayerInput(false);
					interpreter.playerAnimation = false;
					phase = 0;
				}
			}
		}
		else if (mode == 3)
		{
			// Mode 3 is the walking branch of LookObj, the same sequence as mode 2 without a clip.
			// Phase 1 reuses the dirVector set by LookObj or SetTurnAni instead of recomputing it,
			// and phase 2 relies on the agent enabled here.
			if (phase == 1) 
			{
				distance = Vector3.Distance(target, navAgent.transform.position); 
				if (distance <= endOfWalkDistance) phase = 3;
				else if (Vector3.Angle(dirVector,transform.forward) < 1) 
				{
					navAgent.enabled = true;
					//===================== Lauf-Animation einsetzen
					if (!run)
					{
						walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Walk);
						navAgent.GetComponent<Animation>().CrossFade("Walk", 0.3f);
						navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Walk");
					}
					else
					{
						walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Run);
						navAgent.GetComponent<Animation>().CrossFade("Run",this.runFadeTime);
						navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Run");
					}
					phase = 2;
				}
				else
				{
					if (dirVector != Vector3.zero) navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), newMove);
				}
			}
			else if (phase == 2)
			{
				navAgent.SetDestination(target);
				distance = Vector2.Distance(new Vector2(target.x,target.z), new Vector2(navAgent.transform.position.x,navAgent.transform.position.z));
				if (distance < endOfWalkDistance)
				{
					navAgent.enabled = false;
					SetTurnAni(false);
					phase = 3;
				} 
			}
			else if (phase == 3) 
			{
				dirVector = target2 - navAgent.transform.position;
				if (Vector3.Angle(dirVector,transform.forward) < 1) 
				{
					phase = 4;
				}
				else
				{
					if (dirVector != Vector3.zero) navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), newMove);
				}
			}
			else if (phase == 4)
			{
				navAgent.GetComponent<Animation>().CrossFade("Idle00");
				// Hand-back is either the interpreter reset when startInterpreterWork is set, or
				// the OnTouch action.
				if (startInterpreterWork)
				{
					startInterpreterWork = false;
					interpreter.ResetInterpreterWork();
					if (interpreter.timer1 <= 0 && interpreter.timer2 <= 0 && interpreter.timer3 <= 0 && !interpreter.cutscene) MGS.BlockPlayerInput(false);
					interpreter.playerAnimation = false;
				}
				else
				{
					SetAction((int)Enums.ActionTypes.OnTouch);
				}
				phase = 0;
			}
		}
		else if (mode == 4)
		{
			if (phase == 1) 
			{
				// Mode 4 turns in place toward the dirVector from LookTurn. The agent is enabled
				// but stopped every frame and stays enabled after the OnTouch action fires.
				navAgent.enabled = true;
				navAgent.Stop();
				if (Vector3.Angle(dirVector,transform.forward) < 1) 
				{
					navAgent.GetComponent<Animation>().CrossFade("Idle00");
					navAgent.enabled = true;
					phase = 0;
					SetAction((int)Enums.ActionTypes.OnTouch);
				}
				else
				{
					if (dirVector != Vector3.zero) navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), newMove);
				}
			}
		}
		else if (mode == 5)
		{
			// Mode 5 walks and faces target2 like mode 2 but plays no clip. On facing it fires
			// OnMouse and parks in phase 4 until another action is started.
			if (phase == 1) 
			{
				distance = Vector2.Distance(new Vector2(target.x,target.z), new Vector2(navAgent.transform.position.x,navAgent.transform.position.z));
				if (distance < endOfWalkDistance) phase = 3;
				else if (Vector3.Angle(dirVector,transform.forward) < 1) {
					navAgent.enabled = true;
					//===================== Lauf-Animation einsetzen
					if (!run) {

						walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Walk);

						navAgent.GetComponent<Animation>().CrossFade("Walk", 0.1f);
						navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Walk");
					}
					else {

						walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Run);

						navAgent.GetComponent<Animation>().CrossFade("Run", this.runFadeTime);
						navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Run");

					}
					phase = 2;
				}
				else
				{
					if (dirVector != Vector3.zero) navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), newMove);
				}
			}
			else if (phase == 2) 
			{
				navAgent.SetDestination(target);
				distance = Vector2.Distance(new Vector2(target.x,target.z), new Vector2(navAgent.transform.position.x,navAgent.transform.position.z));
				if (distance < endOfWalkDistance)
				{
					navAgent.enabled = false;
					SetTurnAni(false);
					phase = 3;
				} 
			}
			else if (phase == 3) 
			{
				dirVector = target2 - navAgent.transform.position;
				if (Vector3.Angle(dirVector,transform.forward) < 1) 
				{
					navAgent.GetComponent<Animation>().CrossFade("Idle00");
					SetAction((int)Enums.ActionTypes.OnMouse);
					phase = 4;
				}
				else
				{
					if (dirVector != Vector3.zero) navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), newMove);
				}
			}
		}
		else if (mode == 6)
		{
			// Mode 6 walks and faces target2, then just returns to idle. No action fires, and the
			// interpreter is reset only if startInterpreterWork was left set.
			if (phase == 1) 
			{
				distance = Vector2.Distance(new Vector2(target.x,target.z), new Vector2(navAgent.transform.position.x,navAgent.transform.position.z));
				if (distance < endOfWalkDistance) phase = 3;
				else if (Vector3.Angle(dirVector,transform.forward) < 1) {
					navAgent.enabled = true;
					//===================== Lauf-Animation einsetzen
					if (!run) {

						walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Walk);

						navAgent.GetComponent<Animation>().CrossFade("Walk", 0.1f);
						navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Walk");
					}
					else {
						
						walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Run);

						navAgent.GetComponent<Animation>().CrossFade("Run", this.runFadeTime);
						navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Run");
					}
					phase = 2;
				}
				else
				{
					if (dirVector != Vector3.zero) navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), newMove);
				}
			}
			else if (phase == 2) 
			{
				navAgent.SetDestination(target);
				distance = Vector2.Distance(new Vector2(target.x,target.z), new Vector2(navAgent.transform.position.x,navAgent.transform.position.z));
				if (distance < endOfWalkDistance)
				{
					navAgent.enabled = false;
					SetTurnAni(false);
					phase = 3;
				} 
			}
			else if (phase == 3) 
			{
				dirVector = target2 - navAgent.transform.position;
				if (Vector3.Angle(dirVector,transform.forward) < 1) 
				{
					phase = 4;
				}
				else
				{
					if (dirVector != Vector3.zero) navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), newMove);
				}
			}
			else if (phase == 4) 
			{
				navAgent.GetComponent<Animation>().CrossFade("Idle00");

				if (startInterpreterWork)
				{
					startInterpreterWork = false;
					interpreter.ResetInterpreterWork();
					if (interpreter.timer1 <= 0 && interpreter.timer2 <= 0 && interpreter.timer3 <= 0 && !interpreter.cutscene) MGS.BlockPlayerInput(false);
					interpreter.playerAnimation = false;
				}
				phase = 0;
			}
		}
		else if (mode == 7)
		{
			// Mode 7 turns in place toward the object set by ActionObjWithoutWalk, then fires
			// OnMouse.
			if (phase == 1) 
			{
				navAgent.enabled = true;
				navAgent.Stop();
				if (Vector3.Angle(dirVector,transform.forward) < 1) 
				{
					navAgent.enabled = true;
					navAgent.GetComponent<Animation>().CrossFade("Idle00");
					phase = 0;

					SetAction((int)Enums.ActionTypes.OnMouse);
				}
				else
				{
					if (dirVector != Vector3.zero) navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), newMove);
				}	
			}
		}
		else if (mode == 8)
		{
			// Mode 8 computes a path to the character's own position and stops the agent when one
			// exists. Once facing, both mode and phase return to 0 and any flagged interpreter
			// work is released.
			if (phase == 1) 
			{
				navAgent.enabled = true;

				UnityEngine.AI.NavMeshPath navMeshPath = new UnityEngine.AI.NavMeshPath();

				if (navAgent.CalculatePath(transform.position, navMeshPath))
				{
					navAgent.Stop();
				}

				if (Vector3.Angle(dirVector,transform.forward) < 1) 
				{
					navAgent.enabled = true;
					navAgent.GetComponent<Animation>().CrossFade("Idle00", 0.2f);
					phase = 0;
					mode = 0;
					if (startInterpreterWork)
					{
						startInterpreterWork = false;
						interpreter.ResetInterpreterWork();
						if (interpreter.timer1 <= 0 && interpreter.timer2 <= 0 && interpreter.timer3 <= 0 && !interpreter.cutscene) MGS.BlockPlayerInput(false);
						interpreter.playerAnimation = false;
					}
				}
				else
				{
					if (dirVector != Vector3.zero) navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), newMove);
				}
			}
		}
	}

	public void ActionBG (Vector3 pTarget) {
		ActionBG(pTarget, true);
	}

	/// <summary>
	/// Starts a mode-1 walk to a ground point. If the character is already walking and the new
	/// direction is within rotateWhileRunAngle of the current one, it keeps moving and only the
	/// animation is refreshed. Otherwise it stops, plays a turn clip and turns in place first.
	/// </summary>
	public void ActionBG (Vector3 pTarget, bool runAllowed)
	{
		if (!dontMove)
		{
			if (phase == 2) oldDirection = dirVector;
			navAgent.enabled = true;
			target = pTarget;
			// The CalcPath search runs with target and agent both at minus baseOffset. Afterwards
			// both go back to y = 0, the height Update's distance checks use.
			target = new Vector3(target.x, navAgent.baseOffset * -1,target.z);
			navAgent.transform.position = new Vector3(navAgent.transform.position.x, navAgent.baseOffset * -1, navAgent.transform.position.z);
			target = CalcPath(target);
			target = new Vector3(target.x,0,target.z);
			navAgent.transform.position = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
			dirVector = target - navAgent.transform.position;

			// E.g. with runDistance 30, a target 40 units away runs at runSpeed 400 and one 25
			// units away walks at walkSpeed 150. runAllowed false always walks.
			if (dirVector.magnitude > runDistance && runAllowed)
			{
				run = true;
				navAgent.speed = runSpeed;
			}
			else
			{
				run = false;
				navAgent.speed = walkSpeed; 
			}

			navAgent.SetDestination(target);

			// With rotateWhileRunAngle 20, a new target 15 degrees off the heading keeps walking,
			// while 30 degrees off stops and turns. Keeping on leaves startPosition and the stall
			// counters at their earlier values.
			if (phase == 2 && Vector3.Angle(dirVector, oldDirection) < rotateWhileRunAngle)
			{
				mode = 1;
				if (!run) {
					
					walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Walk);

					navAgent.GetComponent<Animation>().CrossFade("Walk", 0.1f);
					navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Walk");
				}
				else {

					walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Run);

					navAgent.GetComponent<Animation>().CrossFade("Run", this.runFadeTime);
					navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Run");
				}
			}
			else
			{
				navAgent.enabled = false;
				mode = 1;
				phase = 1;
				SetTurnAni();
				//===================== Turn-Animation einsetzen
			}
		}
	}
	
	/// <summary>
	/// Walks to pObj, faces pClickObj and plays the object's interaction clip (mode 2).
	/// interactObjectIndex is stored even when dontMove or CData.skipRunning make the OnMouse
	/// action fire at once.
	/// </summary>
	public void ActionObj (GameObject pObj, GameObject pClickObj, int index)
	{

		if (phase == 2) oldDirection = dirVector;
		interactObjectIndex = index;

		if (!dontMove && !CData.skipRunning)
		{
			target = pObj.gameObject.transform.position;
			target = new Vector3(target.x, 0, target.z);
			target2 = pClickObj.gameObject.transform.position;
			target2 = new Vector3(target2.x, 0, target2.z);
			navAgent.enabled = true;
			navAgent.transform.position = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
			
			dirVector = target - navAgent.transform.position;
			dirVector = new Vector3(dirVector.x, 0, dirVector.z);
			if (dirVector.magnitude > runDistance)
			{
				run = true;
				navAgent.speed = runSpeed;
			}
			else
			{
				run = false;
				navAgent.speed = walkSpeed; 
			}
			
			// No SetDestination is issued here, since mode 2 phase 2 issues it every frame.
			if (phase == 2 && Vector3.Angle(dirVector, oldDirection) < rotateWhileRunAngle)
			{
				mode = 2;
				if (!run) {
					
					walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Walk);

					navAgent.GetComponent<Animation>().CrossFade("Walk", 0.1f);
					navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Walk");
				}
				else {
					
					walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Run);

					navAgent.GetComponent<Animation>().CrossFade("Run", this.runFadeTime);
					navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Run");
				}
			}
			else
			{
				navAgent.enabled = false;
				mode = 2;
				phase = 1;

				distance = Vector2.Distance(new Vector2(target.x,target.z), new Vector2(navAgent.transform.position.x,navAgent.transform.position.z));
				// No turn clip when already at the target, where phase 1 jumps straight to facing
				// pClickObj.
				if (distance > endOfWalkDistance) SetTurnAni();
				//===================== Turn-Animation einsetzen
			}
		}
		else
		{
			SetAction((int)Enums.ActionTypes.OnMouse);
		}
	}

	/// <summary>
	/// Same set-up as ActionObj but in mode 5: no clip, and OnMouse fires once pClickObj is faced.
	/// </summary>
	public void ActionObjWithoutAni (GameObject pObj, GameObject pClickObj)
	{
		if (phase == 2) oldDirection = dirVector;

		if (!dontMove && !CData.skipRunning)
		{
			target = pObj.gameObject.transform.position;
			target = new Vector3(target.x, 0, target.z);
			target2 = pClickObj.gameObject.transform.position;
			target2 = new Vector3(target2.x, 0, target2.z);
			navAgent.enabled = true;
			navAgent.transform.position = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
			
			dirVector = target - navAgent.transform.position;
			dirVector = new Vector3(dirVector.x, 0, dirVector.z);
			if (dirVector.magnitude > runDistance)
			{
				run = true;
				navAgent.speed = runSpeed;
			}
			else
			{
				run = false;
				navAgent.speed = walkSpeed; 
			}
			
			if (phase == 2 && Vector3.Angle(dirVector, oldDirection) < rotateWhileRunAngle)
			{
				mode = 5;
				if (!run) {

					walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Walk);

					navAgent.GetComponent<Animation>().CrossFade("Walk", 0.1f);
					navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Walk");
				}
				else {

					walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Run);

					navAgent.GetComponent<Animation>().CrossFade("Run", this.runFadeTime);
					navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Run");
				}
			}
			else
			{
				navAgent.enabled = false;
				mode = 5;
				phase = 1;

				distance = Vector2.Distance(new Vector2(target.x,target.z), new Vector2(navAgent.transform.position.x,navAgent.transform.position.z));
				if (distance > endOfWalkDistance) SetTurnAni();
				//===================== Turn-Animation einsetzen
			}
		}
		else
		{
			SetAction((int)Enums.ActionTypes.OnMouse);
		}
	}

	/// <summary>
	/// Turns in place toward pObj without enabling the agent. Mode 7 enables and stops it each
	/// frame.
	/// </summary>
	public void ActionObjWithoutWalk (GameObject pObj)
	{
		if (phase == 2) oldDirection = dirVector;

		if (!dontMove && !CData.skipRunning)
		{
			target = pObj.gameObject.transform.position;
			target = new Vector3(target.x, 0, target.z);
			navAgent.transform.position = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
			
			dirVector = target - navAgent.transform.position;
			dirVector = new Vector3(dirVector.x, 0, dirVector.z);
			if (dirVector.magnitude > runDistance)
			{
				run = true;
				navAgent.speed = runSpeed;
			}
			else
			{
				run = false;
				navAgent.speed = walkSpeed; 
			}
			
			mode = 7;
			phase = 1;

			distance = Vector2.Distance(new Vector2(target.x,target.z), new Vector2(navAgent.transform.position.x,navAgent.transform.position.z));
			if (distance > endOfWalkDistance) SetTurnAni();

		}
		else
		{
			SetAction((int)Enums.ActionTypes.OnMouse);
		}
	}


	public void LookObj (GameObject pObj, GameObject pClickObj) {
		LookObj(pObj, pClickObj, true);
	}

	/// <summary>
	/// With walkNeed false or CData.skipRunning, it turns in place toward pClickObj (mode 8) and
	/// arms startInterpreterWork. Otherwise it walks to pObj first (mode 3), or fires OnTouch at
	/// once under dontMove.
	/// </summary>
	public void LookObj (GameObject pObj, GameObject pClickObj, bool walkNeed)
	{
		//Neue Version, in der der Charakter dort hinläuft, wohin er zuerst gesehen hatte. Auf dem Weg zum Look läuft er noch:
		print("LookObj");
		if (phase == 2) oldDirection = dirVector;
		if (!walkNeed || CData.skipRunning) {
			print("WalkNeeded");
			target = pClickObj.gameObject.transform.position;
			target = new Vector3(target.x, 0, target.z);
			dirVector = target - navAgent.transform.position;
			dirVector = new Vector3(dirVector.x, 0, dirVector.z);
			startInterpreterWork = true;
			mode = 8;
			phase = 1;
			SetTurnAni();
		}
		else {
			if (!dontMove && !CData.skipRunning)
			{
				target = pObj.gameObject.transform.position;
				target = new Vector3(target.x, 0, target.z);
				target2 = pClickObj.gameObject.transform.position;
				target2 = new Vector3(target2.x, 0, target2.z);
				navAgent.enabled = true;
				navAgent.transform.position = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
				
				dirVector = target - navAgent.transform.position;
				dirVector = new Vector3(dirVector.x, 0, dirVector.z);
				if (dirVector.magnitude > runDistance)
				{
					run = true;
					navAgent.speed = runSpeed;
				}
				else
				{
					run = false;
					navAgent.speed = walkSpeed; 
				}
				
				// The agent stays disabled until mode 3 phase 1 faces the walk direction and
				// enables it.
				navAgent.enabled = false;
				mode = 3;
				phase = 1;
				
				distance = Vector2.Distance(new Vector2(target.x,target.z), new Vector2(navAgent.transform.position.x,navAgent.transform.position.z));
				if (distance > endOfWalkDistance) SetTurnAni();
				//===================== Turn-Animation einsetzen
			}
			else
			{
				SetAction((int)Enums.ActionTypes.OnTouch);
			}
		}
	}

	public void GoAndTurn (GameObject pObj, GameObject pClickObj) {
		GoAndTurn(pObj, pClickObj, true);
	}

	/// <summary>
	/// Walks to pObj and faces pClickObj with no action (mode 6), and does nothing when dontMove is
	/// set.
	/// </summary>
	public void GoAndTurn (GameObject pObj, GameObject pClickObj, bool runAllowed)
	{
		if (!dontMove)
		{
			if (phase == 2) oldDirection = dirVector;
			target = pObj.gameObject.transform.position;
			target = new Vector3(target.x, 0, target.z);
			target2 = pClickObj.gameObject.transform.position;
			target2 = new Vector3(target2.x, 0, target2.z);
			navAgent.enabled = true;
			navAgent.transform.position = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
			
			dirVector = target - navAgent.transform.position;
			dirVector = new Vector3(dirVector.x, 0, dirVector.z);
			if (dirVector.magnitude > runDistance && runAllowed)
			{
				run = true;
				navAgent.speed = runSpeed;
			}
			else
			{
				run = false;
				navAgent.speed = walkSpeed;
			}

			if (phase == 2 && Vector3.Angle(dirVector, oldDirection) < rotateWhileRunAngle)
			{
				mode = 6;
				if (!run) {

					walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Walk);

					navAgent.GetComponent<Animation>().CrossFade("Walk", 0.1f);
					navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Walk");
				}
				else {

					walkSoundPlayer.SetToAction(WalkSoundPlayer.WalkSoundAction.Run);

					navAgent.GetComponent<Animation>().CrossFade("Run", this.runFadeTime);
					navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Run");
				}
			}
			else
			{
				navAgent.enabled = false;
				mode = 6;
				phase = 1;
				
				distance = Vector2.Distance(new Vector2(target.x,target.z), new Vector2(navAgent.transform.position.x,navAgent.transform.position.z));
				if (distance > endOfWalkDistance) SetTurnAni();
				//===================== Turn-Animation einsetzen
			}
		}
	}

	/// <summary>
	/// Leaves target unchanged and aims the turn clip at target2, which holds pObj. OnTouch fires
	/// in mode 4 once it is faced.
	/// </summary>
	public void LookTurn (GameObject pObj) //gleich wie LookObj, nur ohne Laufen
	{
		if (!dontMove) 
		{
			target2 = pObj.gameObject.transform.position;
			target2 = new Vector3(target2.x, 0, target2.z);
			navAgent.transform.position = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
			
			dirVector = target2 - navAgent.transform.position;
			dirVector = new Vector3(dirVector.x, 0, dirVector.z);
			if (dirVector.magnitude > runDistance)
			{
				run = true;
				navAgent.speed = runSpeed;
			}
			else
			{
				run = false;
				navAgent.speed = walkSpeed; 
			}
			
			navAgent.enabled = false;
			mode = 4;
			phase = 1;
			SetTurnAni(false);
			//===================== Turn-Animation einsetzen
		}
		else
		{
			SetAction((int)Enums.ActionTypes.OnTouch);
		}
	}

	/// <summary>
	/// Forwards Data.actionSave and the trigger type, OnMouse or OnTouch, to the Interpreter found
	/// by name.
	/// </summary>
	public void SetAction (int para)
	{
		GameObject.Find("PanelInventory").GetComponent<Interpreter>().SetAction(Data.actionSave,para);
	}

	
	public void SetTurnAni()
	{
		SetTurnAni(true);
	}

	/// <summary>
	/// Only sets dirVector and plays a turn clip. Update's slerp does the rotation. walkTarget
	/// picks target, the walk destination, or target2, the object to face.
	/// </summary>
	public void SetTurnAni(bool walkTarget)
	{
		if (walkTarget) dirVector = target - navAgent.transform.position;
		else dirVector = target2 - navAgent.transform.position;
		
		dirVector = new Vector3(dirVector.x, 0, dirVector.z);
		float angle = Vector3.Angle(dirVector, transform.forward);
		// crossDot is positive when the target lies to the left: forward (0,0,1) and direction
		// (-1,0,0) give a cross of (0,1,0) and a dot of +1. Left turns use _NW, _W and _SW, and
		// right turns use _NO, _O and _SO.
		float crossDot = Vector3.Dot(Vector3.Cross(dirVector, transform.forward), transform.up);

		walkSoundPlayer.Stop();

		// Up to turnAniTreshold there is no turn clip. Below 45, 90 and 135 degrees the front,
		// side and rear-diagonal clips play. From 135 on the about-turn plays, as Turn_S2 when
		// crossDot is 0 or positive. E.g. 60 degrees to the left plays Turn_W.
		if (angle > this.turnAniTreshold)
		{
			if (angle < 45) 
			{
				if (crossDot > 0) navAgent.GetComponent<Animation>().CrossFade("Turn_NW");
				else navAgent.GetComponent<Animation>().CrossFade("Turn_NO");
			}
			else if (angle < 90)
			{
				if (crossDot > 0)
				{
					if (this.workaroundTurnW)
					{
						navAgent.GetComponent<Animation>().CrossFade("Turn_SW");
					}
					else
					{
						navAgent.GetComponent<Animation>().CrossFade("Turn_W");
					}
				}
				else navAgent.GetComponent<Animation>().CrossFade("Turn_O");
			}
			else if (angle < 135) 
			{
				if (crossDot > 0) navAgent.GetComponent<Animation>().CrossFade("Turn_SW");
				else navAgent.GetComponent<Animation>().CrossFade("Turn_SO");
			}
			else
			{
				if (crossDot < 0)
				{
					navAgent.GetComponent<Animation>().CrossFade("Turn_S1");
				}
				else
				{
					navAgent.GetComponent<Animation>().CrossFade("Turn_S2");
				}
			}
		}
		else {
			navAgent.GetComponent<Animation>().CrossFade("Idle00");
			print("Idle00");
		}
	}

	/// <summary>
	/// Halts like CancelAction but leaves Data.actionSave and the walk sound alone, and cross-fades
	/// to Idle00 only when that is the character's idle clip.
	/// </summary>
	public void StopAction () {
		target = new Vector3();
		mode = 0;
		phase = 0;
		navAgent.enabled = false;
		if (navAgent.GetComponent<SetCharacterAnimations>().idleAnimation == "Idle00") navAgent.GetComponent<Animation>().CrossFade("Idle00", 0.3f);
	}


	/// <summary>
	/// Pulls target toward an origin in 10-unit steps until the agent can compute a path to it. The
	/// origin is walkMeshCenter, else the walkMesh bounds centre, else the agent. With
	/// floor(distance / 10) tries, a target 35 units out is tried at 35, 25 and 15, and is returned
	/// at 5 unchecked if all fail. Under 10 units it is returned unchanged.
	/// </summary>
	public Vector3 CalcPath (Vector3 target) {
		UnityEngine.AI.NavMeshPath path = new UnityEngine.AI.NavMeshPath();

		Vector3 origin = new Vector3();
		if (MGS.walkMeshCenter != null) origin = MGS.walkMeshCenter.gameObject.transform.position;
		else if (MGS.walkMesh != null) origin = MGS.walkMesh.gameObject.GetComponent<Renderer>().bounds.center;
		else origin = navAgent.transform.position;

		// These locals hide the fields of the same names, which stay untouched. dirVector stays
		// fixed, so each failed try subtracts the same 10-unit step along the original line.
		Vector3 dirVector = target - origin;
		float distance = Vector3.Distance(target, origin);
		distance = Mathf.FloorToInt(distance / 10);

		float dist = 0;
		for (int i = 0; i < distance; i++) {
			if (navAgent.CalculatePath(target, path)) {
				Vector3[] points = new Vector3[path.corners.Length + 2];
				points [0] = origin;
				points [points.Length - 1] = target;
				for (int t = 0; t < path.corners.Length; t++)
				{
					points[t+1] = path.corners[t];
				}
				for (int t = 0; t < points.Length - 1; t++)
				{
					dist += Vector3.Distance(points[t], points[t + 1]);
				}
				// The summed length of origin, corners and target is only printed. The result is
				// the target that succeeded.
				print("dist = " + dist);
				
				return target;
			} else target -= Vector3.ClampMagnitude(dirVector, 10);
		}

		return target;
	}
}
