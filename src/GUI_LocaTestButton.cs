/*
 * Implements a menu button that cycles either the speech language or the text-and-graphic
 * language, depending on the speech flag, and shows a flag texture for the current choice. Start
 * reads the language LocalizationManager already holds through UpdateVisualization(), which maps
 * the content path code to the index kept in currentLanguage. Each click advances that index,
 * pushes the matching language to LocalizationManager, and redraws with UpdateVisualization(true).
 * That overload shows the not-ready texture when failTexture is set. SetCurrentLanguage reapplies
 * the stored index and then re-reads the manager's state.
 */
using UnityEngine;

public class GUI_LocaTestButton : MonoBehaviour {
	/// <summary>
	/// Selects which content the button drives: true for speech, false for the text and graphic
	/// contents together.
	/// </summary>
	public bool 			speech;

	public bool 			over;
	public bool 			touchBeganHere;
	public float 			timer;
	public float 			time=2;
	/// <summary>
	/// Filled in Start from the same GameObject; when present it receives the click feedback and
	/// supplies the click sound.
	/// </summary>
	public Plane_Button_Feedback highlighting;

	/// <summary>
	/// Index of the shown language, where -1 means none. Speech indexes run ge=0, en=1, fr=2, ru=3,
	/// es=4, pl=5. Text indexes put it at 4, so es=5 and pl=6. The index also selects entries in
	/// languageTexture and languageNotReadyTexture.
	/// </summary>
	public int 				currentLanguage;
	/// <summary>
	/// Number of speech entries a click cycles through. With 3 the index goes 0, 1, 2 and then
	/// wraps.
	/// </summary>
	public int 				speechLanguages=1;
	public int 				textLanguages=1;

	/// <summary>
	/// Both texture arrays are indexed by currentLanguage, so each needs an entry for every index
	/// the click cycle or the content path mapping can reach.
	/// </summary>
	public Texture2D[] 		languageTexture;
	public Texture2D[] 		languageNotReadyTexture;
	public Texture2D 		noLanguageTexture;
	/// <summary>
	/// When true, the wrap after the last language goes to -1 (no language) instead of 0.
	/// </summary>
	public bool 			noLanguagePossible;
	public GameObject 		visualization;
	/// <summary>
	/// Left true by a speech click whose index has no case that sets a language;
	/// UpdateVisualization(true) then shows languageNotReadyTexture.
	/// </summary>
	public bool 			failTexture;

	/// <summary>
	/// Reads the manager's current state so the button matches it before any click.
	/// </summary>
	public void  Start (){
		if (this.gameObject.GetComponent<Plane_Button_Feedback>()) {
			highlighting = this.gameObject.GetComponent<Plane_Button_Feedback>();
		}
		UpdateVisualization();
	}

	public void  Update (){

	}

	/// <summary>
	/// Ignored while Data.blockMenuInput is set. Otherwise it steps the index, applies it and
	/// redraws without re-reading the manager, so the texture reflects the index just chosen.
	/// </summary>
	public void  OnMouseUp (){
		if (!Data.blockMenuInput){
			if (highlighting) {
				highlighting.Click();
				if (highlighting.clickSound) {
					Data.MGS.interpreter.PlaySound(highlighting.clickSound);
				}
			}

			if (speech) {
				// Example with speechLanguages=3: 0 becomes 1, 1 becomes 2, and 2 wraps to -1 or 0
				// depending on noLanguagePossible.
				if (currentLanguage != speechLanguages - 1) {
					currentLanguage = currentLanguage + 1;
				}
				else {
					if (noLanguagePossible) {
						currentLanguage = -1;
					}
					else{
						currentLanguage = 0;
					}
				}
				// Starts true so that indexes 3, 4, 5 or any other value keep it. Those choices
				// leave the speech language unchanged and are marked as not ready.
				failTexture = true;
				switch (currentLanguage) {
				case -1:
					failTexture = false;
					LocalizationManager.locaManager.SetContentLanguage ("speech", LocaManagerEdit.Language.None);
					break;
				case 0:
					failTexture = false;
					LocalizationManager.locaManager.SetContentLanguage ("speech", LocaManagerEdit.Language.German);
					// In episodic builds a new speech language also starts the interpreter's
					// LoadInvBundle coroutine and, if a speech sound table exists, its loadForReal
					// coroutine. Both are started by name, so those method names must stay as
					// written.
					if(Data.gameData.episodicalSplitted){
						print("LoadInvBundle");
						Data.MGS.interpreter.StartCoroutine("LoadInvBundle");
						if (Data.speechSoundTable != null) {
							Data.speechSoundTable.StartCoroutine("loadForReal");
						}
					}
					break;
				case 1:
					failTexture = false;
					LocalizationManager.locaManager.SetContentLanguage ("speech", LocaManagerEdit.Language.English);
					if(Data.gameData.episodicalSplitted){
						print("LoadInvBundle");
						Data.MGS.interpreter.StartCoroutine("LoadInvBundle");
						if (Data.speechSoundTable != null) {
							Data.speechSoundTable.StartCoroutine("loadForReal");
						}
					}
					break;
				case 2:
					failTexture = false;
					LocalizationManager.locaManager.SetContentLanguage ("speech", LocaManagerEdit.Language.French);
					if(Data.gameData.episodicalSplitted){
						print("LoadInvBundle");
						Data.MGS.interpreter.StartCoroutine("LoadInvBundle");
						if (Data.speechSoundTable != null) {
							Data.speechSoundTable.StartCoroutine("loadForReal");
						}
					}
					break;
				case 3:
					break;
				case 4:
					break;
				case 5:
					break;
				default:
					break;
				}
				// Publishes whether the last speech choice was left unapplied.
				LocalizationManager.chosenNotReadyLanguage = failTexture;
			}
			else{
				// Same wrap rule as speech, but bounded by textLanguages.
				if (currentLanguage != textLanguages - 1) {
					currentLanguage = currentLanguage + 1;
				}
				else {
					if (noLanguagePossible) {
						currentLanguage = -1;
					}
					else if(noLanguagePossible) {
						currentLanguage = -1;
					}				
					else{
						currentLanguage = 0;
					}
				}
				// Text choices are never marked not ready. An index with no case, including -1,
				// leaves the text and graphic languages unchanged.
				failTexture=false;
				switch (currentLanguage) {
				// Text and graphic are always switched together, so both stay in the same
				// language.
				case 0:
					LocalizationManager.locaManager.SetContentLanguage("text",LocaManagerEdit.Language.German);
					LocalizationManager.locaManager.SetContentLanguage("graphic",LocaManagerEdit.Language.German);
					break;	
				case 1:
					LocalizationManager.locaManager.SetContentLanguage("text",LocaManagerEdit.Language.English);
					LocalizationManager.locaManager.SetContentLanguage("graphic",LocaManagerEdit.Language.English);
					break;
				case 3:
					LocalizationManager.locaManager.SetContentLanguage("text",LocaManagerEdit.Language.Russian);
					LocalizationManager.locaManager.SetContentLanguage("graphic",LocaManagerEdit.Language.Russian);
					break;
				case 2:
					LocalizationManager.locaManager.SetContentLanguage("text",LocaManagerEdit.Language.French);
					LocalizationManager.locaManager.SetContentLanguage("graphic",LocaManagerEdit.Language.French);
					break;
				case 4:
					LocalizationManager.locaManager.SetContentLanguage("text",LocaManagerEdit.Language.Italian);
					LocalizationManager.locaManager.SetContentLanguage("graphic",LocaManagerEdit.Language.Italian);
					break;
				case 5:
					LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Spanish);
					LocalizationManager.locaManager.SetContentLanguage("graphic",LocaManagerEdit.Language.Spanish);
					break;
				case 6:
					LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Polish);
					LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Polish);
					break;
				}
				// Refreshes the game's localized data after a text change; speech changes do not
				// call this.
				Data.UpdateLocaData();
			}
			UpdateVisualization(true);
		}
	}

	public void  GetCurrentLanguage (){
	}

	/// <summary>
	/// Derives currentLanguage from the two-letter content path code the manager reports, then
	/// shows the matching flag.
	/// </summary>
	public void UpdateVisualization (){
		if (speech) {
			// An unrecognised speech code maps to -1 and shows noLanguageTexture.
			switch (LocalizationManager.locaManager.GetContentPath("speech")) {
			case "ge":
				currentLanguage = 0;
				break;
			case "en":
				currentLanguage = 1;
				break;
			case "fr":
				currentLanguage = 2;
				break;
			case "ru":
				currentLanguage = 3;
				break;
			case "es":
				currentLanguage = 4;
				break;
			case "pl":
				currentLanguage = 5;
				break;
			default:
				currentLanguage = -1;
				break;
			}
			if (currentLanguage == -1) {
				visualization.GetComponent<Renderer>().material.mainTexture = noLanguageTexture;
			}
			else{
				visualization.GetComponent<Renderer>().material.mainTexture = languageTexture[currentLanguage];
			}
		}
		else{
			// This mapping has no default, so an unrecognised text code keeps the previous
			// currentLanguage and its texture is shown.
			switch (LocalizationManager.locaManager.GetContentPath("text")) {
			case "ge":
				currentLanguage = 0;
				break;
			case "en":
				currentLanguage = 1;
				break;
			case "fr":
				currentLanguage = 2;
				break;
			case "ru":
				currentLanguage = 3;
				break;
			case "it":
				currentLanguage = 4;
				break;
			case "es":
				currentLanguage = 5;
				break;
			case "pl":
				currentLanguage = 6;
				break;
			}
			if (currentLanguage == -1) {
				visualization.GetComponent<Renderer>().material.mainTexture = noLanguageTexture;
			}
			else{
				visualization.GetComponent<Renderer>().material.mainTexture = languageTexture[currentLanguage];
			}
		}
	}

	/// <summary>
	/// Draws from currentLanguage and failTexture without asking the manager. The up argument is
	/// not read; it only selects this overload.
	/// </summary>
	public void UpdateVisualization (bool up){
		if (speech) {
			if (currentLanguage == -1) {
				visualization.GetComponent<Renderer>().material.mainTexture = noLanguageTexture;
			}
			else{
				if (!failTexture) {
					visualization.GetComponent<Renderer>().material.mainTexture = languageTexture[currentLanguage];
				}
				else{
					visualization.GetComponent<Renderer>().material.mainTexture = languageNotReadyTexture[currentLanguage];
				}
			}
		}
		else{
			if (currentLanguage == -1) {
				visualization.GetComponent<Renderer>().material.mainTexture = noLanguageTexture;
			}
			else{
				if (!failTexture) {
					visualization.GetComponent<Renderer>().material.mainTexture = languageTexture[currentLanguage];
				}
				else{
					visualization.GetComponent<Renderer>().material.mainTexture = languageNotReadyTexture[currentLanguage];
				}
			}
		}
	}

	/// <summary>
	/// Applies the stored index and then calls UpdateVisualization(), which overwrites
	/// currentLanguage with whatever the manager actually holds afterwards.
	/// </summary>
	public void  SetCurrentLanguage (){
		if (speech) {
			switch (currentLanguage) {
			case -1:
				failTexture=false;
				LocalizationManager.locaManager.SetContentLanguage ("speech", LocaManagerEdit.Language.None);
				break;
			case 0:
				failTexture=false;

				LocalizationManager.locaManager.SetContentLanguage ("speech", LocaManagerEdit.Language.German);
				break;
			case 1:
				failTexture=false;
				
				LocalizationManager.locaManager.SetContentLanguage ("speech", LocaManagerEdit.Language.English);
				break;
			case 3:
				// Russian, French, Spanish and Polish speech are skipped while their language
				// comes via a bundle that is not ready. In that case the manager keeps its
				// previous speech language and failTexture is not touched.
				if (LocalizationManager.locaManager.GetViaBundleOfLanguage (LocaManagerEdit.Language.Russian)&&!LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.Russian)) {
					break;
				}
				failTexture=false;
				
				LocalizationManager.locaManager.SetContentLanguage ("speech", LocaManagerEdit.Language.Russian);
				break;
			case 2:
				if (LocalizationManager.locaManager.GetViaBundleOfLanguage (LocaManagerEdit.Language.French)&&!LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.French)) {
					break;
				}
				failTexture=false;
				
				LocalizationManager.locaManager.SetContentLanguage ("speech", LocaManagerEdit.Language.French);
				break;
			case 4:
				if (LocalizationManager.locaManager.GetViaBundleOfLanguage (LocaManagerEdit.Language.Spanish)&&!LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.Spanish)) {
					break;
				}
				failTexture=false;
				
				LocalizationManager.locaManager.SetContentLanguage ("speech", LocaManagerEdit.Language.Spanish);
				break;
			case 5:
				if (LocalizationManager.locaManager.GetViaBundleOfLanguage (LocaManagerEdit.Language.Polish)&&!LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.Polish)) {
					break;
				}
				failTexture=false;
				
				LocalizationManager.locaManager.SetContentLanguage ("speech", LocaManagerEdit.Language.Polish);
				break;
			default:
				break;
			}
		}
		else{
			// Text choices never mark a failure; -1 and unknown indexes fall to default and change
			// nothing.
			failTexture=false;
			switch (currentLanguage) {
			case 0:
				LocalizationManager.locaManager.SetContentLanguage("text",LocaManagerEdit.Language.German);
				LocalizationManager.locaManager.SetContentLanguage("graphic",LocaManagerEdit.Language.German);
				break;	
			case 1:
				LocalizationManager.locaManager.SetContentLanguage("text",LocaManagerEdit.Language.English);
				LocalizationManager.locaManager.SetContentLanguage("graphic",LocaManagerEdit.Language.English);
				break;
			case 3:
				LocalizationManager.locaManager.SetContentLanguage("text",LocaManagerEdit.Language.Russian);
				LocalizationManager.locaManager.SetContentLanguage("graphic",LocaManagerEdit.Language.Russian);
				break;
			case 2:
				LocalizationManager.locaManager.SetContentLanguage("text",LocaManagerEdit.Language.French);
				LocalizationManager.locaManager.SetContentLanguage("graphic",LocaManagerEdit.Language.French);
				break;
			case 4:
				LocalizationManager.locaManager.SetContentLanguage("text",LocaManagerEdit.Language.Italian);
				LocalizationManager.locaManager.SetContentLanguage("graphic",LocaManagerEdit.Language.Italian);
				break;
			case 5:
				LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Spanish);
				LocalizationManager.locaManager.SetContentLanguage("graphic",LocaManagerEdit.Language.Spanish);
				break;
			case 6:
				LocalizationManager.locaManager.SetContentLanguage("text",LocaManagerEdit.Language.Polish);
				LocalizationManager.locaManager.SetContentLanguage("graphic",LocaManagerEdit.Language.Polish);
				break;
			default:
				break;
			}
			Data.UpdateLocaData();
		}
		UpdateVisualization ();
	}
}
