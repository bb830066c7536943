/*
 * Defines the hide stages and a default interface manager whose methods do nothing, except that
 * Awake registers it in CData.interfaceManager and Hide(stage) forwards to the two-argument form,
 * which only prints.
 */
using UnityEngine;

public class InterfaceManager_Base : MonoBehaviour {
	
	public enum HideStage {None, Inv, Buttons, Main, Everything};
	
	public virtual void Hide() {}
	public virtual void HideInInv() {}
	
	void Awake() {
		CData.interfaceManager = this;
	}
	
	public virtual void Start() {
	
	}
	
	public virtual void Show(int switchPlayerButton) {
		
	}
	public virtual void Show(int[] switchPlayerButtons) {
	
	}
	public virtual void Show() {
		
	}
	
	
	public virtual void Hide(HideStage stage) {
		Hide(stage, false);
	}
	
	public virtual void Hide(HideStage stage, bool overwrite) {
		print ("CheckUp");
	}
	
	public virtual void Check() {
	
	}
}
