/*
 * Interface manager for a single button: Start and every Hide variant deactivate it, and every
 * Show overload activates it without using its arguments.
 */
using UnityEngine;

public class InterfaceManager_MultiFunctional : InterfaceManager_Base {
	public GameObject MultifunctionalButton;
	
	public override void Hide() {
		MultifunctionalButton.SetActive(false);
	}
	public override void HideInInv() {
		MultifunctionalButton.SetActive(false);
	}
	
	public override void Start() {
		MultifunctionalButton.SetActive(false);
	}
	
	public override void Show(int switchPlayerButton) {
		Show();
	}
	public override void Show(int[] switchPlayerButtons) {
		Show();
	}
	public override void Show() {
		MultifunctionalButton.SetActive(true);
	}
	
	
	
	public override void Hide(HideStage stage) {
		Hide(stage, false);
	}
	/// <summary>
	/// stage and overwrite are ignored; any stage hides the button.
	/// </summary>
	public override void Hide(HideStage stage, bool overwrite) {
		MultifunctionalButton.SetActive(false);
		print ("CheckUp02");
	}
	
	public override void Check() {
	
	}
}
