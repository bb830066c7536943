/*
 * Drives the menu button that resumes the game from the auto save. Start registers the button in
 * Data.autoSaveButton and hides it when there is nothing to load. Update turns the first touch
 * into the mouse callbacks by hit-testing the GUITexture. OnMouseUp leaves the menu, restores time
 * and hooks LoadAutoSave to the bundle-loaded event before asking LocalizationManager to load the
 * speech bundle, so the save loads only after that bundle arrives.
 */
using UnityEngine;

public class GUI_M_AutoSaveButton : MonoBehaviour {
	public	bool					over;
	public	bool					touchBeganHere;
	public	MainGameScript			MGS;
	public	GUI_Button_Feedback 	highlighting;

	public	Touch	touch;

	public void Start () {
		Data.autoSaveButton = this;
		if (this.gameObject.GetComponent<GUI_Button_Feedback> ()) {
			highlighting = this.gameObject.GetComponent<GUI_Button_Feedback> ();
		}
		MGS=Data.MGS;
		CheckForSaveGames ();
	}

	public void CheckForSaveGames(){
		// With no auto save the button is visible only if there is a save game and one of the
		// first three is non-blank.
		if (Data.autoSave==null||Data.autoSave=="") {
			if (Data.aSaveGames.Count == 0 || Data.aSaveGames [0].Trim () == "" && Data.aSaveGames [1].Trim () == "" && Data.aSaveGames [2].Trim () == "") {
				this.gameObject.SetActive (false);
			}
			else{
				this.gameObject.SetActive (true);
			}
		}
		else{
			this.gameObject.SetActive (true);
		}
	}

	public void Update(){
		// Only the first touch is tracked. The over flag carries across frames, and a touch that
		// moves off the texture clears it, so lifting the finger elsewhere does not reach
		// OnMouseUp.
		if (Input.touchCount > 0) {
			touch=Input.touches[0];
			if(over){
				OnMouseOver();
			}
			
			if(touch.phase==TouchPhase.Began){
				if(this.gameObject.GetComponent<GUITexture>().HitTest(touch.position)){
					over=true;
					touchBeganHere=true;
					OnMouseEnter();
				}
			}
			
			if(over && touch.phase==TouchPhase.Ended){
				touchBeganHere=false;
				OnMouseUp();
				OnMouseExit();
			}
			if(over){
				if(touch.phase==TouchPhase.Moved && !this.gameObject.GetComponent<GUITexture>().HitTest(touch.position)){
					over=false;
					touchBeganHere=false;
					OnMouseExit();
				}
			}
			else{
				if(touch.phase==TouchPhase.Moved && this.gameObject.GetComponent<GUITexture>().HitTest(touch.position)){
					over=true;
					OnMouseOver();
				}
			}
			
		}
	}
	
	public void OnMouseOver () {
		over = true;
	}
	
	public void OnMouseEnter () {
	}
	
	public void OnMouseDown () {
	}
	
	public void OnMouseExit () {
		over = false;
	}
	
	public void OnMouseUp () {
		// Needs over as well as unblocked menu input, so a release only counts when the pointer or
		// touch is still on the button.
		if (over &&!Data.blockMenuInput) {
			if (highlighting) {
				highlighting.Click();
				if (highlighting.clickSound) {
					MGS.interpreter.PlaySound(highlighting.clickSound);
				}
			}
			MoreAppsOverall.HideEnterButton();
			Data.menu = false;
			if(!MGS.fullScreen){
				MGS.TooltipTopAlwaysVisible=true;
			}
			Data.setPlayerPosition = true;
			Time.timeScale = 1;
			Data.clickRecognized = true;
			// Subscribed before the load is requested, so a load that completes during that call
			// still reaches LoadAutoSave.
			LocalizationManager.locaManager.OnAssetBundleLoaded+=this.LoadAutoSave;
			LocalizationManager.UnblockAndLoadSpeechBundle();
		}
	}

	/// <summary>
	/// Runs from the bundle-loaded event: it re-enables player input and play mode, then
	/// Data.LoadAutoSave restores the saved game.
	/// </summary>
	private void LoadAutoSave(){
			MGS.BlockPlayerInput (false);
			MGS.playMode = true;
			Data.LoadAutoSave ();
	}
}
