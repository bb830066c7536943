/*
 * Drives a player character through click-driven moves, using a NavMeshAgent, its Animation
 * component and a per-frame state machine keyed by mode and phase. Public entry methods such as
 * ActionBG, ActionObj, LookObj, GoAndTurn and LookTurn flatten positions to y = 0, store target,
 * target2 and dirVector, choose a mode, set phase to 1 and call SetTurnAni to start a turn clip.
 * Update then advances the phase each frame: turn in place until facing within 1 degree, walk with
 * the agent, turn toward the clicked object, then go idle and hand control back through the
 * Interpreter or SetAction. StopAction sets mode and phase back to 0, which makes Update do
 * nothing.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Globalization;

public class PlayerMovementNordabex : MonoBehaviour
{
    /// <summary>
    /// Update switches this on and off: off while the character turns in place by Slerp, on while
    /// it walks.
    /// </summary>
    public NavMeshAgent navAgent;
    public Vector3 target;	
    /// <summary>
    /// Position of the clicked object, flattened to y = 0, that the character turns toward after
    /// reaching target.
    /// </summary>
    public Vector3 target2;	
    /// <summary>
    /// Selects the Update branch: 1 walk to a ground point, 2 walk then play an interaction clip, 3
    /// walk then turn, 4 turn in place then SetAction(11), 5 walk and turn then SetAction(13), 6
    /// walk and turn, 7 turn in place then SetAction(13). For 0 or any other value, Update does
    /// nothing.
    /// </summary>
    public int mode;	
    /// <summary>
    /// Step within the current mode: 1 is the first turn, 2 the walk, higher values the final turn
    /// and action. No branch handles 0, so 0 means finished.
    /// </summary>
    public int phase;	
    /// <summary>
    /// Direction the Slerp turns toward. Entry methods flatten it to y = 0, so the facing check
    /// compares only the horizontal heading.
    /// </summary>
    public Vector3 dirVector;	
    public Vector3 dirVector2;	
    public float dist3;	
    public GameObject go;
    public float distance;
    /// <summary>
    /// Countdowns used only by mode 2. When timer1 runs out, SetAction(13) fires; when timer2 runs
    /// out, the character goes idle. Together they add up to the interaction clip's length.
    /// </summary>
    public float timer1;
    public float timer2;
    /// <summary>
    /// Flattened position from the previous mode-1 walking frame; the block checks measure each
    /// frame's movement against it.
    /// </summary>
    public Vector3 lastPosition;
    /// <summary>
    /// Flattened position where the mode-1 walk began; wayBlockedCounter counts only once the agent
    /// is more than startTreshold away from it.
    /// </summary>
    public Vector3 startPosition;
    /// <summary>
    /// Arrival radius. Because it is this small, a walk ends on distance only when the agent
    /// reaches the point almost exactly; mode 1 can also stop through its block counters.
    /// </summary>
    public float endOfWalkDistance = 0.00001f;
    /// <summary>
    /// Both counters start at -1 and are compared with == to their thresholds. wayBlockedCounter
    /// therefore ends a walk on its third counted frame (-1 to 2), and wayBlockedCounter2 on its
    /// sixth (-1 to 5). They are reset only when a walk starts or ends, not when the agent moves
    /// again.
    /// </summary>
    public int wayBlockedCounter = -1;
    public int wayBlockedCounter2 = -1;
    public int wayBlockedTreshold = 2;
    public int wayBlockedTreshold2 = 5;
    /// <summary>
    /// Movement below this many world units between two frames counts as standing still. The value
    /// is per frame, not per second.
    /// </summary>
    public float stopTreshold = 2;
    public float startTreshold = 20;
    /// <summary>
    /// Row of Data.aObj whose column 7 holds the clip name and timing for the mode-2 interaction.
    /// </summary>
    public int interactObjectIndex;
    /// <summary>
    /// When true, the end of modes 1, 3 and 6 resets the interpreter, clears MGS.blockInput and
    /// then clears this flag.
    /// </summary>
    public bool startInterpreterWork;
    /// <summary>
    /// When true, entry methods skip all movement. Most of them call SetAction straight away;
    /// GoAndTurn does nothing at all.
    /// </summary>
    public bool dontMove;
    public Interpreter interpreter;
    public MainGameScript MGS;
	
    /// <summary>
    /// Starts idle, with the agent disabled and mode 0. Walk and Idle00 are set to loop so a
    /// CrossFade holds them. The Interpreter and MainGameScript are found once by object name, so
    /// both objects must exist in the scene or these calls throw.
    /// </summary>
    public void Start()
    {
        target = new Vector3(0f,0f,0f);
        navAgent.enabled =false;
        navAgent.GetComponent<Animation>()["Walk"].wrapMode = WrapMode.Loop;
        navAgent.GetComponent<Animation>()["Idle00"].wrapMode = WrapMode.Loop;
        mode = 0;
        interpreter = GameObject.Find("PanelInventory").GetComponent<Interpreter>();
        MGS = GameObject.Find("Main").GetComponent<MainGameScript>();
    }

    public void Update()
    {
        //walk & rotate mode
        if (mode == 1)
		{
			// Each frame Slerp covers 5 * deltaTime of the remaining angle, so the turn slows as
			// it nears the end. Once the character faces within 1 degree, the agent is enabled and
			// walking starts.
			if (phase == 1)
			{	
				if (dirVector != Vector3.zero){
					navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
							Quaternion.LookRotation(dirVector), 5 * Time.deltaTime);
				}
				if (Vector3.Angle(dirVector, transform.forward) < 1) {
					navAgent.enabled =true;
					navAgent.GetComponent<Animation>().CrossFade("Walk", 0.3f);
                    navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Walk");
					phase = 2;
                    Data.walk = true;
                    // Records the flattened start point for the startTreshold test, and resets the
                    // counters so each new walk counts from -1.
                    startPosition = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
                    wayBlockedCounter = -1;
                    wayBlockedCounter2 = -1;
					return;
					}
			} else if (phase == 2) {
				// The destination is sent again on every walking frame.
				navAgent.SetDestination(target);
				distance = Vector3.Distance(target, navAgent.transform.position);
				// Counts frames in which the agent moved less than stopTreshold since the last
				// frame, but only once it is over startTreshold from its start. Example: 25 units
				// out and moving 0.1 per frame, three such frames take the counter from -1 to 2
				// and end the walk.
				if (Vector3.Distance(new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z), lastPosition) < stopTreshold &&
                    Vector3.Distance(new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z), startPosition) > startTreshold)
                {
					wayBlockedCounter += 1;
				}
                // The same test without the start-distance condition, so a stall right at the
                // start still ends the walk after six frames.
                if (Vector3.Distance(new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z), lastPosition) < stopTreshold)
                {
                    wayBlockedCounter2 += 1;
                }
				if (distance < endOfWalkDistance || wayBlockedCounter == wayBlockedTreshold || wayBlockedCounter2 == wayBlockedTreshold2) 
					{
                    wayBlockedCounter = -1;
                    wayBlockedCounter2 = -1;
                    navAgent.enabled = false;
					navAgent.GetComponent<Animation>().CrossFade("Idle00", 0.3f);
                    phase = 0;
                    Data.walk = false;
                    if (startInterpreterWork)
                    {
                        interpreter.ResetInterpreterWork();
                        startInterpreterWork = false;
                        MGS.blockInput = false;
                    }
				}
				// Stored after the checks, so the next frame compares against this frame's
				// position.
				lastPosition = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
			}
		} else 

		//walk & interact mode = mode 2
		if (mode == 2)
		{
			if (phase == 1) 
			{
				// If the character is already at target, phase becomes 3, but the facing check
				// below can still set phase 2 in the same frame.
				distance = Vector3.Distance(target, navAgent.transform.position);
				if (distance < endOfWalkDistance) {phase = 3;}
				
				if (dirVector != Vector3.zero){
					navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
							Quaternion.LookRotation(dirVector), 5 * Time.deltaTime);
				}
				if (Vector3.Angle(dirVector, transform.forward) < 1) {
					navAgent.enabled =true;
					navAgent.GetComponent<Animation>().CrossFade("Walk");
                    navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Walk");
					phase = 2;
                    Data.walk = true;
					return;
					}					
					} else if (phase == 2) {
				navAgent.SetDestination(target);
				// Modes 2, 3 and 5 measure arrival with the planar distance; modes 1 and 6 use the
				// 3D distance to a target whose y is 0.
				distance = Vector2.Distance(new Vector2(target.x, target.z),new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
				if (distance < endOfWalkDistance) {
                    navAgent.enabled = false;
					// SetTurnAni runs while phase is still 2, so it picks the turn clip toward
					// target2.
					SetTurnAni();			
					phase = 3;
                    Data.walk = false;
				}
			} else if (phase == 3) {
				// Recomputed every frame, because both the position and the facing change during
				// the turn.
				dirVector = target2 - transform.position;
				if (dirVector != Vector3.zero){
					navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
						Quaternion.LookRotation(dirVector), 5 * Time.deltaTime);
				}
				if (Vector3.Angle(dirVector, transform.forward) < 1) {

					phase = 4;
				}
			} else if (phase == 4) {
                // set animation
				string anim;
				// Column 7 has the form clip,percent. All spaces are removed, then the text is
				// split on commas. Example: "Pick up, 30" becomes "Pickup,30", which gives clip
				// Pickup and percent 30.
				string[] sub = Data.aObj[interactObjectIndex,7].Split(' ');
				anim = string.Join("",sub);
				sub = anim.Split(',');
				string[] sub2 = sub[0].Split(' ');
				sub[0] = string.Join("",sub2);
				// An empty clip part falls back to Interact_m_01. The literal NoAni plays no clip
				// and fires SetAction(13) at once.
				if (sub[0] == "") {
					anim = "Interact_m_01";
				} else {
					anim = sub[0];
				}
				
				if (anim != "NoAni")
				{
					navAgent.GetComponent<Animation>().CrossFade(anim);
    				navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation(anim);
                    
					// set timer
					AnimationClip clip = navAgent.GetComponent<Animation>()[anim].clip;
					// The percent splits the clip's length. With a 2 s clip and 30, timer1 is 0.6
					// s and timer2 is 1.4 s; with no percent, each gets half. The percent is
					// parsed as an invariant-culture number, so it must use a dot as the decimal
					// point.
					if (sub.Length > 1 && sub[1] != ""){
						timer1 = clip.length * (float.Parse(sub[1], CultureInfo.InvariantCulture) / 100);
						timer2 = clip.length * ((100 - float.Parse(sub[1], CultureInfo.InvariantCulture)) / 100);
					}else {timer1 = clip.length/2; timer2 = clip.length/2;}			
					phase = 5;
				} else {
					phase = 0;  
					SetAction(13);//txt
					}
                } else if (phase == 5) {timer1 = timer1 - Time.deltaTime; if (timer1 <= 0) {SetAction(13);//txt
						phase = 6; }} else if (phase == 6) {timer2 = timer2 - Time.deltaTime; if (timer2 <= 0) {
						navAgent.GetComponent<Animation>().CrossFade("Idle00");
						interpreter.ResetInterpreterWork();
						phase = 0;
						return;}}
						} else
	//look at objects in the background = mode 3
		if (mode == 3)
		{
			if (phase == 1) 
			{
				distance = Vector3.Distance(target, navAgent.transform.position);
				if (distance < endOfWalkDistance) {phase =3;}
				
				if (dirVector != Vector3.zero){
					navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
							Quaternion.LookRotation(dirVector), 5 * Time.deltaTime);
				}
				if (Vector3.Angle(dirVector, transform.forward) < 1) {
					navAgent.enabled =true;
					navAgent.GetComponent<Animation>().CrossFade("Walk");
    				navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Walk");
					phase = 2;
					return;
					}					
			} else if (phase == 2) {
				// The destination keeps the agent's current height instead of target's y of 0.
				navAgent.SetDestination(new Vector3(target.x, navAgent.transform.position.y, target.z));
				distance = Vector2.Distance(new Vector2(target.x, target.z),new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
				if (distance < endOfWalkDistance) {
                    navAgent.enabled = false;
					SetTurnAni();
					phase = 3;
				}
			} else if (phase == 3) {
				// The facing uses target2 at the agent's own height, so only the horizontal
				// direction counts.
				dirVector = new Vector3(target2.x, navAgent.transform.position.y, target2.z) - navAgent.transform.position;
				// Unlike modes 2, 5 and 6, the facing test runs before the Slerp and every step
				// returns. Reaching the angle and rotating therefore never happen in the same
				// frame.
				if (Vector3.Angle(dirVector, transform.forward) < 1)
				{					phase = 4;					return;				}
				if (dirVector != Vector3.zero){
					navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
						Quaternion.LookRotation(dirVector), 5 * Time.deltaTime);
						return;
				}
			} else if (phase == 4) { 
                navAgent.GetComponent<Animation>().CrossFade("Idle00");
                // Control goes back one of two ways: reset the interpreter and unblock input, or
                // call SetAction(11).
                if (startInterpreterWork)
                {
                    startInterpreterWork = false;
                    interpreter.ResetInterpreterWork();
                    MGS.blockInput = false;
                }
                else
                {
                    SetAction(11);
                }
				phase = 0;
				}
				} else
		//walk and check path
		if (mode == 4) 
		{
			// Turns in place without walking. Each frame the agent is enabled and stopped while
			// Slerp turns the transform; once the character faces within 1 degree, phase goes to 0
			// and SetAction(11) fires.
			if (phase == 1) {
				navAgent.enabled = true;
				navAgent.Stop();
				if (Vector3.Angle(dirVector, transform.forward) < 1) {
					navAgent.enabled =true;
					phase = 0;
					SetAction(11);
					return;
					}			
					if (dirVector != Vector3.zero){
						navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
								Quaternion.LookRotation(dirVector), 5 * Time.deltaTime);
					}
				
				return;
			}
		} else
		//walkonly = mode 5
		if (mode == 5)
		{
			if (phase == 1) 
			{
				distance = Vector2.Distance(new Vector2(target.x, target.z),new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
				if (distance < endOfWalkDistance) {phase = 3;}
				
				if (dirVector != Vector3.zero){
					navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
							Quaternion.LookRotation(dirVector), 5 * Time.deltaTime);
				}
				if (Vector3.Angle(dirVector, transform.forward) < 1) {
					navAgent.enabled =true;
					navAgent.GetComponent<Animation>().CrossFade("Walk");
    				navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Walk");
					phase = 2;
                    Data.walk = true;
					return;
					}					
					} else if (phase == 2) {
				navAgent.SetDestination(target);
				distance = Vector2.Distance(new Vector2(target.x, target.z),new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
				if (distance < endOfWalkDistance) {
                    navAgent.enabled = false;
					SetTurnAni();
					phase = 3;
                    Data.walk = false;
					}
					} else if (phase == 3) {
				dirVector = target2 - transform.position;
				if (dirVector != Vector3.zero){
					navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
						Quaternion.LookRotation(dirVector), 5 * Time.deltaTime);
				}
				if (Vector3.Angle(dirVector, transform.forward) < 1) 
				{					
					// Phase 4 has no branch in mode 5, so after this Update does nothing until an
					// entry method or StopAction resets mode and phase.
					SetAction(13);//txt
					
					phase = 4;
				}
			}
		}
		else
    //go and turn = mode 6
        if (mode == 6)
	    {
		    if (phase == 1) 
		    {
	            distance = Vector2.Distance(new Vector2(target.x, target.z),new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
    	        if (distance < endOfWalkDistance) {phase = 3;}
			    if (dirVector != Vector3.zero){
				    navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
						    Quaternion.LookRotation(dirVector), 5 * Time.deltaTime);
			    }
			    if (Vector3.Angle(dirVector, transform.forward) < 1) {
				    navAgent.enabled =true;
				    navAgent.GetComponent<Animation>().CrossFade("Walk");
                    navAgent.GetComponent<SetCharacterAnimations>().SetPlayingAnimation("Walk");
				    phase = 2;
				    return;
				    }					
		    } else 
            if (phase == 2) {
				    navAgent.SetDestination(target);
				    distance = Vector3.Distance(target, navAgent.transform.position);
				    if (distance < endOfWalkDistance) {
                        navAgent.enabled = false;
					    SetTurnAni();
					    phase = 3;
				    }
			    } else if (phase == 3) {
				    dirVector = target2 - transform.position; 
				    // Phase 4 is set, but the Slerp below still runs this frame. Phase 4 then goes
				    // idle and resets the interpreter only when startInterpreterWork is set, with
				    // no SetAction call.
				    if (Vector3.Angle(dirVector, transform.forward) < 1) 
				    {					
				        phase = 4;
				    }
				    if (dirVector != Vector3.zero){
					    navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
						    Quaternion.LookRotation(dirVector), 5 * Time.deltaTime);
			    }
			    } else if (phase == 4) {
                    navAgent.GetComponent<Animation>().CrossFade("Idle00");
                    if (startInterpreterWork)
                    {
                        startInterpreterWork = false;
                        interpreter.ResetInterpreterWork();
                        MGS.blockInput = false;
                    }
					phase = 0;
			    } 
            }
		    else
        if (mode == 7) 
	    {
		    // Works like mode 4 but ends with SetAction(13).
		    if (phase == 1) {
			    navAgent.enabled = true;
				navAgent.Stop();
			    if (Vector3.Angle(dirVector, transform.forward) < 1) {
				    navAgent.enabled =true;
				    phase = 0;
				    SetAction(13);
				    return;
				    }			
				    if (dirVector != Vector3.zero){
						navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
								Quaternion.LookRotation(dirVector), 5 * Time.deltaTime);
					}				
			}
		} 
	}
    /// <summary>
    /// Starts a mode-1 walk to a ground point; the whole move is skipped under dontMove. CalcPath
    /// runs while the agent is enabled. dirVector is not set here: SetTurnAni computes it from
    /// target, because phase is already 1.
    /// </summary>
    public void ActionBG(Vector3 pTarget)
    {
        if (!dontMove) { 
            	target = pTarget;
	            target.y = 0;
	            navAgent.enabled = true;
        	    navAgent.transform.position = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
	            // CalcPath may pull the target toward the agent, so y is cleared again.
	            target = CalcPath(target);
                target.y = 0;
	            navAgent.SetDestination(target);
        	    navAgent.enabled = false;
        	    mode = 1;
	            phase = 1;
		SetTurnAni();
         }
    }
	
	/// <summary>
	/// Starts mode 2 toward pObj, then turns to pClickObj. interactObjectIndex is stored even under
	/// dontMove, but only phase 4 reads it.
	/// </summary>
	public void ActionObj(
                                    GameObject pObj,
                                    GameObject pClickObj,
                                    int index) 
	{
		interactObjectIndex = index;
        if (!dontMove) {
            target = pObj.gameObject.transform.position;
            target.y = 0;
            target2 = pClickObj.gameObject.transform.position;
            target2.y = 0;
            navAgent.enabled = true;
            navAgent.transform.position = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
            dirVector = target - navAgent.transform.position;
            dirVector.y = 0;
            navAgent.enabled = false;
            mode = 2;
            phase = 1;
            SetTurnAni();
        } else { // dont move!!
		    SetAction(13);//txt
	    }
    }
	
	/// <summary>
	/// Same setup as ActionObj but with mode 5, so it walks and turns, then calls SetAction(13)
	/// without any interaction clip.
	/// </summary>
	public void ActionObjWithoutAni(GameObject pObj, GameObject pClickObj) 
    {
        if (!dontMove) {
            target = pObj.gameObject.transform.position;
            target.y = 0;
            target2 = pClickObj.gameObject.transform.position;
            target2.y = 0;
            navAgent.enabled = true;
            navAgent.transform.position = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
            dirVector = target - navAgent.transform.position;
            dirVector.y = 0;
            navAgent.enabled = false;
            mode = 5;
            phase = 1;
            SetTurnAni();
        }
        else
        { // dont move!!
            SetAction(13); //txt
        }
    }
	
	/// <summary>
	/// Sets up mode 7, a turn toward pObj without walking. target2 is left unchanged and the agent
	/// is not enabled here; mode 7's phase 1 enables it.
	/// </summary>
	public void ActionObjWithoutWalk(GameObject pObj) 
    {
        if (!dontMove) {
            target = pObj.gameObject.transform.position;
            target.y = 0;
            navAgent.transform.position = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
            dirVector = target - navAgent.transform.position;
            dirVector.y = 0;
            mode = 7;
            phase = 1;
            SetTurnAni();
        } else { // dont move!!
            SetAction(13); //txt
	   }
    }
	
	/// <summary>
	/// Sets up mode 3: walk to pObj, turn to pClickObj, then hand back. Under dontMove it calls
	/// SetAction(11) at once.
	/// </summary>
	public void LookObj(GameObject pObj, GameObject pClickObj) 
	{
        if (!dontMove) {
		    target = pObj.gameObject.transform.position;
		    target.y = 0;
            target2 = pClickObj.gameObject.transform.position;
            target2.y = 0;
            navAgent.enabled = true;
	        navAgent.transform.position = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
		    dirVector = target - navAgent.transform.position;
		    dirVector.y = 0;
		    navAgent.enabled = false;
		    mode = 3;
		    phase = 1;
		    SetTurnAni();
        } else { // dont move!!
		    SetAction(11);//txt
	    }
	}
	
	/// <summary>
	/// Sets up mode 6. Under dontMove nothing happens and no SetAction is called.
	/// </summary>
	public void GoAndTurn(
                            GameObject pObj,
                            GameObject pClickObj) 
    {
        if (!dontMove) {
            target = pObj.gameObject.transform.position;
            target.y = 0;
            target2 = pClickObj.gameObject.transform.position;
            target2.y = 0;
            navAgent.enabled = true;
	        navAgent.transform.position = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
		    dirVector = target - navAgent.transform.position;
		    dirVector.y = 0;
		    navAgent.enabled = false;
		    mode = 6;
		    phase = 1;
		    SetTurnAni();
	    }
    }
	
	/// <summary>
	/// Sets up mode 4, which always ends with SetAction(11). The look flag only matters under
	/// dontMove, where it chooses between 11 and 13.
	/// </summary>
	public void LookTurn(GameObject pObj, bool look) 
    {
        if (!dontMove) {
            target = pObj.gameObject.transform.position;
            target.y = 0;
            navAgent.transform.position = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
            dirVector = target - navAgent.transform.position;
            dirVector.y = 0;
            mode = 4;
            phase = 1;
            SetTurnAni();
        } else { // dont move!!
			if (look)
			{
		    	SetAction(11);//txt
			} else
			{
		    	SetAction(13);//txt
	 		}
	    }
    }

    /// <summary>
    /// Finds the Interpreter by object name on every call and passes it Data.actionSave with para.
    /// Look paths pass 11 and interaction paths pass 13.
    /// </summary>
    public void SetAction(int para)
    {
        GameObject.Find("PanelInventory").GetComponent<Interpreter>().SetAction(Data.actionSave, para);
    }
	
	/// <summary>
	/// Picks a turn clip from the planar angle to target, or to the clicked object in target2 when
	/// called on arrival in phase 2: under 45° NW/NO, under 90° W/O, under 135° SW/SO, otherwise
	/// S1/S2. A target at 100° gives Turn_SW or Turn_SO. The sign of the cross product's up part
	/// chooses the side. The last band tests the opposite sign.
	/// </summary>
	public void SetTurnAni() 
	{
		// target2 is used only for the arrival call in phase 2. Entry methods call this with phase
		// 1, so they get target and dirVector is rewritten.
		dirVector = ((phase == 2) ? target2 : target) - navAgent.transform.position;
        dirVector.y = 0;
		float Angle = Vector3.Angle(dirVector, transform.forward);
		// Worked example: with forward (0,0,1) and a target straight to the left at (-1,0,0), the
		// up part of the cross product is 1 and the angle is exactly 90. The Angle < 90 test
		// fails, so Turn_SW plays.
		float direction = Vector3.Dot(Vector3.Cross(dirVector, transform.forward), transform.up);
		if (Angle < 45){
				if (direction > 0) {
					navAgent.GetComponent<Animation>().CrossFade("Turn_NW");
				} else {
					navAgent.GetComponent<Animation>().CrossFade("Turn_NO");
				}
		} else if (Angle < 90) {
				if (direction > 0) {
					navAgent.GetComponent<Animation>().CrossFade("Turn_W");
				} else {
					navAgent.GetComponent<Animation>().CrossFade("Turn_O");
				}
		} else if (Angle < 135) {
			if (direction > 0) {
				navAgent.GetComponent<Animation>().CrossFade("Turn_SW");
			} else {
				navAgent.GetComponent<Animation>().CrossFade("Turn_SO");
			}		
		} else {
			if (direction < 0) {
				navAgent.GetComponent<Animation>().CrossFade("Turn_S1");
			} else {
				navAgent.GetComponent<Animation>().CrossFade("Turn_S2");
			}					
		}
	
	}

	/// <summary>
	/// Cancels any move, since mode and phase 0 leave Update idle. Data.walk, the timers and
	/// startInterpreterWork are left unchanged.
	/// </summary>
	public void StopAction() 
	{
		target = new Vector3(0f,0f,0f);
		mode = 0;
		phase = 0;
        navAgent.enabled = false;
		navAgent.GetComponent<Animation>().CrossFade("Idle00", 0.3f);
	}
	
    /// <summary>
    /// Tries the target, then moves it 10 units at a time toward the agent, up to
    /// floor(distance/10) tries. It returns the first point CalculatePath accepts. A point 35 units
    /// away is tried at 35, 25 and 15, and else 5 is returned. Under 10 units the loop never runs
    /// and the target comes back unchanged. dist is only printed.
    /// </summary>
    public Vector3 CalcPath(Vector3 target) 
    {
        NavMeshPath path = new NavMeshPath();
        // toTarget is fixed before the loop, so each retry steps back along the original line by
        // at most 10 units.
        Vector3 toTarget = target - navAgent.transform.position;
        float tries = Vector3.Distance(target, navAgent.transform.position);
        tries = Mathf.FloorToInt(tries / 10.0f);
        float dist = 0;

        for (int i = 0; i < tries; i++) {
            if (navAgent.CalculatePath(target, path))
            {
                // Places the agent position before path.corners and the target after them, then
                // sums the segment lengths between neighbours.
                Vector3[] allWayPoints = new Vector3[path.corners.Length + 2];
                allWayPoints[0] = navAgent.transform.position;
                allWayPoints[allWayPoints.Length - 1] = target;

                for (int j = 0; j < path.corners.Length; j++) {
                    allWayPoints[j + 1] = path.corners[j];
                }

                for (int j = 0; j < allWayPoints.Length - 1; j++)
                {
                    dist += Vector3.Distance(allWayPoints[j], allWayPoints[j + 1]);
                }
                print("dist = " + dist);
                return target;
            }
            target = target - Vector3.ClampMagnitude(toTarget, 10);
        }
        return target;
	}
}
