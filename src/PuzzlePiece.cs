/*
 * Drags a puzzle piece with the mouse, snaps it to the puzzle's grid on release and turns it on a
 * short tap. Each frame Update eases the rotation toward richtung, makes the piece follow the
 * cursor while onMouse is set, and routes button presses to OnMouseDown2 and OnMouseUp2 only for
 * the piece whose id matches the Puzzle's cur2DObj. OnMouseDown2 records the grab position and
 * cursor offset, computing the screen borders on first use. OnMouseUp2 either turns the piece or
 * clamps and snaps it, then saves its state through the Puzzle. Mouse input is not handled once
 * the Puzzle reports fertig.
 */
using UnityEngine;
using UnityEngine.UI; 

public class PuzzlePiece : MonoBehaviour {

	public int richtung;
	
	public bool onMouse; // dabei - geklickt 
	public float smooth; 
	
	public Vector3 posMerker = Vector3.zero;
	public Vector3 worldPoint = Vector3.zero;
	public Vector3 offset = Vector3.zero;
	
	public Puzzle scriptPuzzle;
	
	public Camera cam;
	private bool camActive;
	
	public float leftBorder, rightBorder, topBorder, bottomBorder;
	public float xOffset, yOffset;
	
	public bool rotation;
	public int id;
	
	public float rotateTimer;
	public float rotateTimeThreshold;

	public void Start() {
		// The object name must be an integer string, or int.Parse throws here.
		id = int.Parse(name); // name
		posMerker.x = transform.position.x;
		posMerker.y = transform.position.y;
		posMerker.z = transform.position.z;
	}
	
	public void SetScreenBorder() {
			camActive = true;
			// Viewport corners at depth posMerker.z give the visible area, inset by two cells on
			// each side so a dropped piece stays inside.
			Vector3 border = cam.ViewportToWorldPoint(new Vector3(0, 0, posMerker.z)); // screen ecken in weltkoordinaten
			print(border);
			print(scriptPuzzle);
			leftBorder = border.x + scriptPuzzle.difX * 2;
			bottomBorder = border.y + scriptPuzzle.difY * 2;
			border = cam.ViewportToWorldPoint(new Vector3(1, 1, posMerker.z)); // screen ecken in weltkoordinaten
			print(border);
			rightBorder = border.x - scriptPuzzle.difX * 2;
			topBorder = border.y - scriptPuzzle.difY * 2;
		} 
	// Update is called once per frame
	public void Update () {
		Quaternion target = Quaternion.Euler(0, 0, richtung);
		// Slerp with deltaTime times smooth eases toward the target each frame; a smooth of zero
		// leaves the rotation unchanged.
		transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);
		if (!scriptPuzzle.fertig) {
			
			
			worldPoint = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, posMerker.z)); // mousePos
			if (Input.GetMouseButtonDown(0) && Data.clickRecognized02 == false && Data.MGS.ignoreTouchMovement == false && Data.MGS.playMode 
			&& id == scriptPuzzle.cur2DObj){
				OnMouseDown2();		
				
			
			}
			if (onMouse) {
				
				// Lifting z by 0.2 above the stored depth keeps the dragged piece in front of the
				// others.
				transform.position = new Vector3(worldPoint.x + offset.x, worldPoint.y + offset.y, posMerker.z - 0.2f); // ab jetzt an Änderung gebunden, wenn Maus aus fenster, Rahmen abschneiden
				
				gameObject.GetComponent<SpriteRenderer>().sortingOrder = 9;
				
			}
			
			if (Input.GetMouseButtonUp(0) && Data.clickRecognized02 == false && Data.MGS.ignoreTouchMovement == false && Data.MGS.playMode) {
				
				
				// Pieces other than the current one drop their drag state and return to their
				// stored depth.
				if(id == scriptPuzzle.cur2DObj){
					OnMouseUp2();
					gameObject.GetComponent<SpriteRenderer>().sortingOrder = 7;
				}else{
				onMouse = false;
				
				if (scriptPuzzle.tiefe) {
					transform.position = new Vector3(transform.position.x, transform.position.y, posMerker.z);
				} else if (posMerker.z != 0) {
					transform.position = new Vector3(transform.position.x, transform.position.y,  posMerker.z);
				} 
				}
			}
			
			if (onMouse) {
				// Reset in OnMouseDown2, this measures how long the button is held, so OnMouseUp2
				// can tell a tap from a drag.
				rotateTimer += Time.deltaTime;
			}
		}
	}
	
	public void OnMouseDown2() {
		if (!camActive) { 
			SetScreenBorder(); 
		}
		onMouse = true;
		posMerker.x = transform.position.x;
		posMerker.y = transform.position.y;
		// offset : absolute Distanz zwischen absoluten Mauspositionen und absoluten Objektpositionen begrenzt in seiner Z Achse auf 
		offset.x = transform.position.x - worldPoint.x;
		offset.y = transform.position.y - worldPoint.y;
		rotateTimer = 0;
	}
	
	public void OnMouseExit() {
	}
	
	public void OnMouseUp2() {
		onMouse = false;
		
		float posX = scriptPuzzle.difX / 2;
		float posY = scriptPuzzle.difY / 2;
		// A tap counts only when rotation is enabled, the hold lasted no longer than the
		// threshold, and the piece is still within half a cell of where it was grabbed.
		if (rotation && rotateTimer <= rotateTimeThreshold && transform.position.x < posMerker.x + posX && transform.position.x > posMerker.x - posX && transform.position.y < posMerker.y + posY && transform.position.y > posMerker.y - posY) {
			richtung-=90;
			// Turning wraps from 0 to 270, so richtung cycles 270, 180, 90, 0.
			if (richtung < 0) {
				richtung = 270;
			}
			transform.position = new Vector3(posMerker.x, posMerker.y, posMerker.z);
		} else {
			if (transform.position.x < leftBorder) {
				transform.position = new Vector3(leftBorder, transform.position.y, transform.position.z);
			}
			if (transform.position.x > rightBorder) {
				transform.position = new Vector3(rightBorder, transform.position.y, transform.position.z);
			}
			if (transform.position.y > topBorder) {
				transform.position = new Vector3(transform.position.x, topBorder, transform.position.z);
			}
			if (transform.position.y < bottomBorder) {
				transform.position = new Vector3(transform.position.x, bottomBorder, transform.position.z);
			}
			
			// Snaps to the nearest cell; with startX 0, difX 2 and xOffset 0, x 3.2 gives
			// Round(1.6) = 2, so x becomes 4.
			transform.position = new Vector3(Mathf.Round((transform.position.x + xOffset - scriptPuzzle.startX) / scriptPuzzle.difX) * scriptPuzzle.difX + scriptPuzzle.startX - xOffset,
											 Mathf.Round((transform.position.y + yOffset - scriptPuzzle.startY) / scriptPuzzle.difY) * scriptPuzzle.difY + scriptPuzzle.startY - yOffset,
											 transform.position.z);
			if (scriptPuzzle.tiefe) {
				transform.position = new Vector3(transform.position.x, transform.position.y, posMerker.z);
			} else {
				transform.position = new Vector3(transform.position.x, transform.position.y, posMerker.z);
			} 
		}
		Speichern();
		
		
	}
	
	public void Speichern() {
		// Saves under the name read as a float, with local position and direction.
		scriptPuzzle.Speichern(float.Parse(name), transform.localPosition.x, transform.localPosition.y, transform.localPosition.z, richtung);
	}
	
	public void Gewinn() {
		scriptPuzzle.Gewinn();
	}
}
