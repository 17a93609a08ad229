/*
 * Offers the first still-locked gun from a fixed list when the menu opens, blocking menu input
 * while the panel is shown. Checkout jumps to that gun in the store. A pending promo weapon
 * suppresses the offer.
 */
using UnityEngine;

public class Sniper3DWeaponSuggestionScreen : MonoBehaviour {
	public NewStoreScript store;
	public Transform WeaponScroll;
	public MainMenu menu;
	/// <summary>
	/// Checked in this order; the first one not unlocked is offered.
	/// </summary>
	int[] suggestionIDs = {0,1,2,3, 12,13,14,15 };
	int idTOShow = -1;
	void Awake(){
		if (Constants.shouldShowPromoWeapon) {
			Constants.shoulShowSuggestionScreen = false;
		}
	}
	// Use this for initialization
	void Start () {
		menu = GameObject.FindObjectOfType<MainMenu> ();
		if (Constants.shoulShowSuggestionScreen)
			Show ();
	}
	
	public void Show(){
		menu.SetIgnoreInput (true);
		Constants.shoulShowSuggestionScreen = false;
		for (int i = 0; i < suggestionIDs.Length; i++) {
			if(!(Constants.getIsGunUnLocked(suggestionIDs[i]))){
				idTOShow = suggestionIDs[i];
				break;
			}
		}
		if (idTOShow < 0) {
			menu.SetIgnoreInput (false);
			return;
		}
		GetComponent<AnimateTweenUsingPositionArray> ().MoveToPostion (0);
	}

	void CheckoutButtonPressed(){
		menu.SetIgnoreInput (false);
		if(idTOShow < 0){
			return;
		}
		// IDs above 3 (12 to 15 in the list) first scroll the weapon list to x -793.
		if (idTOShow > 3) {
			WeaponScroll.localPosition = new Vector3(-793, WeaponScroll.localPosition.y,WeaponScroll.localPosition.z);
		}
		store.OnMachineGun (idTOShow);
		CancelPressed ();
	}

	void CancelPressed(){
		menu.SetIgnoreInput (false);
		GetComponent<AnimateTweenUsingPositionArray> ().MoveToPostion (1);
	}
}
