/*
 * Registers this object's tween component as the menu's back button and resets the shared gun
 * counter to 0. On back, it refreshes the barrel and scope of the gun shop entry at that counter
 * and then returns to the previous menu.
 */
using UnityEngine;

public class BackButtonScript : MonoBehaviour {
    public GunPartsManager[] UpdateBarrelGunShopObject;
	// Use this for initialization
	void Start () {
		MainMenuManager.Instance.BackButton = GetComponent<AnimateTweenUsingPositionArray>();
        Constants.gunCounter =0;
	}
	
    public void OnBack()
    {
		// The counter is used as an array index, so it must stay within the
		// UpdateBarrelGunShopObject array's bounds.
		UpdateBarrelGunShopObject[Constants.gunCounter].UpdateBarrelGunShop(Constants.gunCounter);
		UpdateBarrelGunShopObject[Constants.gunCounter].updateScopeGunShop(Constants.gunCounter);
		MainMenuManager.Instance.OnBackButtonPressed();
    }
}
