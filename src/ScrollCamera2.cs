/*
 * Moves and zooms a perspective view by editing the camera's projection matrix instead of its
 * transform: the horizontal off-center term m02, the vertical term m12, and the m22/m32 pair,
 * which the code treats as a zoom value. Awake caches aspect ratios. InitializePlayer seeds the
 * horizontal shift and the parallax baselines and sets ready; Update acts only after that. Each
 * frame, Update either follows a mouse drag while mouseScrollKey is held or, when automatic
 * scrolling is on, calls the edge scrolling, vertical coroutine and zoom helpers based on the
 * player's viewport position and depth. LateUpdate then places parallax objects by how far m02 and
 * m22 have moved from their baselines.
 */
using UnityEngine;
using System.Collections;

/// ScrollCamera2 is a custom camera script that editor the camera data matrix in order to move the camera
/// to horizontal and vertical directions
/// Attention! ScrollCamera2 needs many adjust variables to be included for a propper functioning

public class ScrollCamera2 : MonoBehaviour {
	/// <summary>
	/// Filled from this GameObject's Camera in Awake; every method reads and writes its
	/// projectionMatrix.
	/// </summary>
	[HideInInspector]
	public Camera cam;
	public GameObject player;

	public float globalScaleFactor = 1.0F;

	public Background backgroundPlane;
	public parallaxObject[] parallaxElements;

	/// <summary>
	/// Threshold on deltaDistance: at or above it Update zooms in, and at or below its negative it
	/// zooms out if zoom out is enabled.
	/// </summary>
	public float beginZoomingDepth = 1.0F;

	/// <summary>
	/// Per-frame decay factor for the vertical step in ScrollingUpAndDown, and also the floor of
	/// that step's multiplier.
	/// </summary>
	public float scrollingBuffer = 0.92F;
	public float zoomingBuffer = 0.7F;

	/// <summary>
	/// Player position in viewport space, refreshed each Update; the coroutine polls it between
	/// frames.
	/// </summary>
	private Vector3 playerViewport;

	/// <summary>
	/// Static, so shared by every ScrollCamera2 instance, and the last Awake to run sets the
	/// aspects. scrollAspect is half the plane's extra aspect over the view's, and it is negative
	/// when the view is wider.
	/// </summary>
	private static float camAspect, planeAspect, scrollAspect, zoom_scrollBorder;

	/// <summary>
	/// automaticScrolling starts true; a mouse drag turns it off until the player moves.
	/// </summary>
	private bool zoomout_enabled, automaticScrolling = true, upDownScrolling_enabled;

	private float deltaDistance;
	/// <summary>
	/// Values of m02 and m22 captured in InitializePlayer; LateUpdate measures parallax drift
	/// against them.
	/// </summary>
	private float cameraScrollvalueForParallax, cameraZoomvalueForParallax;
	/// <summary>
	/// Stays false until InitializePlayer runs, so Update does nothing before that call.
	/// </summary>
	public bool ready = false;



	/// <summary>
	/// Call parameters of plane
	/// </summary>
	[System.Serializable]
	public class Background
	{
		/// <summary>
		/// Only these two are read here, to get the plane's aspect ratio.
		/// </summary>
		public float planeWidth, planeHeight;
		public GameObject plane;
		public Shader shader;
	}

	/// <summary>
	/// Call parameters per object of array
	/// </summary>
	[System.Serializable]
	public class parallaxObject {
		public GameObject oobject;
		public float parallaxFactor, scrollDistance, zoomDistance;
		
		/// <summary>
		/// Endpoints that LateUpdate interpolates between for scroll and zoom.
		/// </summary>
		[HideInInspector]
		public Vector3 viewport, scrollStart, scrollEnd, zoomStart, zoomEnd;
	}

	/// <summary>
	/// Supplies mouseScrollFactor, scrollAreaInPercent, scrollSpeed and zoomSpeed.
	/// </summary>
	public ScrollCamera_Manager script;
	/// <summary>
	/// Needs a GameObject named "Main" carrying ScrollCamera_Manager, and backgroundPlane and
	/// zoomOrigin assigned; otherwise GameObject.Find returns null and the lookups throw.
	/// </summary>
	public void Awake()
	{
		//camera
		cam = this.GetComponent<Camera>();
		//scaling script
		script = GameObject.Find("Main").GetComponent<ScrollCamera_Manager>();

		camAspect = cam.aspect;
		planeAspect = backgroundPlane.planeWidth / backgroundPlane.planeHeight;
		// Example: a 2.0 plane and a 1.6 view give scrollAspect 0.2, so the bound term
		// 1/(camAspect/2/scrollAspect) used below is 2*0.2/1.6 = 0.25.
		scrollAspect = (planeAspect - camAspect) / 2;

		playerOrigin = cam.WorldToViewportPoint(zoomOrigin.transform.position+playerPositionOffset);
	}

	public void InitializePlayer()
	{
		//setting up initial values for player
		playerViewport = cam.WorldToViewportPoint(player.transform.position+playerPositionOffset);
		// Clamped to [-1, 0] here; the bounds use 1 + zoom_scrollBorder, so at -1 that extra
		// margin is zero.
		zoom_scrollBorder = Mathf.Clamp(cam.projectionMatrix.m22, -1, 0);

		Debug.Log(zoom_scrollBorder+"\n"+cam.projectionMatrix.m12);
		
		//If player is closer to the edge it will be adjust the value for future adjustments
		if(planeAspect >= camAspect)
		{
		// Only when the plane is at least as wide as the view, the horizontal shift starts where
		// the player is: viewport x 0.5 maps to 0 and x 0.6 to 0.2, then it is clamped. With the
		// numbers above and a border of -1, the range is ±0.25.
		Matrix4x4 matrix = cam.projectionMatrix;
		matrix.SetRow( 0, new Vector4(cam.projectionMatrix.m00, 
		                                            cam.projectionMatrix.m01,
		                                            Mathf.Clamp((playerViewport.x-0.5F)*2, -(1/(camAspect/2/scrollAspect))-(1 + zoom_scrollBorder), (1/(camAspect/2/scrollAspect))+(1 + zoom_scrollBorder)),
		                                            cam.projectionMatrix.m03));
		cam.projectionMatrix = matrix;
		}

		// Taken after the shift above, so LateUpdate's lerp factors start at 0.5, the midpoint.
		cameraScrollvalueForParallax = cam.projectionMatrix.m02;
		cameraZoomvalueForParallax = cam.projectionMatrix.m22;

		ready = true;
	}

	public GameObject zoomOrigin;
	public Vector3 playerPositionOffset;

	private Vector3 playerOrigin;


	/// <summary>
	/// Update this instance.
	/// </summary>
	public void Update () 
	{
		if(player != null && ready)
		{
			// Refreshed each frame because deltaDistance divides the player's viewport depth by
			// this z. Adding 1/m22 gives the value the zoom checks compare with beginZoomingDepth.
			playerOrigin = cam.WorldToViewportPoint(zoomOrigin.transform.position+playerPositionOffset);
			
			
			// Keeps the vertical shift m12 within ±(1 + zoom_scrollBorder), using the border from
			// the previous frame.
			Matrix4x4 matrix = cam.projectionMatrix;
			matrix.SetRow(1, new Vector4(cam.projectionMatrix.m10,
			                                           cam.projectionMatrix.m11,
			                                           Mathf.Clamp(cam.projectionMatrix.m12, -1-zoom_scrollBorder, 1+zoom_scrollBorder),
			                                           cam.projectionMatrix.m13));
			cam.projectionMatrix = matrix;
			
			
			//update automatic variables
			deltaDistance = cam.WorldToViewportPoint(player.transform.position+playerPositionOffset).z / playerOrigin.z + (1/cam.projectionMatrix.m22);

			playerViewport = cam.WorldToViewportPoint(player.transform.position+playerPositionOffset);
			// Unlike in InitializePlayer, this is not clamped; it serves as the scroll border
			// until the next frame.
			zoom_scrollBorder = cam.projectionMatrix.m22;
			
			
			
			// Only inZoneZooming turns zoomout_enabled back on.
			if(cam.projectionMatrix.m22 <= -1)
			{
				zoomout_enabled = false;
			}
			
			// m32 reaches exactly -1 when inZoneZooming clamps it to its lower bound, which stops
			// vertical auto-scroll.
			if(cam.projectionMatrix.m32 == -1)
			{
				upDownScrolling_enabled = false;
			}
			else
			{
				upDownScrolling_enabled = true;
			}
			
			
			// Pressing the key records the drag anchor and hands control to the mouse.
			if(Input.GetKeyDown(mouseScrollKey))
			{
				currentMousePosition = Input.mousePosition;
				automaticScrolling = false;
			}
			// -1/(camAspect/planeAspect) equals -planeAspect/camAspect; dragging works only while
			// the zoom value is above it.
			if(Input.GetKey(mouseScrollKey) && cam.projectionMatrix.m22 > -1/(camAspect/planeAspect))
			{
				// Snapshot for the check below: once the player moves away from it, automatic
				// scrolling resumes.
				currentPlayerPosition = player.transform.position;
				
				if(Input.mousePosition != currentMousePosition)
				{
					Vector2 mouseDistance = Input.mousePosition-currentMousePosition;
					
					// Example: a mouseScrollFactor of 2 turns a 100-pixel drag into 100/500 = 0.2
					// added to m02.
					mouseDistance.x /= 1000/script.mouseScrollFactor;
					mouseDistance.y /= 1000/script.mouseScrollFactor;
					
					
					
					mat_scroll = cam.projectionMatrix.m02 + mouseDistance.x;
					// Vertical drag applies only while the zoom value is above -1.
					if(cam.projectionMatrix.m22 > -1)
						mat_scroll2 = cam.projectionMatrix.m12 + mouseDistance.y;

					
					// The 0.01 inset keeps the shift just inside the bound.
					mat_scroll = Mathf.Clamp(mat_scroll, -(1/(camAspect/2/scrollAspect))-(1 + zoom_scrollBorder)+0.01F , (1/(camAspect/2/scrollAspect))+(1 + zoom_scrollBorder)-0.01F);
					mat_scroll2 = Mathf.Clamp(mat_scroll2, -1-zoom_scrollBorder, 1+zoom_scrollBorder);
					
					matrix = cam.projectionMatrix;
					// Writing column 2 changes m02 and m12 together while keeping m22 and m32.
					matrix.SetColumn(2, new Vector4(mat_scroll,
					                                              mat_scroll2,
					                                              cam.projectionMatrix.m22,
					                                              cam.projectionMatrix.m32));
					cam.projectionMatrix = matrix;
					currentMousePosition = Input.mousePosition;
				}
			}
			// currentPlayerPosition is refreshed only while dragging, so after release the first
			// player movement restores automatic scrolling.
			if(currentPlayerPosition != player.transform.position)
			{
				automaticScrolling = true;
			}
			
			if(automaticScrolling)
			{
				//scrolling
				if(planeAspect > camAspect || cam.projectionMatrix.m22 > -1/(camAspect/planeAspect))
				{
					// The left band is viewport x below scrollAreaInPercent, the right band is
					// above 1 minus it, and between them there is no horizontal scroll.
					if(playerViewport.x < script.scrollAreaInPercent)
					{
						
						inZoneScrolling(true);
					}
					else if(playerViewport.x > 1-script.scrollAreaInPercent)
					{
						
						inZoneScrolling(false);
					}
					
					if(playerViewport.y > 0.9F && upDownScrolling_enabled || playerViewport.y < 0.1F && upDownScrolling_enabled)
					{
						// Started on each frame that qualifies; it runs until the player is back
						// between 0.4 and 0.6 or the zoom value reaches -1.
						StartCoroutine(ScrollingUpAndDown());
					}
				}
				//zooming
				if(deltaDistance >= beginZoomingDepth)
				{
					
					inZoneZooming(true);
				}
				// Reads the deltaDistance that a zoom-in call above may just have recomputed.
				if(deltaDistance <= -beginZoomingDepth && zoomout_enabled)
				{
					
					inZoneZooming(false);
				}
			}
			
		}
	}

	public void LateUpdate()
	{
		//calculate matrix translation per parallax object
		for(int i = 0; i < parallaxElements.Length; i++)
		{
			// Each t is 0.5 plus the drift from its baseline. For example, baseline m02 0, current
			// 0.4 and factor 1 give 0.5 - 0.04 = 0.46. Vector3.Lerp clamps t to [0, 1], and the
			// scroll and zoom points are averaged.
			parallaxElements[i].oobject.transform.position = (Vector3.Lerp(parallaxElements[i].scrollStart, 
			                                                               parallaxElements[i].scrollEnd, 
			                                                               0.5F + ((cameraScrollvalueForParallax-cam.projectionMatrix.m02)/10) * parallaxElements[i].parallaxFactor) +
			                                                               Vector3.Lerp(parallaxElements[i].zoomStart, 
			                                                               parallaxElements[i].zoomEnd, 
			                                                               0.5F + ((cameraZoomvalueForParallax- cam.projectionMatrix.m22)) * parallaxElements[i].parallaxFactor / 2))/2;
		}
	}
	public Vector3 currentPlayerPosition, currentMousePosition;
	public KeyCode mouseScrollKey;
	//camera special movement

	//scrolling in Zone
	/// <summary>
	/// Scrolling action when player is in scrolling-zone
	/// </summary>
	public void inZoneScrolling(bool left)
	{
		// No horizontal scroll once the zoom value is below -planeAspect/camAspect.
		if(cam.projectionMatrix.m22 < -1/(camAspect/planeAspect))
			return;
		
		float direction;
		if(left)
		{
			// Example: a 0.2 band and player x 0.05 give direction -0.15, so the step grows the
			// deeper the player is in the band. The right side mirrors this with a positive value.
			direction = -(script.scrollAreaInPercent-playerViewport.x);
		}
		else
		{
			direction = (playerViewport.x-(1-script.scrollAreaInPercent));
		}
		mat_scroll = cam.projectionMatrix.m02;
		
		mat_scroll += script.scrollSpeed * direction;
		
		mat_scroll = Mathf.Clamp(mat_scroll, -(1/(camAspect/2/scrollAspect))-(1 + zoom_scrollBorder)+0.01F, (1/(camAspect/2/scrollAspect))+(1 + zoom_scrollBorder)-0.01F);
		
		Matrix4x4 matrix = cam.projectionMatrix;
		matrix.SetRow( 0, new Vector4(cam.projectionMatrix.m00, 
		                                            cam.projectionMatrix.m01,
		                                            mat_scroll,
		                                            cam.projectionMatrix.m03));
		cam.projectionMatrix = matrix;
	}
	public IEnumerator ScrollingUpAndDown()
	{
		// Step multiplier: it stays at 2 while the player is far from centre, then decays by
		// scrollingBuffer each frame. With 0.92 it goes 2, 1.84, 1.69 and so on, down to 0.92.
		float buffer0 = 2.0F;
		// Both loops rely on Update refreshing playerViewport between yields. This one raises m12
		// while the player is above 0.6; the second lowers it while the player is below 0.4.
		while(playerViewport.y > 0.6F)
		{
			if(cam.projectionMatrix.m22 > -1)
			{
				mat_scroll2 = cam.projectionMatrix.m12;
				mat_scroll2 += (0.125F /1000 )* buffer0;
				
				if(playerViewport.y < 0.75F)
				{
					buffer0 *= scrollingBuffer;
					buffer0 = Mathf.Clamp(buffer0, scrollingBuffer, 2F);
				}
				else
				{
					buffer0 = 2F;
				}
				
				mat_scroll2 = Mathf.Clamp(mat_scroll2, -1-zoom_scrollBorder+0.01F, 1+zoom_scrollBorder-0.01F);
				Matrix4x4 matrix = cam.projectionMatrix;
				matrix.SetRow( 1, new Vector4(cam.projectionMatrix.m10, 
				                                            cam.projectionMatrix.m11,
				                                            mat_scroll2,
				                                            cam.projectionMatrix.m13));
				cam.projectionMatrix = matrix;
			}
			else
			{
				// Leaves the upward loop only; the downward loop still checks its own condition.
				break;
			}
			
			yield return null;
		}
		while(playerViewport.y < 0.4F)
		{
			if(cam.projectionMatrix.m22 > -1)
			{
				mat_scroll2 = cam.projectionMatrix.m12;
				mat_scroll2 -= (0.125F /1000 )* buffer0;
				
				if(playerViewport.y > 0.25F)
				{
					buffer0 *= scrollingBuffer;
					buffer0 = Mathf.Clamp(buffer0, scrollingBuffer, 2F);
				}
				else
				{
					buffer0 = 2F;
				}
				
				mat_scroll2 = Mathf.Clamp(mat_scroll2, -1-zoom_scrollBorder+0.01F, 1+zoom_scrollBorder-0.01F);
				Matrix4x4 matrix = cam.projectionMatrix;
				matrix.SetRow( 1, new Vector4(cam.projectionMatrix.m10, 
				                                            cam.projectionMatrix.m11,
				                                            mat_scroll2,
				                                            cam.projectionMatrix.m13));
				cam.projectionMatrix = matrix;
			}
			else
			{
				yield break;
			}
			
			yield return null;
		}
	}
	private static float mat_scroll, mat_scroll2, mat_zoom;

	public void inZoneZooming(bool inZoom)
	{
		// Re-enables zoom out, which Update disables once m22 reaches -1.
		zoomout_enabled = true;
		
		Debug.Log("deltaDistance:\t"+deltaDistance);
		
		float zoomMatrixBorder;
		float zoomMatrix;
		float zoomMatrix2;

		if(inZoom)
		{
			zoomMatrixBorder = deltaDistance;
		}
		else
		{
			zoomMatrixBorder = deltaDistance;
		}

		zoomMatrix = cam.projectionMatrix.m22;
		zoomMatrix2 = cam.projectionMatrix.m32;
		
		// m22 and m32 move by the same amount, zoomSpeed times deltaDistance, and each is then
		// clamped to [-1, 0].
		zoomMatrix += script.zoomSpeed * zoomMatrixBorder;
		zoomMatrix2 += script.zoomSpeed * zoomMatrixBorder;
		
		
		zoomMatrix = Mathf.Clamp(zoomMatrix, -1, 0);
		zoomMatrix2 = Mathf.Clamp(zoomMatrix2, -1, 0);
		Matrix4x4 matrix = cam.projectionMatrix;
		matrix.SetColumn(2, new Vector4(cam.projectionMatrix.m02,
		                                              cam.projectionMatrix.m12,
		                                              zoomMatrix,
		                                              zoomMatrix2));
		cam.projectionMatrix = matrix;
		
		// Re-clamps both shifts so a zoom change cannot leave them outside the scroll bounds;
		// zoom_scrollBorder still holds the value set in Update.
		if(camAspect <= planeAspect || cam.projectionMatrix.m22 > -1/(camAspect/planeAspect))
		{
			matrix = cam.projectionMatrix;
			matrix.SetColumn(2, new Vector4(Mathf.Clamp(cam.projectionMatrix.m02, -(1/(camAspect/2/scrollAspect))-(1 + zoom_scrollBorder)+0.01F, (1/(camAspect/2/scrollAspect))+(1 + zoom_scrollBorder)-0.01F),
			                                              Mathf.Clamp(cam.projectionMatrix.m12, -1-zoom_scrollBorder, 1+zoom_scrollBorder),
			                                              cam.projectionMatrix.m22,
			                                              cam.projectionMatrix.m32));
			cam.projectionMatrix = matrix;
		}
		// Zoomed out past -planeAspect/camAspect, the horizontal shift resets to 0, matching
		// inZoneScrolling refusing to run there.
		if(cam.projectionMatrix.m22 < -1/(camAspect/planeAspect))
		{
			matrix = cam.projectionMatrix;
			matrix.SetRow( 0, new Vector4(cam.projectionMatrix.m00, 
			                                            cam.projectionMatrix.m01,
			                                            0,
			                                            cam.projectionMatrix.m03));
			cam.projectionMatrix = matrix;
		}

		// Recomputed so that Update's zoom-out check later in the same frame sees the new zoom.
		deltaDistance = cam.WorldToViewportPoint(player.transform.position+playerPositionOffset).z / playerOrigin.z + (1/cam.projectionMatrix.m22);
	}

	/// <summary>
	/// Scales rows 2 and 3 of the given projection by zoomvalue clamped to [0.1, 1] (0.05 becomes
	/// 0.1) and leaves rows 0 and 1 unchanged. It assigns the product to the camera and returns the
	/// new m22.
	/// </summary>
	public float multMatrix(Matrix4x4 projection, float zoomvalue)
	{
		Matrix4x4 matrix_zoom;

		matrix_zoom.m00 = 1;
		matrix_zoom.m10 = 0;
		matrix_zoom.m20 = 0;
		matrix_zoom.m30 = 0;

		matrix_zoom.m01 = 0;
		matrix_zoom.m11 = 1;
		matrix_zoom.m21 = 0;
		matrix_zoom.m31 = 0;

		matrix_zoom.m02 = 0;
		matrix_zoom.m12 = 0;
		matrix_zoom.m22 = zoomvalue;
		matrix_zoom.m32 = 0;

		matrix_zoom.m03 = 0;
		matrix_zoom.m13 = 0;
		matrix_zoom.m23 = 0;
		matrix_zoom.m33 = zoomvalue;

		matrix_zoom.m22 = Mathf.Clamp(matrix_zoom.m22, 0.1F, 1F);
		matrix_zoom.m33 = Mathf.Clamp(matrix_zoom.m33, 0.1F, 1F);
		
		cam.projectionMatrix = matrix_zoom * projection;
		
		return cam.projectionMatrix[2,2];
	}
}
