/*
 * Runs a small command script language stored as strings in column data of Data.aObj: PushOrder
 * cuts a script at '#' into commands, tags each with the object indices that started it and
 * appends them to the aOrder queue, and SetOrder takes them off the front and dispatches each by
 * its name prefix. A command that leaves Data.interpreterWork false pauses the queue, and Update
 * calls SetOrder again once a timer action sets it true. The orderActive flag, driven by if(, else
 * and endif, skips commands inside a branch whose condition evaluated false. Conditions are parsed
 * by auswert and undOder over the values in column 3 of Data.aObj, which SaveGame and LoadGame
 * also write to and read from PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Globalization;

public class InterpreterLoadSave : MonoBehaviour {
	public GameObject PanelInventory;
	public GameObject go;
	public GameObject icon;
	/// <summary>
	/// The index, indUnder and indKombi fields are overwritten from every entry SetOrder dequeues,
	/// so they always hold the indices of the command being run; NewObj reads index and indUnder
	/// from them.
	/// </summary>
	public int index;
	public int indUnder;
	public int indKombi;
	/// <summary>
	/// Scratch array reused by most methods to strip characters: splitting on one character and
	/// joining with "" removes every occurrence of it.
	/// </summary>
	public string[] help;
	public AudioSource aSource;
	public AudioClip aClip;
	public GameObject soundObject;
	/// <summary>
	/// Queue of pending entries, each in the form "index#indUnder#indKombi#command"; entries stay
	/// here while the interpreter is paused.
	/// </summary>
	public List<string> aOrder = new List<string>();
	/// <summary>
	/// False while inside an if( branch whose condition failed; SetOrder then skips every command
	/// except else and endif.
	/// </summary>
	public bool orderActive = true;
	public GameObject goTextPanel;
	public GameObject goText;
	public Rect rect;
	/// <summary>
	/// The timers count down in seconds; -1 means idle. timer2 and timer3 fire an action when they
	/// expire, while timer1 is only reset to -1 and triggers nothing.
	/// </summary>
	public float timer1  = -1f;
	public float timer2  = -1f;
	public float timer3  = -1f;
	public AudioSource music1;
	public AudioSource music2;
	public AudioSource atmo1;
	public AudioSource atmo2;
	public MainGameScript MGS;

	/// <summary>
	/// Requires Data.MGS to be assigned already, because the five audio sources are added to the
	/// GameObject of its audioSource.
	/// </summary>
	public void Start() {
		PanelInventory = GameObject.Find("PanelInventory");

		MGS = Data.MGS;
		soundObject = MGS.audioSource.gameObject;

		// aSource plays the spoken audio for panel text; music1, music2, atmo1 and atmo2 are
		// looped channels, so a new clip on one of them replaces the one it was playing.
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

		goTextPanel = GameObject.Find("GUI-TextPanel");
		goText = GameObject.Find("GUI-Text");
	}

	/// <summary>
	/// Resumes the queue every frame for as long as the interpreter is not paused, then advances
	/// the timers.
	/// </summary>
	public void Update() {
		if (Data.interpreterWork) {
			SetOrder();
		}
		
		// A timer above zero counts down; on the first frame it is at or below zero but still
		// above -1 it is set to -1 and its action runs once. Example: timer2 = 0.02 with a frame
		// time of 0.03 becomes -0.01, and on the next frame TimerAction2 fires.
		if (timer1 > 0) {
			timer1 -= Time.deltaTime;
		} else if (timer1 > -1) {
			timer1 = -1;
		}
		
		if (timer2 > 0) {
			timer2 -= Time.deltaTime;
		} else if (timer2 > -1) {
			timer2 = -1;
			TimerAction2();
		}
		
		if (timer3 > 0) {
			timer3 -= Time.deltaTime;
		} else if (timer3 > -1) {
			timer3 = -1;
			TimerAction3();
		}
	}

	/// <summary>
	/// Runs when the time for a panel text has elapsed: it clears the text and lets the queue
	/// continue.
	/// </summary>
	public void TimerAction2() {
		print("ILS1");
		Data.interpreterWork = true;
		ResetPanelText();
	}

	/// <summary>
	/// Runs after a player animation started by PlayAni has had its clip length: it returns the
	/// player to Idle00 and lets the queue continue.
	/// </summary>
	public void TimerAction3() {
		Data.MGS.Player.gameObject.GetComponent<Animation>().CrossFade("Idle00");
		print("ILS2");
		Data.interpreterWork = true;
	}

	/// <summary>
	/// Reads the script at row pIndex and column col, and tags its commands with pIndex in all
	/// three index slots.
	/// </summary>
	public void SetAction(int pIndex, int col) {
		PushOrder(pIndex, pIndex, pIndex, Data.aObj[pIndex, col]);
	}

	/// <summary>
	/// Used for combinations: the script is read from row pIndKombi, while all three indices are
	/// kept for NewObj.
	/// </summary>
	public void SetAction(int pIndex, int pIndUnder, int pIndKombi, int col) {
		PushOrder(pIndex, pIndUnder, pIndKombi, Data.aObj[pIndKombi, col]);
	}

	/// <summary>
	/// ResetPanelText runs first, so any text on screen and its voice stop and the interpreter is
	/// unpaused before the new commands are queued.
	/// </summary>
	public void PushOrder(int pIndex, int pIndUnder, int pIndKombi, string s) {
		ResetPanelText();
		// Removes every carriage return from the script, then drops a single leading quote
		// character.
		help = s.Split(new char[] {"\r"[0]});
		s = string.Join("", help);
		if (s.Length > 0) {
			if (s.Substring(0, 1) == "\"") {
				s = s.Substring(1);
			}
		}
		// Empty pieces are skipped, so "\"text(Hi)##addInv(5)" read from row 3 queues only
		// "3#3#3#text(Hi)" and "3#3#3#addInv(5)".
		string[] ss = s.Split(new char[] {"#"[0]});
		for (int i = 0; i < ss.Length; i++) {
			if (ss[i] != "") {
				aOrder.Add(pIndex + "#" + pIndUnder + "#" + pIndKombi + "#" + ss[i]);
			}
		}
		SetOrder();
	}

	/// <summary>
	/// Handles queued entries in order until the queue is empty or a command pauses the
	/// interpreter; the remaining entries wait for the next call.
	/// </summary>
	public void SetOrder() {
		while (aOrder.Count > 0) {
			string s = aOrder[0];
			aOrder.RemoveAt(0);
			string order;
			string[] ss = s.Split(new char[] {"#"[0]});
			index = int.Parse(ss[0]);
			indUnder = int.Parse(ss[1]);
			indKombi = int.Parse(ss[2]);
			order = ss[3];
			
			//##INT-BEFEHLSSATZ_ANFANG##
			if (order.Length == 4 && order.Substring(0, 4) == "else") {
				// else and endif are tested before orderActive, so they still take effect inside a
				// skipped branch, which is how a skipped branch is left again.
				SetElse();
			} else if (order.Length == 5 && order.Substring(0, 5) == "endif") {
				SetEndif();
			}
			// An if( met while orderActive is false is skipped and not evaluated.
			if (orderActive) {
				if (order.Length != 4 || !(order.Substring(0, 4) == "else")) {
					if (order.Length != 5 || !(order.Substring(0, 5) == "endif")) {
						// Each prefix test demands a length strictly greater than the prefix, so a
						// bare prefix such as "quit(" with nothing after it matches nothing and
						// reaches the plain-text branch. The argument passed on is everything
						// after the prefix, including the closing parenthesis, which each handler
						// strips itself.
						if (order.Length > 5 && order.Substring(0, 5) == "text(") {
							SetText(order.Substring(5));
						} else if (order.Length > 3 && order.Substring(0, 3) == "if(") {
							SetIf(order.Substring(3));
						} else if (order.Length > 8 && order.Substring(0, 8) == "restart(") {
							StartCoroutine(SetRestart(order.Substring(8)));
						} else if (order.Length > 9 && order.Substring(0, 9) == "loadGame(") {
							LoadGame(order.Substring(9));
						} else if (order.Length > 9 && order.Substring(0, 9) == "saveGame(") {
							SaveGame(order.Substring(9));
						} else if (order.Length > 10 && order.Substring(0, 10) == "playSound(") {
							PlaySound(order.Substring(10));
						} else if (order.Length > 11 && order.Substring(0, 11) == "playMusic1(") {
							PlayMusic1(order.Substring(11));
						} else if (order.Length > 11 && order.Substring(0, 11) == "playMusic2(") {
							PlayMusic2(order.Substring(11));
						} else if (order.Length > 10 && order.Substring(0, 10) == "playAtmo1(") {
							PlayAtmo1(order.Substring(10));
						} else if (order.Length > 10 && order.Substring(0, 10) == "playAtmo2(") {
							PlayAtmo2(order.Substring(10));
						} else if (order.Length > 9 && order.Substring(0, 9) == "stopAtmo(") {
							StopAtmo();
						} else if (order.Length > 8 && order.Substring(0, 8) == "playAni(") {
							PlayAni(order.Substring(8));
						} else if (order.Length > 15 && order.Substring(0, 15) == "playTextureAni(") {
							PlayTextureAni(order.Substring(15));
						} else if (order.Length > 20 && order.Substring(0, 20) == "setTexturePageFrame(") {
							SetTexturePageFrame(order.Substring(20));
						} else if (order.Length > 10 && order.Substring(0, 10) == "scrollInv(") {
							ScrollInv(order.Substring(10));
						} else if (order.Length > 11 && order.Substring(0, 11) == "InvVisible(") {
							InvVisible(order.Substring(11));
						} else if (order.Length > 5 && order.Substring(0, 5) == "goTo(") {
							GoTo(order.Substring(5));
						} else if (order.Length > 10 && order.Substring(0, 10) == "playVideo(") {
							PlayVideo(order.Substring(10));
						} else if (order.Length > 12 && order.Substring(0, 12) == "setPosition(") {
							SetPosition(order.Substring(12));
						} else if (order.Length > 12 && order.Substring(0, 12) == "startDialog(") {
							StartDialog(order.Substring(12));
						} else if (order.Length > 10 && order.Substring(0, 10) == "endDialog(") {
							EndDialog();
						} else if (order.Length > 11 && order.Substring(0, 11) == "playDialog(") {
							PlayDialog(order.Substring(11));
						} else if (order.Length > 8 && order.Substring(0, 8) == "objView(") {
							ObjView(order.Substring(8));
						} else if (order.Length > 12 && order.Substring(0, 12) == "objViewBack(") {
							ObjViewBack();
						} else if (order.Length > 12 && order.Substring(0, 12) == "closeupBack(") {
							CloseupBack();
						} else if (order.Length > 7 && order.Substring(0, 7) == "setCam(") {
							SetCam(order.Substring(7));
						} else if (order.Length > 11 && order.Substring(0, 11) == "setCamMove(") {
							SetCamMove(order.Substring(11));
						} else if (order.Length > 5 && order.Substring(0, 5) == "quit(") {
							SetQuit();
						} else if (order.Length > 10 && order.Substring(0, 10) == "loadScene(") {
							StartCoroutine(LoadScene(order.Substring(10)));
						} else if (order.Length > 4 && order.Substring(0, 4) == "set(") {
							Set(order.Substring(4));
						} else if (order.Length > 7 && order.Substring(0, 7) == "newObj(") {
							NewObj(order.Substring(7));
						} else if (order.Length > 7 && order.Substring(0, 7) == "addInv(") {
							AddInv(order.Substring(7));
						} else if (order.Length > 7 && order.Substring(0, 7) == "subInv(") {
							SubInv(order.Substring(7));
						} else if (order.Length > 7 && order.Substring(0, 7) == "setVar(") {
							SetVar(order.Substring(7));
						} else if (order.Length > 8 && order.Substring(0, 8) == "killObj(") {
							KillObj(order.Substring(8));
						} else if (order.Length > 17 && order.Substring(0, 17) == "blockPlayerInput(") {
							BlockPlayerInput(order.Substring(17));
						} else if (order != "") {
							Data.interpreterWork = false;
							SetText(order);
						} else {
							print("not order found = " + order);
						}
					}
				}
			}
			//##INT-BEFEHLSSATZ_ENDE##
			if (Data.interpreterWork == false) {
				break;
			}
		}
	}

	/// <summary>
	/// The argument is cleaned but not used; there is one save, stored under the key "active".
	/// </summary>
	public void LoadGame(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		help = para.Split(new char[] {" "[0]});
		para = string.Join("", help);

		string activeLoad = "";
		activeLoad = PlayerPrefs.GetString("active", activeLoad);
		if (activeLoad != "") {
			string[] ss = activeLoad.Split(new char[] {"#"[0]});
			// The saved values are copied back only when their count matches the number of rows in
			// Data.aObj exactly; otherwise, or with no save at all, the state is left unchanged.
			if (ss.Length == Data.aObj.GetLength(0)) {
				for (int i = 0; i < Data.aObj.GetLength(0); i++) {
					print(ss[i]);
					Data.aObj[i, 3] = ss[i];
				}
			} else {
				print("SaveGames nicht synchron!");
			}
		} else {
			print("Keine SaveGames vorhanden!");
		}
	}
	
	/// <summary>
	/// Joins column 3 of every row with '#', so rows holding "1", "true" and "0" are saved as
	/// "1#true#0" once the trailing '#' is cut off.
	/// </summary>
	public void SaveGame(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		help = para.Split(new char[] {" "[0]});
		para = string.Join("", help);
		
		string activeSave = "";
		for (int i = 0; i < Data.aObj.GetLength(0); i++) {
			activeSave += Data.aObj[i, 3] + "#";
		}
		activeSave = activeSave.Substring(0, activeSave.Length - 1);
		PlayerPrefs.SetString("active", activeSave);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Only the exact text "true" blocks input; any other argument unblocks it.
	/// </summary>
	public void BlockPlayerInput(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		help = para.Split(new char[] {" "[0]});
		para = string.Join("", help);
		
		if (para == "true") {
			Data.MGS.blockInput = true;
		} else {
			Data.MGS.blockInput = false;
		}
	}
	
	/// <summary>
	/// The argument has the form "name,x,z", where "player" selects the player object; x and z
	/// replace the local position and the y value is kept.
	/// </summary>
	public void SetPosition(string para) {
		print(para);
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		help = para.Split(new char[] {" "[0]});
		para = string.Join("", help);
		
		GameObject go;
		string[] ss = para.Split(new char[] {","[0]});
		if (ss[0] == "player") {
			go = Data.MGS.Player;
		} else {
			go = GameObject.Find(ss[0]);
		}
		print("Name: "+go.gameObject.name);
		print(go.transform.localPosition);
		// Invariant culture makes '.' the decimal separator whatever the system locale is, so
		// "1.5" parses as one and a half.
		go.transform.localPosition = new Vector3(float.Parse(ss[1], System.Globalization.CultureInfo.InvariantCulture), go.transform.localPosition.y, float.Parse(ss[2], System.Globalization.CultureInfo.InvariantCulture));
		print(go.transform.localPosition);
	}
	
	public void PlayVideo(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		help = para.Split(new char[] {" "[0]});
		para = string.Join("", help);
		
		Data.MGS.PlayVideo("Videos/"+para);
	}

	public void EndDialog() {
		Data.MGS.EndDialog();
	}

	public void StartDialog(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		help = para.Split(new char[] {" "[0]});
		para = string.Join("", help);
		
		Data.MGS.StartDialog(int.Parse(para));
	}
	
	/// <summary>
	/// The argument is ignored; the call only resets the dialog.
	/// </summary>
	void PlayDialog(string para) {
		Data.MGS.ResetDialog();
	}
	
	/// <summary>
	/// The argument has the form "mover,target": the mover, or the player when it is named
	/// "player", must carry a PlayerMovement, and it is sent the world position of the object named
	/// target.
	/// </summary>
	public void GoTo(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		help = para.Split(new char[] {" "[0]});
		para = string.Join("", help);
		
		GameObject go;
		string[] ss = para.Split(new char[] {","[0]});
		if (ss[0] == "player") {
			go = Data.MGS.Player;
		} else {
			go = GameObject.Find(ss[0]);
		}
		print(ss[0]+"//"+ss[1]);
		go.GetComponent<PlayerMovement>().ActionBG(GameObject.Find(ss[1]).transform.position);
	}
	
	public void InvVisible(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		help = para.Split(new char[] {" "[0]});
		para = string.Join("", help);
		
		if (para == "true") {
			Data.MGS.showInventory();
		} else {
			Data.MGS.hideInventory();
		}
	}
	
	/// <summary>
	/// The signed argument is added to the current scroll index, so "-1" moves back one step, and
	/// the inventory is then redrawn.
	/// </summary>
	public void ScrollInv(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		help = para.Split(new char[] {" "[0]});
		para = string.Join("", help);
		
		GameObject.Find("PanelInventory").GetComponent<Inventory>().scrollIndex += int.Parse(para);
		GameObject.Find("PanelInventory").GetComponent<Inventory>().SetInv();
	}
	
	/// <summary>
	/// The argument has the form "object,clip[,mode]". For the player the clip is cross-faded in,
	/// and timer3 is set to its length so that TimerAction3 later returns to Idle00.
	/// </summary>
	public void PlayAni(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		help = para.Split(new char[] {" "[0]});
		para = string.Join("", help);

		GameObject go;
		string[] ss = para.Split(new char[] {","[0]});
		if (ss[0] == "player") {
			go = Data.MGS.Player;
			go.gameObject.GetComponent<Animation>().CrossFade(ss[1]);
			print("player");
			if (ss.Length == 3) {
				// With mode "false" the queue also pauses until that clip has finished.
				if (ss[2] == "false") {
					Data.interpreterWork = false;
					timer3 = go.gameObject.GetComponent<Animation>()[ss[1]].clip.length;
				} else if (ss[2] == "loop") {
					go.gameObject.GetComponent<Animation>()[ss[1]].clip.wrapMode = WrapMode.Loop;
				} else {
					timer3 = go.gameObject.GetComponent<Animation>()[ss[1]].clip.length;
				}
			} else {
				timer3 = go.gameObject.GetComponent<Animation>()[ss[1]].clip.length;
			}
		} else {
			print(ss[0]);
			// Other objects play the clip directly, with no timer and no pause; a name that is not
			// found is ignored.
			go = GameObject.Find(ss[0]);
			if (go != null) {
				go.gameObject.GetComponent<Animation>().Play(ss[1]);
			}
		}
	}
	
	/// <summary>
	/// Only sets the startAnimation flag; the TexturePageAnimation on that object does the playing.
	/// </summary>
	public void PlayTextureAni(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		help = para.Split(new char[] {" "[0]});
		para = string.Join("", help);
		
		GameObject go = GameObject.Find(para);
		if (go != null) {
			go.GetComponent<TexturePageAnimation>().startAnimation = true;
		}
	}
	
	/// <summary>
	/// The argument has the form "name,frame", where frame is either a number or "last".
	/// </summary>
	public void SetTexturePageFrame(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		help = para.Split(new char[] {" "[0]});
		para = string.Join("", help);
		
		GameObject go;
		string[] ss = para.Split(new char[] {","[0]});
		go = GameObject.Find(ss[0]);
		if (go != null) {
			if (ss[1] == "last") {
				go.GetComponent<TexturePageAnimation>().SetToLastFrame();
			} else {
				go.GetComponent<TexturePageAnimation>().SetFrame(int.Parse(ss[1]));
			}
		}
	}
	
	/// <summary>
	/// Only ')' is removed here, so spaces stay in the resource path.
	/// </summary>
	public void PlaySound(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);

		aClip = Resources.Load(para) as AudioClip;
		print("PlaySound = " + aClip.name);
		
		// Each sound gets its own temporary child object and AudioSource, so several sounds can
		// overlap; the object is destroyed after one clip length.
		GameObject go = new GameObject("Audio: " + aClip.name);
		go.transform.parent = soundObject.transform;
		AudioSource audioSource = go.AddComponent<AudioSource>(); //add an audio source
		audioSource.clip = aClip; //define the clip
		go.transform.position = soundObject.transform.position;//set its position
		audioSource.Play(); // start the sound
		Destroy(go, aClip.length); //destroy object after clip duration
	}
	
	/// <summary>
	/// Loads a clip from Resources and loops it on the music1 channel, replacing whatever was
	/// playing there; PlayMusic2, PlayAtmo1 and PlayAtmo2 do the same on their own channels.
	/// </summary>
	public void PlayMusic1(string para) {
		print("PlayMusic1 = " + para);
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		aClip = Resources.Load(para) as AudioClip;
		
		music1.clip = aClip;
		music1.Play();
		music1.loop = true;
	}

	public void PlayMusic2(string para) {
		print("PlayMusic1 = " + para);
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		aClip = Resources.Load(para) as AudioClip;
		
		music2.clip = aClip;
		music2.Play();
		music2.loop = true;
	}

	public void PlayAtmo1(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		print("PlayMusic1 = " + para);
		aClip = Resources.Load(para) as AudioClip;
		
		atmo1.clip = aClip;
		atmo1.Play();
		atmo1.loop = true;
	}
	
	public void PlayAtmo2(string para) {
		print("PlayMusic2 = " + para);
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		aClip = Resources.Load(para) as AudioClip;
		
		atmo2.clip = aClip;
		atmo2.Play();
		atmo2.loop = true;
	}
	
	/// <summary>
	/// Stops both ambient channels; the music channels keep playing.
	/// </summary>
	public void StopAtmo() {
		atmo1.Stop();
		atmo2.Stop();
	}

	/// <summary>
	/// Turns the child "steinkopf" of PanelObjView by 10 degrees around y: positive for "right",
	/// negative for any other argument.
	/// </summary>
	public void ObjView(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		
		go = GameObject.Find("PanelObjView");
		if (para == "right") {
			go.transform.Find("steinkopf").transform.localEulerAngles += new Vector3(0, 10, 0);
		} else {
			go.transform.Find("steinkopf").transform.localEulerAngles -= new Vector3(0, 10, 0);
		}
	}
	
	public void ObjViewBack() {
	}

	/// <summary>
	/// Undoes SetCam and SetCamMove by swapping back to the saved camera index and movement state.
	/// Only one level is kept, so a second SetCam overwrites the first saved camera.
	/// </summary>
	public void CloseupBack() {
		Data.aCams[Data.curCam].enabled = false;
		Data.curCam = Data.curCamSave;
		Data.camMove = Data.camMoveSave;
		Data.aCams[Data.curCam].enabled = true;
	}
	
	/// <summary>
	/// The argument is an index into Data.aCams; the old camera is disabled and the new one is
	/// enabled.
	/// </summary>
	public void SetCam(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		
		Data.curCamSave = Data.curCam;
		Data.camMoveSave = Data.camMove;
		Data.aCams[Data.curCam].enabled = false;
		Data.curCam = int.Parse(para);
		Data.aCams[Data.curCam].enabled = true;
		
		// Copies the new camera's x and y rotation into Data.camRot, so camera movement continues
		// from this orientation.
		Data.camRot.x = Data.aCams[Data.curCam].transform.localEulerAngles.x;
		Data.camRot.y = Data.aCams[Data.curCam].transform.localEulerAngles.y;
	}
	
	/// <summary>
	/// Only "scenerot" and "closeup" are recognised; each first saves the current state for
	/// CloseupBack, and any other value changes nothing.
	/// </summary>
	public void SetCamMove(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		
		if (para == "scenerot") {
			Data.camMoveSave = Data.camMove;
			Data.camMove = (int)CData.CamStates.SceneRot;
		} else if (para == "closeup") {
			Data.camMoveSave = Data.camMove;
			Data.camMove = (int)CData.CamStates.Closeup;
		} else {
			print("SetCamMove = " + para + " nicht erkannt!");
		}
	}
	
	/// <summary>
	/// Cuts off the closing parenthesis, waits until the LoadData coroutine on the Loading object
	/// has finished, and then starts loadStart with the argument.
	/// </summary>
	public IEnumerator SetRestart(string para) {
		para = para.Substring(0, para.Length - 1);
		yield return GameObject.Find("Loading").GetComponent<Loading>().StartCoroutine("LoadData");
		GameObject.Find("Loading").GetComponent<Loading>().StartCoroutine(GameObject.Find("Loading").GetComponent<Loading>().loadStart(para));
		// The inventory is cleared straight after loadStart has been started, not after it
		// finishes.
		GameObject.Find("PanelInventory").GetComponent<Inventory>().DeleteInv();
	}
	
	/// <summary>
	/// Cuts off the closing parenthesis of if(, so the condition keeps any inner parentheses of its
	/// own.
	/// </summary>
	public void SetIf(string para) {
		para = para.Substring(0, para.Length - 1);
		if (auswert(para)) {
			orderActive = true;
		} else {
			orderActive = false;
		}
	}
	
	/// <summary>
	/// Flips the branch: the else part runs only when the if part was skipped.
	/// </summary>
	public void SetElse() {
		if (orderActive) {
			orderActive = false;
		} else {
			orderActive = true;
		}
	}
	
	/// <summary>
	/// Branches do not nest: endif always reactivates commands.
	/// </summary>
	public void SetEndif() {
		orderActive = true;
	}

	public void SetQuit() {
		Application.Quit();
	}

	public void SetText(string para) {
		SetPanelText(para);
	}

	/// <summary>
	/// Stores the text in Data.orderTemp without displaying it.
	/// </summary>
	public void SetText2(string para) {
		Data.orderTemp = para;
	}

	/// <summary>
	/// The argument has the form "name,cmd": the first part names a GameObject and is also parsed
	/// as a row number in Data.aObj.
	/// </summary>
	public void Set(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		string[] ss = para.Split(new char[] {","[0]});
		
		go = GameObject.Find(ss[0]);
		string cmd = ss[1];

		if (go != null) {
			// Renderer and collider are switched on first, so each command starts from fully
			// visible and clickable. "false" then turns both off, "show" leaves the object visible
			// but unclickable, and "hide" leaves it clickable but invisible.
			go.gameObject.GetComponent<Renderer>().enabled = true;
			go.gameObject.GetComponent<Collider>().enabled = true;
			if (cmd == "false") {
				go.gameObject.GetComponent<Renderer>().enabled = false;
				go.gameObject.GetComponent<Collider>().enabled = false;
			} else if (cmd == "show") {
				go.gameObject.GetComponent<Collider>().enabled = false;
			} else if (cmd == "hide") {
				go.gameObject.GetComponent<Renderer>().enabled = false;
			}
		}

		// A row number of -1 or below leaves the variables alone.
		int nr = int.Parse(ss[0]);
		if (nr > -1) {
			int wert = 0;
			// A leading '+' or '-' changes the integer held in column 3: "2" with cmd "+3" becomes
			// "5". Any other cmd is stored as it stands.
			if (cmd.Substring(0, 1) == "+") {
				cmd = cmd.Substring(1);
				wert = int.Parse(Data.aObj[nr, 3]) + int.Parse(cmd);
				Data.aObj[nr, 3] = wert.ToString();
			} else if (cmd.Substring(0, 1) == "-") {
				cmd = cmd.Substring(1);
				wert = int.Parse(Data.aObj[nr, 3]) - int.Parse(cmd);
				Data.aObj[nr, 3] = wert.ToString();
			} else {
				Data.aObj[nr, 3] = cmd;
				print("Check "+nr+" "+cmd);
			}
		}
	}
	
	/// <summary>
	/// Fades out the scene and waits one second before the Loading object starts loading the named
	/// scene; the panel text is cleared afterwards.
	/// </summary>
	public IEnumerator LoadScene(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		help = para.Split(new char[] {" "[0]});
		para = string.Join("", help);
		
		MGS.SceneFadeOut();
		yield return MGS.WaitSomeTime(1f);
		GameObject.Find("Loading").GetComponent<Loading>().StartCoroutine(GameObject.Find("Loading").GetComponent<Loading>().loadStart(para));
		ResetPanelText();
	}
	
	public void SetShow(string para) {
		print("SetShow = " + para);
	}
	
	public void SetHide(string para) {
		print("SetHide = " + para);
	}
	
	/// <summary>
	/// Result of a combination: the two objects that were combined, index and indUnder from the
	/// current entry, are removed from the inventory. The object with the argument's number is then
	/// added unless that number is negative. Example: combining 4 with 7 into 12 runs SubObj(4),
	/// SubObj(7) and then AddObj(12).
	/// </summary>
	public void NewObj(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		
		GameObject.Find("PanelInventory").GetComponent<Inventory>().SubObj(index);
		GameObject.Find("PanelInventory").GetComponent<Inventory>().SubObj(indUnder);
		int nr = int.Parse(para);
		if (nr > -1) {
			GameObject.Find("PanelInventory").GetComponent<Inventory>().AddObj(nr);
			GameObject.Find("PanelInventory").GetComponent<Inventory>().SetInv();
		}
	}
	
	/// <summary>
	/// A negative number is ignored; otherwise the object is removed and the inventory is redrawn.
	/// AddInv is the same, but adds the object.
	/// </summary>
	public void SubInv(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		
		print("para in SubInv(Interpreter):"+para);
		int nr = int.Parse(para);
		if (nr > -1) {
			GameObject.Find("PanelInventory").GetComponent<Inventory>().SubObj(nr);
			GameObject.Find("PanelInventory").GetComponent<Inventory>().SetInv();
		}
	}
	
	public void AddInv(string para) {
		help = para.Split(new char[] {")"[0]});
		para = string.Join("", help);
		int nr = int.Parse(para);
		if (nr > -1) {
			GameObject.Find("PanelInventory").GetComponent<Inventory>().AddObj(nr);
			GameObject.Find("PanelInventory").GetComponent<Inventory>().SetInv();
		}
	}
	
	public void SetVar(string para) {
		print("SetVar = " + para);
	}
	
	public void KillObj(string para) {
		print("KillObj = " + para);
	}

	/// <summary>
	/// Evaluates an if( condition: all spaces are removed, parenthesised groups are replaced one by
	/// one with "true" or "false", and undOder evaluates what remains.
	/// </summary>
	public bool auswert(string s) {
		bool erg = false;
		help = s.Split(new char[] {" "[0]});
		s = string.Join("", help);
		print("auswert = " + s);
		int index1 = 0;
		int index2 = 0;

		if (s != "") {
			//Klammerausdruck ausrechnen
			for (int j = 0; j < 10; j++) {
				// Each of at most ten passes scans for '(' and replaces every group that contains
				// no further '(' before its ')'. index1 stays -1 only when a pass finds no '(',
				// which ends the loop early.
				index1 = -1;
				for (int i = 0; i < s.Length; i++) {
					if (s[i] == '(') {
						index1 = i + 1;
						for (int k = index1; k < s.Length; k++) {
							// Reaching another '(' first means this group is not innermost yet; it
							// is resolved on a later pass, once the inner group has been replaced.
							if (s[k] == '(') {
								break;
							}
							if (s[k] == ')') {
								index2 = k;
								string s2 = s.Substring(index1, index2 - index1);
								string erg2;
								if (undOder(s2)) {
									erg2 = "true";
								} else {
									erg2 = "false";
								}
								// Example: "(1==2||3)&&4" becomes "false&&4" when the inner group
								// evaluates false, and the next pass finds no '(' left.
								s = s.Substring(0, index1 - 1) + erg2 + s.Substring(index2 + 1, s.Length - index2 - 1);
								break;
							}
						}
					}
				}
				if (index1 == -1) {
					break;
				}
			}
			//ausstehende Vergleiche ausrechnen
			erg = undOder(s);
		} else {
			// An empty condition counts as true.
			erg = true;
		}
		return erg;
	}
	
	//"&&" "||" der übliche Verderbeitungsrichtung(&& geht vor ||).
	//Danach wird der Rest vom String ausgewertet.
	private bool undOder(string s) {
		// "&&" is split first only when the string contains no "||"; otherwise it is split at "||"
		// and each part is evaluated again, which gives "&&" the higher precedence: "a&&b||c" is
		// evaluated as the parts "a&&b" and "c".
		bool erg = false;
		string[] ss;
		int trueCount = 0;
		
		//"&&"
		ss = s.Split(new[] {"&&"}, System.StringSplitOptions.None);
		// "&&" operands go straight to varWertBool, so each must be a row number or true/false,
		// with an optional '!'. Every operand is evaluated, and the result is true only when all
		// of them are true.
		if (ss.Length > 1 && s.IndexOf("||") < 0) {
			for (int i = 0; i < ss.Length; i++) {
				if (varWertBool(ss[i])) {
					trueCount++;
				}
			}
			if (ss.Length == trueCount) {
				erg = true;
			} else {
				erg = false;
			}
		} else {
			//"||"
			ss = s.Split(new[] {"||"}, System.StringSplitOptions.None);
			// True when at least one part is true; all parts are still evaluated.
			if (ss.Length > 1) {
				for (int i = 0; i < ss.Length; i++) {
					if (undOder(ss[i])) {
						trueCount++;
					}
				}
				if (trueCount > 0) {
					erg = true;
				} else {
					erg = false;
				}
			} else {
				//"=="
				ss = s.Split(new[] {"=="}, System.StringSplitOptions.None);
				// "==" and "!=" compare the text in column 3 with the literal on the right, so
				// "5==open" is true when row 5 holds exactly "open".
				if (ss.Length == 2) {
					if (varWertString(ss[0]) == ss[1]) {
						erg = true;
					}
				} else {
					//"!="
					ss = s.Split(new[] {"!="}, System.StringSplitOptions.None);
					if (ss.Length == 2) {
						if (varWertString(ss[0]) != ss[1]) {
							erg = true;
						}
					} else {
						//">"
						ss = s.Split(new[] {">"}, System.StringSplitOptions.None);
						// ">" and "<" compare the integer in column 3 with an integer literal.
						if (ss.Length == 2) {
							if (varWertInt(ss[0]) > int.Parse(ss[1])) {
								erg = true;
							}
						} else {
							//"<"
							ss = s.Split(new[] {"<"}, System.StringSplitOptions.None);
							if (ss.Length == 2) {
								if (varWertInt(ss[0]) < int.Parse(ss[1])) {
									erg = true;
								}
							} else {
								//"="
								if (varWertBool(ss[0])) {
									erg = true;
								}
							}
						}
					}
				}
			}
		}
		return erg;
	}

	//hole varWert als string
	public string varWertString(string s) {
		// A negative row number gives "" and no row is read.
		string erg = "";
		int nr = int.Parse(s);
		if (nr > -1) {
			erg = Data.aObj[nr, 3];
		}
		return erg;
	}

	//hole varWert als int
	public int varWertInt(string s) {
		// A negative row number gives -1 and no row is read.
		int erg = -1;
		int nr = int.Parse(s);
		if (nr > -1) {
			erg = int.Parse(Data.aObj[nr, 3]);
		}
		return erg;
	}

	//hole varWert als bool
	public bool varWertBool(string s) {
		// One leading '!' is removed and inverts the result; the literals true and false are
		// answered without reading any row.
		bool erg = false;
		bool negated = false;
		print(s);
		if (s.Substring(0, 1) == "!") {
			s = s.Substring(1);
			negated = true;
		}
		if (s == "true") {
			return !negated;
		}
		if (s == "false") {
			return negated;
		}
		if (s == "!true") {
			return false;
		}
		if (s == "!false") {
			return true;
		}
		print(s);
		// Only the exact text "true" in column 3 counts as true. A negative row number returns
		// false even when the operand is negated.
		int nr = int.Parse(s);
		if (nr > -1) {
			if (Data.aObj[nr, 3] == "true") {
				if (negated == false) {
					erg = true;
				} else {
					erg = false;
				}
			} else if (negated == false) {
				erg = false;
			} else {
				erg = true;
			}
		}
		return erg;
	}

	/// <summary>
	/// The argument has the form "text" or "text|sound". The text is word-wrapped to the screen
	/// width, shown through MGS, and timer2 is set to how long it stays up.
	/// </summary>
	public void SetPanelText(string para) {
		string[] help = para.Split(new char[] {"|"[0]});
		string[] ss = help[0].Split(new char[] {" "[0]});
		
		string line = "";
		string lastLine = "";
		string wrappedText = "";
		// Words are added one at a time and the GUIText is measured each time; once the line is
		// wider than the screen, the line as it was before this word is emitted and the word
		// starts the next line.
		for (int i = 0; i < ss.Length; i++) {
			line += ss[i] + " ";
			goText.GetComponent<GUIText>().text = line;
			rect = goText.GetComponent<GUIText>().GetScreenRect();
			if (rect.width > Screen.width) {
				wrappedText += lastLine + "\n";
				line = ss[i] + " ";
			}
			lastLine = line;
		}
		wrappedText += lastLine;
		Data.MGS.SetPanelText(wrappedText);
		
		// With a sound name, the clip is loaded from "Sounds/" and timer2 is set to its length; a
		// missing clip falls back to the reading time of the text.
		if (help.Length > 1) {
			aClip = Resources.Load("Sounds/" + help[1]) as AudioClip;
			print("Sounds/" + help[1]);
			if (aClip != null) {
				aSource.clip = aClip;
				aSource.Play();
				timer2 = aClip.length;
				timer1 = -1;
			} else {
				print(help[1] + " nicht gefunden!");
				timer2 = TextTime(help[0]);
				timer1 = -1;
			}
		} else {
			timer2 = TextTime(help[0]);
			timer1 = -1;
		}
		print("timer2 = " + timer2);
	}
	
	/// <summary>
	/// Reading time is 0.05 seconds per character of the unwrapped text, so 40 characters stay on
	/// screen for 2 seconds.
	/// </summary>
	public float TextTime(string para) {
		return para.Length * 0.05f;
	}

	/// <summary>
	/// Clears the panel, stops its voice and unpauses the interpreter; setting timer2 to -1 keeps
	/// TimerAction2 from firing for the text that was removed.
	/// </summary>
	public void ResetPanelText() {
		Data.MGS.ResetPanelText();

		aSource.Stop();
		print("ILS3");
		Data.interpreterWork = true;
		timer2 = -1;
	}
}
