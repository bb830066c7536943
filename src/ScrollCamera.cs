/*
 * Pans and zooms a camera by writing single entries of its projection matrix instead of moving its
 * transform: m02 shifts the view sideways, m12 shifts it vertically, and m22 and m32 act as zoom
 * values. All of them are clamped so the view stays on a background plane whose aspect ratio comes
 * from backgroundPlane. Awake reads settings from Data.scrollCamManager and precomputes parallax
 * endpoints, and InitializePlayer binds the player and centres on it. Update then either follows
 * mouse or touch drags while Data.scrollTrigger is set, or scrolls and zooms automatically from
 * the player's viewport position. LateUpdate moves parallax objects by how far m02 and m22 have
 * drifted since InitializePlayer.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class ScrollCamera : MonoBehaviour {
	
	/// <summary>
	/// Filled from this object's Camera in Awake; the projection edits below go through it.
	/// </summary>
	public Camera cam;
    public GameObject player;				        // the player
	public float camAspect;
	/// <summary>
	/// Background width over height; a 2000 by 1000 plane gives 2.0.
	/// </summary>
	public float planeAspect;
	/// <summary>
	/// Half the plane's extra width over the screen's: planeAspect 2.0 with camAspect 1.6 gives
	/// 0.2.
	/// </summary>
	public float scrollAspect;
	/// <summary>
	/// Mirrors m22 and widens the scroll clamps, which carry a (1 + zoom_scrollBorder) term: 0 at
	/// m22 -1, growing as m22 moves toward 0.
	/// </summary>
	public float zoom_scrollBorder;
    public GameObject zoomOrigin;

    public Vector3 playerPositionOffset;

    /// <summary>
    /// Measured in screen fractions, because MousePosition is divided by the screen size.
    /// </summary>
    public float deltaDistanceToScroll = 0.05f;			// only scroll when mouse goes above a step

    /// <summary>
    /// PermScroll also scrolls toward the pointer while the player stands between the two edge
    /// zones; NoScroll leaves the camera still there.
    /// </summary>
    public enum UseOfCenter {
        NoScroll,
        PermScroll
    };

    public UseOfCenter useOfCenter;

    [System.Serializable]
	public class Background {
		public float planeWidth = 0;
		public float planeHeight = 0;
		public GameObject plane;
		public Shader shader;
	}

	public Background backgroundPlane;

    [System.Serializable]
    public class parallaxObject {
        public GameObject obj;
        public float parallaxFactor = 0;
        public float scrollDistance = 0;
        public float zoomDistance = 0;
        [HideInInspector]
        public Vector3 viewport;
        [HideInInspector]
        public Vector3 scrollStart;
        [HideInInspector]
        public Vector3 scrollEnd;
        [HideInInspector]
        public Vector3 zoomStart;
        [HideInInspector]
        public Vector3 zoomEnd;
    }

	public bool parallaxEnabled = true;
    public parallaxObject[] parallaxElements;
	
	private Vector3 playerViewport;
	private Vector3 playerOrigin;
	
	/// <summary>
	/// Set by every inZoneZooming call and cleared once m22 reaches -1; Update only zooms out while
	/// it is true.
	/// </summary>
	private bool zoomout_enabled = false;
	private bool upDownScrolling_enabled = false;
	
	/// <summary>
	/// Player depth relative to the zoom origin plus 1 / m22; Update's zoom section has a worked
	/// value.
	/// </summary>
	private float deltaDistance;
	
	/// <summary>
	/// Reference m02 and m22 captured at the end of InitializePlayer; LateUpdate measures parallax
	/// shifts from them.
	/// </summary>
	private float cameraScrollvalueForParallax;
	private float cameraZoomvalueForParallax;
	
	#region Public Variables
	public float globalScaleFactor = 1;
	#endregion
	
	#region Variables for Scrolling + Zooming
	public float beginZoomingDepth = 1;			// when should camera begin zooming? If deltaDistance (DistanceToPlayer) > beginZoomingDepth
	public float scrollingBuffer = 0.92f;			    // when crossing this value, the buffer for scrolling UP and DOWN reduces
	public float zoomingBuffer = 0.7f;
	
	public bool automaticScrolling = true;
	#endregion	
	
	/// <summary>
	/// Set by InitializePlayer; Update does no scrolling before it.
	/// </summary>
	public bool ready = false;

	/// <summary>
	/// Settings source read in Awake; its speeds, mouseScrollFactor, scrollAreaInPercent and
	/// blackBands drive scrolling and zooming.
	/// </summary>
	private ScrollCamera_Manager script;

    private SceneManagerClasses.SceneManager_Data dataScript;
	
    public void ResetToMainScrollSpeed(){
        scrollSpeed = script.scrollSpeed;
    }

    public void SetScrollSpeed(float speed) {
        scrollSpeed = speed;
    }

    /// <summary>
    /// script must be assigned before ResetToMainScrollSpeed, which reads from it.
    /// </summary>
    public void Awake() {
        cam = GetComponent<Camera>();

	    // Overrides whatever the Inspector holds for this field.
	    deltaDistanceToScroll = 0.05f;

		script = Data.scrollCamManager;

        ResetToMainScrollSpeed();
		
		// Saves the normal speeds and swaps in faster ones; InstantScrolling restores the saved
		// values half a second after Update starts it.
		if (goToPlayerInstantly) {
			tempZoomSpeed = script.zoomSpeed;
			tempScrollSpeed = scrollSpeed;
			script.zoomSpeed = 0.6f;
			scrollSpeed = 0.8f;
		}		
		
		camAspect = cam.aspect;
        // planeWidth and planeHeight default to 0, so both must be set; a zero height makes
        // planeAspect infinite or NaN, and every clamp built on it stops bounding anything.
        planeAspect = backgroundPlane.planeWidth / backgroundPlane.planeHeight;
		// If planeAspect equals camAspect this is 0; the bound term 1 / (camAspect / 2 /
		// scrollAspect) then becomes 1 / infinity = 0, leaving only the zoom term.
		scrollAspect = (planeAspect - camAspect) /2;
		
		// if zoom is activated
		if (zoomOrigin) {
			// Only when a zoom origin is set in the Inspector; otherwise InitializePlayer makes
			// the player the origin.
			playerOrigin = cam.WorldToViewportPoint(zoomOrigin.transform.position + playerPositionOffset);
		}
		
		if (parallaxEnabled) {
			for (int i = 0; i < parallaxElements.Length; i++) {
				if (parallaxElements[i].obj != null) {
                    // The endpoints are the starting viewport position pushed by ±scrollDistance
                    // across and ±zoomDistance in depth, mapped back to world space. The midpoint
                    // of each pair is therefore the start position, which is where LateUpdate
                    // places the object while the camera has not moved.
                    parallaxElements[i].viewport = cam.WorldToViewportPoint(parallaxElements[i].obj.transform.position);
					parallaxElements[i].scrollStart = cam.ViewportToWorldPoint(new Vector3(parallaxElements[i].viewport.x - parallaxElements[i].scrollDistance, parallaxElements[i].viewport.y, parallaxElements[i].viewport.z));
					parallaxElements[i].scrollEnd = cam.ViewportToWorldPoint(new Vector3(parallaxElements[i].viewport.x + parallaxElements[i].scrollDistance, parallaxElements[i].viewport.y, parallaxElements[i].viewport.z));
					parallaxElements[i].zoomStart = cam.ViewportToWorldPoint(new Vector3(parallaxElements[i].viewport.x, parallaxElements[i].viewport.y, parallaxElements[i].viewport.z - parallaxElements[i].zoomDistance));
					parallaxElements[i].zoomEnd = cam.ViewportToWorldPoint(new Vector3(parallaxElements[i].viewport.x, parallaxElements[i].viewport.y, parallaxElements[i].viewport.z + parallaxElements[i].zoomDistance));
				}
			}
		}
    }

    public void InitializePlayer() {

        // Hier Referenz auf den aktiven Spieler holen
        if (Data.MGS.Player != null) {
            player = Data.MGS.Player;
        } else {
            // With no player yet, an empty GameObject at the world origin is created and followed.
            player = new GameObject();

        }

        // Compared by name, so a new player with the same name as the current origin keeps the old
        // origin.
        if (zoomOrigin == null || zoomOrigin.name != player.name) {
            zoomOrigin = player;
            playerOrigin = cam.WorldToViewportPoint(zoomOrigin.transform.position + playerPositionOffset);
        }

        playerViewport = cam.WorldToViewportPoint(player.transform.position + playerPositionOffset);

        if (!script.blackBands) {

            // -1 / (camAspect / planeAspect) equals -planeAspect / camAspect, the black-band edge;
            // with a plane of 2.0 and a camera of 1.6, m22 is kept in [-1.25, 0].
            cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 2, 2, Mathf.Clamp(cam.projectionMatrix.m22, -1 / (camAspect / planeAspect), 0));

        }

        // Kept in [-1, 0] so the (1 + zoom_scrollBorder) term below lies between 0 and 1.
        zoom_scrollBorder = Mathf.Clamp(cam.projectionMatrix.m22, -1, 0);

        if (planeAspect >= camAspect) {
            // Centres on the player: viewport x 0.75 maps to m02 0.5; with scrollAspect 0.2,
            // camAspect 1.6 and zoom_scrollBorder -1, the clamp is ±0.25, so 0.25 is used.
            cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 0, 2, Mathf.Clamp((playerViewport.x - 0.5f) * 2, -1 / (camAspect / 2 / scrollAspect) - (1f + zoom_scrollBorder), 1 / (camAspect / 2 / scrollAspect) + (1f + zoom_scrollBorder)));

        }
		
		cameraScrollvalueForParallax = cam.projectionMatrix.m02;
		cameraZoomvalueForParallax = cam.projectionMatrix.m22;
        ready = true;
        // Seeds the position used by Update's movement test so it does not trip on the first
        // frame.
        currentPlayerPosition = player.transform.position;
    }
	
	public void Update () {

        // Both checks run InitializePlayer until ready is set, whether or not player exists yet.
        if (player == null && !ready) {

            InitializePlayer();

        }

        if (player != null && !ready) {
            InitializePlayer();

        }

        // Rebinds when the game switches to another player object.
        if (Data.MGS.Player != null && player != Data.MGS.Player) {
            InitializePlayer();
        }

        Vector2 MousePosition = Vector2.zero;
        bool touching = false;

        Touch touch = new Touch();

        Vector3 currentTouchPos3 = Vector3.zero;

        if (Input.touchCount > 0) {
            touching = true;

            // With two or more touches, the second one drives input.
            touch = Input.touches[0];
            if (Input.touchCount > 1) {
                touch = Input.touches[1];
            }
            currentTouchPos3 = new Vector3(touch.position.x, touch.position.y, 0);
        }


        // Scrolling and zooming only happen in play mode outside the inventory and dialogs;
        // otherwise only the stored pointer is refreshed, so there is no jump on return.
        if (ready && Data.MGS.playMode && !Data.MGS.inInventory && !Data.MGS.inDialogState) {

            if (!Data.MGS.TabletTouchControl) {
                MousePosition = new Vector3(Input.mousePosition.x / Screen.width, Input.mousePosition.y / Screen.height, 0);

            } else {

                // Under touch control with no touch, MousePosition stays zero.
                if (touching) {
                    MousePosition = new Vector3(touch.position.x / Screen.width, touch.position.y / Screen.height, 0);
                }
            }

            #region Begin Quest INITIAL SETUP + INPUT
            //=============================================================================
            if (goToPlayerInstantly) {
				// Starts a coroutine on each frame while the flag stays set, so several may be
				// pending; all of them restore the same saved speeds.
				StartCoroutine(InstantScrolling());
			}				

            // if camera is not in "black band" mode, clamp cam.projectionMatrix.m22 to edge of black band
            if (!script.blackBands) {
                cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 2, 2, Mathf.Clamp(cam.projectionMatrix.m22, -1 / (camAspect / planeAspect), 0));
            }

            // update playerOrigin with current player position
            playerOrigin = cam.WorldToViewportPoint(zoomOrigin.transform.position + playerPositionOffset);

            // The vertical offset is only clamped while zoomed in past -1.
            if (cam.projectionMatrix.m22 > -1) {

                cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 1, 2, Mathf.Clamp(cam.projectionMatrix.m12, -1 - zoom_scrollBorder, 1 + zoom_scrollBorder));
            }

            // update deltaDistance with current zoom value
            deltaDistance = (cam.WorldToViewportPoint(player.transform.position + playerPositionOffset).z / playerOrigin.z) + (1 / cam.projectionMatrix.m22);
            // update player viewport position in case of player movement
            playerViewport = cam.WorldToViewportPoint(player.transform.position + playerPositionOffset);

            // From here on, zoom_scrollBorder follows raw m22, unlike the clamped copy made in
            // InitializePlayer.
            zoom_scrollBorder = cam.projectionMatrix.m22;
            //=============================================================================
            #endregion

            #region Stop Scrolling at projection edges
            //=============================================================================
            // disable zoom out in stacture below, if allready fully zoomed out
            if (cam.projectionMatrix.m22 <= -1) {
                // Stays false until the next inZoneZooming call sets it again.
                zoomout_enabled = false;
            }
            // disable vertical scrolling, if already looking from top of location
            if (cam.projectionMatrix.m32 <= -1) {
                upDownScrolling_enabled = false;
            } else {
                upDownScrolling_enabled = true;
            }
            //=============================================================================
            #endregion

            #region Start Background Script Manual Scrolling
            //=============================================================================
            // if player has moved, reset values to be able to start scrolling after player stops moving
            if (automaticScrolling && Data.scrollTrigger) {
				// Switching from automatic to manual mode records the pointer in pixels and the
				// player position; startMousePosition is kept in screen fractions for the drag
				// threshold.
				if (!Data.MGS.TabletTouchControl) {
					currentMousePosition = Input.mousePosition;
				}
				if (touching) {
					currentMousePosition = currentTouchPos3;
				}
				currentPlayerPosition = player.transform.position;
				startMousePosition = MousePosition;
				
				automaticScrolling = false;
			}
			
			#region manual scroll
			if (Data.scrollTrigger) {						        // only use mouse controll if it is activated
				// Manual scrolling needs the view zoomed in past the black-band edge, where there
				// is room to scroll.
				if (cam.projectionMatrix.m22 > (-1 / (camAspect / planeAspect))) {
                    currentPlayerPosition = player.transform.position;
					
					if (!inScrollMode) {
						// A drag counts only after the pointer leaves the start point by more than
						// deltaDistanceToScroll; at 0.05 that is a twentieth of the screen.
						if (Vector3.Distance(MousePosition, startMousePosition) > deltaDistanceToScroll) {
							inScrollMode = true;
							Data.scrollingActive = true;
						}
					}
					if (((touching && currentTouchPos3 != currentMousePosition) ||
						(!Data.MGS.TabletTouchControl && Input.mousePosition != currentMousePosition))) {
						if (inScrollMode) {
							
							// reset mouse movement
							Vector3 delta = Vector3.zero;
							if (!Data.MGS.TabletTouchControl) {
								delta = Input.mousePosition - currentMousePosition;
							}
							if (touching) {
								delta = (currentTouchPos3) - currentMousePosition;
							}
							
							// adjust movement and scroll factor with director values
							Vector2 mousedelta = delta;
							// The pixel delta is divided by 1000 / mouseScrollFactor: with a
							// factor of 2, a 100 px drag adds 100 / 500 = 0.2 to m02.
							mousedelta.x = mousedelta.x / (1000 / script.mouseScrollFactor);
							mousedelta.y = mousedelta.y / (1000 / script.mouseScrollFactor);
							
							// basic mouse scrolling
							mat_scroll = cam.projectionMatrix.m02 + mousedelta.x;
							// When fully zoomed out, mat_scroll2 is not refreshed, so the static
							// value left from its last write is clamped and written to m12 below.
							if (cam.projectionMatrix.m22 > -1) {
								mat_scroll2 = cam.projectionMatrix.m12 + mousedelta.y;
							}
							
							// The 0.01 margin keeps m02 just inside the range the other clamps
							// allow.
							mat_scroll = Mathf.Clamp(mat_scroll, -1 / (camAspect / 2 / scrollAspect) - (1f + zoom_scrollBorder) + 0.01f, 1 / (camAspect / 2 / scrollAspect) + (1f + zoom_scrollBorder) - 0.01f);
							mat_scroll2 = Mathf.Clamp(mat_scroll2, -1 - zoom_scrollBorder, 1 + zoom_scrollBorder);
							cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 0, 2, mat_scroll);
							cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 1, 2, mat_scroll2);
						}
					}
					// Storing the pointer each frame makes the next delta the movement of a single
					// frame.
					if (!Data.MGS.TabletTouchControl) {
						currentMousePosition = Input.mousePosition;
					}
					if (touching) {
						currentMousePosition = currentTouchPos3;
					}
					
					
					
				}
			} else {
				// Saved for inCenterScrolling, which measures the pointer offset from this
				// position.
				lastPlayerPosition = currentPlayerPosition;
				currentPlayerPosition = player.transform.position;
				inScrollMode = false;
				Data.scrollingActive = false;
			}
            //=============================================================================
			#endregion manual scroll
            #endregion

            if (Vector3.Distance(currentPlayerPosition, player.transform.position) > 0.1f) {
				automaticScrolling = true;		//reset automatic scrolling, if player position has changed
				inScrollMode = false;				//reset manual scrolling, if player position has changed
				Data.scrollingActive = false;
			}
			
			//-----------------------------------------------------------------------------
			#region Start Background Script Scrolling, when player reaches border percentage at given edge
			
			if (automaticScrolling) {
				if (planeAspect > camAspect || cam.projectionMatrix.m22 > (-1 / (camAspect / planeAspect))) {
					// scrollAreaInPercent is a viewport fraction: with 0.2, the left zone is x <
					// 0.2 and the right zone is x > 0.8.
					if (playerViewport.x < (script.scrollAreaInPercent)) {
						inZoneScrolling(true);
					}
					// player is at the right media border, start scrolling process
					else if (playerViewport.x > (1 - script.scrollAreaInPercent)) {
						inZoneScrolling(false);
					} else if (useOfCenter ==  UseOfCenter.PermScroll) {
                        inCenterScrolling();
                    }
				}
				
				
				#region Zooming
				// zoom in
				if (deltaDistance >= beginZoomingDepth || !script.blackBands) {
					inZoneZooming(true);
				}
				// zoom out
				// Without black bands the zoom-in call above already zooms either way.
				if (deltaDistance <= -beginZoomingDepth && script.blackBands && zoomout_enabled == true) {
					inZoneZooming(false);
				}
				#endregion
			}
			#endregion
			//-----------------------------------------------------------------------------
		} else {
			if (!Data.MGS.TabletTouchControl) {
					currentMousePosition = Input.mousePosition;
				}
				if (touching) {
					currentMousePosition = currentTouchPos3;
				}
		}

    }

    public void LateUpdate()
    {
        // Scroll Paralax objects, even if scrollmode is active
        if (parallaxEnabled && parallaxElements != null && parallaxElements.Length != 0)
        {
            for (int i = 0; i < parallaxElements.Length; i++)
            {
                if (parallaxElements[i].obj != null)
                {
                    // The scroll pair uses t = 0.5 + (reference m02 − m02) / 10 × parallaxFactor,
                    // so m02 up 0.2 with factor 1 gives 0.48. The zoom pair uses (reference m22 −
                    // m22) × factor / 2. Lerp clamps t to [0, 1], and averaging the two results
                    // puts an unmoved layer back at its start.
                    parallaxElements[i].obj.transform.position = (
                                                                    Vector3.Lerp(

                                                                        parallaxElements[i].scrollStart,
                                                                        parallaxElements[i].scrollEnd,
                                                                        0.5f + (cameraScrollvalueForParallax - cam.projectionMatrix.m02) / 10 * parallaxElements[i].parallaxFactor
                                                                        )

                                                                    + Vector3.Lerp(
                                                                        parallaxElements[i].zoomStart,
                                                                        parallaxElements[i].zoomEnd,
                                                                        0.5f + (cameraZoomvalueForParallax - cam.projectionMatrix.m22) * parallaxElements[i].parallaxFactor / 2

                                                                        )

                                                                  ) / 2;
                }
            }
        }
    }

    // ##### Additional Methods #####

    public void inZoneScrolling(bool left) {
		
		// Without black bands, the zoom values are first held 0.05 above the band edge, so the
		// early return below is only reached with black bands on.
		float tempMatrixValue_22 = cam.projectionMatrix.m22;
		float tempMatrixValue_32 = cam.projectionMatrix.m32;
		
		if (!script.blackBands) {
			tempMatrixValue_22 = Mathf.Clamp(tempMatrixValue_22, (-1 / (camAspect / planeAspect)) + 0.05f , 0);
			tempMatrixValue_32 = Mathf.Clamp(tempMatrixValue_32, (-1 / (camAspect / planeAspect)) + 0.05f , 0);
		}

        // if black band is not activated, dont zoom in over camerasize
        if (!script.blackBands) {
			cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 2, 2, Mathf.Clamp(tempMatrixValue_22, -1 / (camAspect / planeAspect), 0));
		} else {
			cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 2, 2, tempMatrixValue_22);
		}
		cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 3, 2, tempMatrixValue_32);
		if (cam.projectionMatrix.m22 < -1 / (camAspect / planeAspect)) {
			return;
		}

        // get the distance between the edge of the viewport and the needed viewport border
        float viewport;
		if (left) {
			// Left: a player at 0.1 with a 0.2 zone gives -0.1. Right: a player at 0.9 gives +0.1.
			// The step grows the deeper the player is in the zone.
			viewport = -(script.scrollAreaInPercent - playerViewport.x);
		} else {
			viewport = playerViewport.x - (1 - script.scrollAreaInPercent);
		}
		
		mat_scroll = cam.projectionMatrix.m02;
		
		
		// Applied once per call without Time.deltaTime, so the scroll rate follows the frame rate.
		mat_scroll += (scrollSpeed * viewport);

		mat_scroll = Mathf.Clamp(mat_scroll, -1 / (camAspect / 2 / scrollAspect) - (1f + zoom_scrollBorder) + 0.01f, 1 / (camAspect / 2 / scrollAspect) + (1f + zoom_scrollBorder) - 0.01f);
	
		cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 0, 2, mat_scroll);

	}
	
    /// <summary>
    /// Same clamping and early return as inZoneScrolling, but the step comes from the pointer
    /// rather than the player.
    /// </summary>
    public void inCenterScrolling() {

        float tempMatrixValue_22 = cam.projectionMatrix.m22;
        float tempMatrixValue_32 = cam.projectionMatrix.m32;

        if (!script.blackBands) {
            tempMatrixValue_22 = Mathf.Clamp(tempMatrixValue_22, (-1 / (camAspect / planeAspect)) + 0.05f, 0);
            tempMatrixValue_32 = Mathf.Clamp(tempMatrixValue_32, (-1 / (camAspect / planeAspect)) + 0.05f, 0);
        }

        // if black band is not activated, dont zoom in over camerasize
        if (!script.blackBands) {
            cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 2, 2, Mathf.Clamp(tempMatrixValue_22, -1 / (camAspect / planeAspect), 0));
        } else {
            cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 2, 2, tempMatrixValue_22);
        }
        cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 3, 2, tempMatrixValue_32);
        if (cam.projectionMatrix.m22 < -1 / (camAspect / planeAspect)) {
            return;
        }


        // get the distance between the center of the mouse and the player, both in screen pixels
        float viewport = (currentMousePosition.x - cam.WorldToScreenPoint(lastPlayerPosition).x) / Screen.width;

        mat_scroll = cam.projectionMatrix.m02;

        mat_scroll += (scrollSpeed * viewport);

        mat_scroll = Mathf.Clamp(mat_scroll, -1 / (camAspect / 2 / scrollAspect) - (1f + zoom_scrollBorder) + 0.01f, 1 / (camAspect / 2 / scrollAspect) + (1f + zoom_scrollBorder) - 0.01f);

        cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 0, 2, mat_scroll);

    }

    /// <summary>
    /// Nudges m12 each frame while the player is above 0.6, then while below 0.4, of viewport
    /// height, reading playerViewport as Update refreshes it. The step is 0.000125 × buffer0.
    /// Inside the 0.6–0.75 or 0.25–0.4 band, buffer0 shrinks by scrollingBuffer each frame, down to
    /// scrollingBuffer itself: 2, 1.84, 1.69 with 0.92. Outside that band it resets to 2.
    /// </summary>
    public IEnumerator ScrollingUpAndDown() {
        float buffer0 = 2;
        // Scrolling up
        while (playerViewport.y > 0.6) {
            if (cam.projectionMatrix.m22 <= -1) {
                // break only leaves the upward loop; the downward loop's own check then ends the
                // coroutine.
                break;
            }
            mat_scroll2 = cam.projectionMatrix.m12;


            mat_scroll2 += (0.000125f * buffer0);
            if (playerViewport.y < 0.75) {
                buffer0 *= scrollingBuffer;
                buffer0 = Mathf.Clamp(buffer0, scrollingBuffer, 2);
            } else {
                buffer0 = 2;

            }
            mat_scroll2 = Mathf.Clamp(mat_scroll2, -1 - zoom_scrollBorder + 0.01f, 1 + zoom_scrollBorder - 0.01f);
            cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 1, 2, mat_scroll2);
            yield return false;
        }

        // Scrolling down
        while (playerViewport.y < 0.4) {
            if (cam.projectionMatrix.m22 <= -1) {
                yield break;
            }
            mat_scroll2 = cam.projectionMatrix.m12;
            mat_scroll2 -= (0.000125f * buffer0);
            if (playerViewport.y > 0.25f) {
                buffer0 *= scrollingBuffer;
                buffer0 = Mathf.Clamp(buffer0, scrollingBuffer, 2);
            } else {
                buffer0 = 2;
            }
            mat_scroll2 = Mathf.Clamp(mat_scroll2, -1 - zoom_scrollBorder + 0.01f, 1 + zoom_scrollBorder - 0.01f);
            cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 1, 2, mat_scroll2);
            yield return false;
        }
    }

	/// <summary>
	/// Both branches run the same arithmetic; the zoom direction comes from the sign of
	/// deltaDistance, not from inZoom.
	/// </summary>
	public void inZoneZooming(bool inZoom) {
		
		zoomout_enabled = true; // enables zooming out again, if player moves away from source
		float tempMatrixValue_22 = 1;
		float tempMatrixValue_32 = 1;
		float deltaDistance_Time = 1;
		
		// +++++ Zoom out +++++
		if (!inZoom) {
			deltaDistance_Time = deltaDistance;
			tempMatrixValue_22 = cam.projectionMatrix.m22;
			tempMatrixValue_32 = cam.projectionMatrix.m32;
			// Example: zoomSpeed 1, deltaDistance 1 and a 0.016 s frame add 0.016, moving toward
			// 0.
			tempMatrixValue_22 += script.zoomSpeed * (deltaDistance_Time * Time.deltaTime);
			tempMatrixValue_32 += script.zoomSpeed * (deltaDistance_Time * Time.deltaTime);
			
			if (!script.blackBands) {
				tempMatrixValue_22 = Mathf.Clamp(tempMatrixValue_22, (-1 / (camAspect / planeAspect)) + 0.05f , 0);
				tempMatrixValue_32 = Mathf.Clamp(tempMatrixValue_32, (-1 / (camAspect / planeAspect)) + 0.05f , 0);
			}
			tempMatrixValue_22 = Mathf.Clamp(tempMatrixValue_22, -1, 0);
			tempMatrixValue_32 = Mathf.Clamp(tempMatrixValue_32, -1, 0);
			
			if (!script.blackBands) {
				cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 2, 2, Mathf.Clamp(tempMatrixValue_22, -1 / (camAspect / planeAspect), 0));
			} else {
				cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 2, 2, tempMatrixValue_22);
			}
			cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 3, 2, tempMatrixValue_32);
			
			// Re-clamps both offsets so a zoom change cannot leave the view past the plane's edge.
			if (camAspect <= planeAspect || cam.projectionMatrix.m22 > (-1 / (camAspect / planeAspect))) {
				cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 0, 2, Mathf.Clamp(cam.projectionMatrix.m02, -1 / (camAspect / 2 / scrollAspect) - (1f + zoom_scrollBorder) + 0.01f, 1 / (camAspect / 2 / scrollAspect) + (1f + zoom_scrollBorder) - 0.01f));
				cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 1, 2, Mathf.Clamp(cam.projectionMatrix.m12, -1 - zoom_scrollBorder, 1 + zoom_scrollBorder));
			}
			if (cam.projectionMatrix.m22 < -1 / (camAspect / planeAspect)) {
				// Past the band edge, the horizontal offset is reset to centre.
				cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 0, 2, 0);
			}
			
			
		}
		// +++++ Zoom in +++++
		else {
			deltaDistance_Time = deltaDistance;
			tempMatrixValue_22 = cam.projectionMatrix.m22;
			tempMatrixValue_32 = cam.projectionMatrix.m32;
			tempMatrixValue_22 += script.zoomSpeed * (deltaDistance_Time * Time.deltaTime);
			tempMatrixValue_32 += script.zoomSpeed * (deltaDistance_Time * Time.deltaTime);
			
			if (!script.blackBands) {
				tempMatrixValue_22 = Mathf.Clamp(tempMatrixValue_22, (-1 / (camAspect / planeAspect)) + 0.05f , 0);
				tempMatrixValue_32 = Mathf.Clamp(tempMatrixValue_32, (-1 / (camAspect / planeAspect)) + 0.05f , 0);
			}
			tempMatrixValue_22 = Mathf.Clamp(tempMatrixValue_22, -1, 0);
			tempMatrixValue_32 = Mathf.Clamp(tempMatrixValue_32, -1, 0);
			
			if (!script.blackBands) {
				cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 2, 2, Mathf.Clamp(tempMatrixValue_22, -1 / (camAspect / planeAspect), 0));
			} else {
				cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 2, 2, tempMatrixValue_22);
			}
			cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 3, 2, tempMatrixValue_32);
			
			if (camAspect <= planeAspect || cam.projectionMatrix.m22 > (-1 / (camAspect / planeAspect))) {
				cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 0, 2, Mathf.Clamp(cam.projectionMatrix.m02, -1 / (camAspect / 2 / scrollAspect) - (1f + zoom_scrollBorder) + 0.01f, 1 / (camAspect / 2 / scrollAspect) + (1f + zoom_scrollBorder) - 0.01f));
				cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 1, 2, Mathf.Clamp(cam.projectionMatrix.m12, -1 - zoom_scrollBorder, 1 + zoom_scrollBorder));
			}
			if (cam.projectionMatrix.m22 < -1 / (camAspect / planeAspect)) {
				cam.projectionMatrix = setMatrixValue(cam.projectionMatrix, 0, 2, 0);
			}
		}
		// Recomputed so a second call within the same Update sees the new zoom.
		deltaDistance = (cam.WorldToViewportPoint(player.transform.position + playerPositionOffset).z / playerOrigin.z) + (1 / cam.projectionMatrix.m22);
	}

    public void createBackground(float frustumHeight, float width, Camera cam ) {
		frustumHeight *= globalScaleFactor;
		width *= globalScaleFactor;
		
		// Distance at which the vertical field of view spans frustumHeight / 100 units: 1000 at 60
		// degrees gives 5 / tan 30° ≈ 8.66. The field of view comes from this object's camera,
		// while position and rotation come from the cam argument.
		float distance = frustumHeight / 100 * 0.5f / Mathf.Tan(GetComponent<Camera>().fieldOfView * 0.5f * Mathf.Deg2Rad);
		// Unity's built-in plane mesh is 10 units across, so these scales make it width / 100 by
		// frustumHeight / 100 units, matching that distance.
		backgroundPlane.plane.transform.localScale = new Vector3(width / 1000, backgroundPlane.plane.transform.localScale.y, frustumHeight / 1000);
		backgroundPlane.plane.transform.eulerAngles = new Vector3(90 - cam.transform.localEulerAngles.x, 180 + cam.transform.localEulerAngles.y, 0);
		backgroundPlane.plane.transform.position = cam.transform.position;
		backgroundPlane.plane.transform.position += cam.transform.TransformDirection(new Vector3(0, 0, distance));
		backgroundPlane.plane.GetComponent<Renderer> ().material.shader = backgroundPlane.shader;
		backgroundPlane.plane.GetComponent<Renderer>().enabled = true;
	}

    public IEnumerator InstantScrolling() {
		yield return new WaitForSeconds(0.5f);
		
		// Restores the values saved in Awake.
		script.zoomSpeed = tempZoomSpeed;
		scrollSpeed = tempScrollSpeed;
		goToPlayerInstantly = false;
	}

	/// <summary>
	/// Premultiplies the projection by a diagonal matrix whose m22 and m33 are zoomvalue clamped to
	/// [0.1, 1], which scales rows 2 and 3; zoomvalue 0.5 halves both. The result is assigned to
	/// the camera and its m22 is returned.
	/// </summary>
	public float multMatrix(Matrix4x4 projection, float zoomvalue)
	{
		Matrix4x4 m_zoom = new Matrix4x4(new Vector4(1.0f, 0.0f, 0.0f, 0.0f), new Vector4(0.0f, 1.0f, 0.0f, 0.0f), new Vector4(0.0f, 0.0f, zoomvalue, 0.0f), new Vector4(0.0f, 0.0f, 0.0f, zoomvalue));
		m_zoom.m22 = Mathf.Clamp(m_zoom.m22, 0.1f, 1);
		m_zoom.m33 = Mathf.Clamp(m_zoom.m33, 0.1f, 1);
		cam.projectionMatrix = m_zoom * projection;
		return cam.projectionMatrix[ 2, 2 ];
	}

	/// <summary>
	/// Matrix4x4 is a struct, so this edits and returns a copy that callers must assign back. slot
	/// picks the column within row; any other slot leaves the row unchanged.
	/// </summary>
	public Matrix4x4 setMatrixValue ( Matrix4x4 mat, int row, int slot, float val)
	{
		Vector4 tempVector = mat.GetRow (row);
		switch (slot) {
		case 0:
			tempVector = new Vector4 (val, tempVector.y, tempVector.z, tempVector.w);
			break;
		case 1:
			tempVector = new Vector4 (tempVector.x, val, tempVector.z, tempVector.w);
			break;
		case 2:
			tempVector = new Vector4 (tempVector.x, tempVector.y, val, tempVector.w);
			break;
		case 3:
			tempVector = new Vector4 (tempVector.x, tempVector.y, tempVector.z, val);
			break;
		}
		mat.SetRow (row, tempVector);
		return mat;
	}

    /// <summary>
    /// The player position that Update's movement test compares against.
    /// </summary>
    public Vector3 currentPlayerPosition;
    /// <summary>
    /// Pointer in pixels as of the previous frame.
    /// </summary>
    public Vector3 currentMousePosition;
    public Vector3 startMousePosition;
    public bool inScrollMode;
    public bool goToPlayerInstantly;
    public float scrollSpeed;
    public Vector3 lastPlayerPosition;

    [HideInInspector]
    public float tempZoomSpeed;
    [HideInInspector]
    public float tempScrollSpeed;
    /// <summary>
    /// Static, so all ScrollCamera instances share these working offsets.
    /// </summary>
    private static float mat_scroll = 0;
    private static float mat_scroll2 = 0;
    private static float mat_zoom = 0;
}
