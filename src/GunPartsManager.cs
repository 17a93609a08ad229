/*
 * Shows which barrel, scope and magazine models are active on a sniper, driven by the upgrade
 * levels GunInfoManager returns, where level n maps to array index n-1. EnableUpdatedGunParts sets
 * all three parts at once; the update methods show one part after an upgrade, the non-shop
 * versions dropping it in from an offset along a spring tween. updatePartMenu runs the animated
 * and shop versions for one part and briefly shows a flash effect for barrels and scopes.
 */
using UnityEngine;

public class GunPartsManager : MonoBehaviour {

	public GameObject[] Barrels;

	public GameObject[] Magazines;

	public GameObject[] Scopes;

	/// <summary>
	/// Zero-based part indices from the last refresh; the GunShop fields hold the same values as
	/// set by the non-animated shop methods.
	/// </summary>
	public int barrelUpgradeNum;
	public int MagazineUpgradeNum;
	public int ScopeUpgradeNum;
	public int barrelUpgradeNumGunShop;
	public int MagazineUpgradeNumGunShop;
	public int ScopeUpgradeNumGunShop;

	public GameObject BarrelUpgradeEffect;
	public GameObject ScopeUpgradeEffect;


	void Awake () {
	}


	public void EnableUpdatedGunParts(int SelectedSniper)
	{
		bool found = false;
		// The level is decremented to an index, so level 1 shows Barrels[0]; GunInfoManager slot 0
		// is the barrel, 1 the scope and 3 the magazine.
		barrelUpgradeNum = SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde(SelectedSniper,(int)GunShopController.GunAttributesParts.Muzzle); //barrel
		barrelUpgradeNum--;
		for(int i=0;i<Barrels.Length;i++)
		{
			if(i==barrelUpgradeNum)
			{
				found=true;
				Barrels[i].SetActive(true);
			}
			else
			{
				Barrels[i].SetActive(false);
			}
		}

		// If the level matched no element, for example level 0 giving index -1 or a level above
		// the array length, every barrel was just hidden, so the base one is shown.
		if(!found)
		{
			Barrels[0].SetActive(true);
		}


		found = false;
		MagazineUpgradeNum = SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde(SelectedSniper,(int)GunShopController.GunAttributesParts.Magazine); // Clip
		MagazineUpgradeNum--;
		for(int i=0;i<Magazines.Length;i++)
		{
			if(i==MagazineUpgradeNum)
			{
				found=true;
				Magazines[i].SetActive(true);			}
			else
			{
				Magazines[i].SetActive(false);
			}
		}
		
		if(!found)
		{
			Magazines[0].SetActive(true);
		}

		found = false;
		ScopeUpgradeNum = SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde(SelectedSniper,(int)GunShopController.GunAttributesParts.Scope); //Scope
		ScopeUpgradeNum--;
		for(int i=0;i<Scopes.Length;i++)
		{
			if(i==ScopeUpgradeNum)
			{
				found=true;
				Scopes[i].SetActive(true);
			}
			else
			{
				Scopes[i].SetActive(false);
			}
		}
		if(!found)
		{
			Scopes[0].SetActive(true);
		}
		found=false;
	}

	public void updateBarrel(int SelectedSniper)
	{
		barrelUpgradeNum = SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde(SelectedSniper,(int)GunShopController.GunAttributesParts.Muzzle); //barrel
		barrelUpgradeNum--;
		
		// Levels past the end are clamped to the last model, e.g. level 6 with 4 barrels shows
		// Barrels[3].
		if(barrelUpgradeNum >=Barrels.Length)
		{
			barrelUpgradeNum = Barrels.Length-1;
		}
		if(barrelUpgradeNum < 0)
		{
			barrelUpgradeNum = 0;
		}
		// Remembers the resting position, moves the part 2 units up and 2 along x, then tweens it
		// back over one second with a spring ease.
		Vector3 ObjectPosition = new Vector3 (Barrels [barrelUpgradeNum].transform.position.x, Barrels [barrelUpgradeNum].transform.position.y, Barrels [barrelUpgradeNum].transform.position.z);
		Barrels [barrelUpgradeNum].transform.position = new Vector3 (ObjectPosition.x + 2, ObjectPosition.y + 2, ObjectPosition.z);
		Barrels [barrelUpgradeNum].SetActive (true);
		LeanTween.move (Barrels [barrelUpgradeNum], ObjectPosition, 1f).setEase (LeanTweenType.easeSpring);
		
		
		// Only parts below the new index are hidden; parts above keep whatever active state they
		// had.
		for(int i=0; i < barrelUpgradeNum ;i ++) 
		{
			Barrels[i].SetActive(false);
		}

	}
	public void updateScope(int SelectedSniper)
	{
		ScopeUpgradeNum = SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde(SelectedSniper,(int)GunShopController.GunAttributesParts.Scope); //Scope
		ScopeUpgradeNum--;

		if(ScopeUpgradeNum >=Scopes.Length)
		{
			ScopeUpgradeNum = Scopes.Length-1;
		}
		if(ScopeUpgradeNum < 0)
		{
			ScopeUpgradeNum = 0;
		}
		
		Vector3 ObjectPosition = new Vector3 (Scopes [ScopeUpgradeNum].transform.position.x, Scopes [ScopeUpgradeNum].transform.position.y, Scopes [ScopeUpgradeNum].transform.position.z);
		Scopes [ScopeUpgradeNum].transform.position = new Vector3 (ObjectPosition.x + 2, ObjectPosition.y + 2, ObjectPosition.z);
		Scopes [ScopeUpgradeNum].SetActive (true);
		LeanTween.move (Scopes [ScopeUpgradeNum], ObjectPosition, 1f).setEase (LeanTweenType.easeSpring);
		
		
		for(int i=0; i < ScopeUpgradeNum ;i ++) 
		{
			Scopes[i].SetActive(false);
		}
		
	}
	public void updateMagazine(int SelectedSniper)
	{
		MagazineUpgradeNum = SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde(SelectedSniper,(int)GunShopController.GunAttributesParts.Magazine); // Clip
		MagazineUpgradeNum--;

		if(MagazineUpgradeNum >=Magazines.Length)
		{
			MagazineUpgradeNum = Magazines.Length-1;
		}
		if(MagazineUpgradeNum < 0)
		{
			MagazineUpgradeNum = 0;
		}
		Vector3 ObjectPosition = new Vector3 (Magazines [MagazineUpgradeNum].transform.position.x, Magazines [MagazineUpgradeNum].transform.position.y, Magazines [MagazineUpgradeNum].transform.position.z);
		Magazines [MagazineUpgradeNum].transform.position = new Vector3 (ObjectPosition.x + 2, ObjectPosition.y + 2, ObjectPosition.z);
		Magazines [MagazineUpgradeNum].SetActive (true);

		LeanTween.move (Magazines [MagazineUpgradeNum], ObjectPosition, 1f).setEase (LeanTweenType.easeSpring);
		
		
		for(int i=0; i < MagazineUpgradeNum ;i ++) 
		{
			Magazines[i].SetActive(false);
		}
	}


	/* GUN SHOP UPDATE FUCNTIONS*/
	
	public void UpdateBarrelGunShop(int SelectedSniper)
	{
		// Same clamp and hiding as updateBarrel but with no tween, so the part simply appears in
		// place.
		barrelUpgradeNumGunShop = SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde(SelectedSniper,(int)GunShopController.GunAttributesParts.Muzzle); //barrel
		barrelUpgradeNumGunShop--;
		if(barrelUpgradeNumGunShop >=Barrels.Length)
		{
			barrelUpgradeNumGunShop = Barrels.Length-1;
		}
		if(barrelUpgradeNumGunShop < 0)
		{
			barrelUpgradeNumGunShop = 0;
		}

		Barrels [barrelUpgradeNumGunShop].SetActive (true);
	
		
		
		for(int i=0; i < barrelUpgradeNumGunShop ;i ++) 
		{
			Barrels[i].SetActive(false);
		}
		
	}
	public void updateScopeGunShop(int SelectedSniper)
	{
		ScopeUpgradeNumGunShop = SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde(SelectedSniper,(int)GunShopController.GunAttributesParts.Scope); //Scope
		ScopeUpgradeNumGunShop--;
		if(ScopeUpgradeNumGunShop >=Scopes.Length)
		{
			ScopeUpgradeNumGunShop = Scopes.Length-1;
		}
		if(ScopeUpgradeNumGunShop < 0)
		{
			ScopeUpgradeNumGunShop = 0;
		}

		Scopes [ScopeUpgradeNumGunShop].SetActive (true);
		for(int i=0; i < ScopeUpgradeNumGunShop ;i ++) 
		{
			Scopes[i].SetActive(false);
		}
		
	}
	public void updateMagazineGunShop(int SelectedSniper)
	{
		MagazineUpgradeNumGunShop = SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde(SelectedSniper,(int)GunShopController.GunAttributesParts.Magazine); // Clip
		MagazineUpgradeNumGunShop--;
		if(MagazineUpgradeNumGunShop >=Magazines.Length)
		{
			MagazineUpgradeNumGunShop = Magazines.Length-1;
		}
		if(MagazineUpgradeNumGunShop < 0)
		{
			MagazineUpgradeNumGunShop = 0;
		}

		Magazines [MagazineUpgradeNumGunShop].SetActive (true);
		

		for(int i=0; i < MagazineUpgradeNumGunShop ;i ++) 
		{
			Magazines[i].SetActive(false);
		}
	}


	/// <summary>
	/// Any upgradeNo other than 0, 1 or 2 does nothing.
	/// </summary>
	public void updatePartMenu(int selectedSniper,int upgradeNo)
	{
		if (upgradeNo == 0) 
		{
			updateBarrel(selectedSniper);
			UpdateBarrelGunShop(selectedSniper);
			// The effect object is optional; when set it is shown and hidden again one second
			// later through Invoke by method name.
			if(BarrelUpgradeEffect)
			{
				BarrelUpgradeEffect.SetActive(true);
				Invoke("disableBarrelEffect",1f);
			}
		}	
		else if(upgradeNo == 1)
		{
			updateScope(selectedSniper);
			updateScopeGunShop(selectedSniper);
				if(ScopeUpgradeEffect)
			{
				ScopeUpgradeEffect.SetActive(true);
				Invoke("disableScopeEffect",1f);
			}
		}
		else if(upgradeNo == 2)
		{
			
			// Magazine upgrades are upgrade number 2 here though GunInfoManager stores them in
			// slot 3, and they have no flash effect.
			updateMagazine(selectedSniper);
			updateMagazineGunShop(selectedSniper);
		}


	}

	private void disableScopeEffect()
	{
		ScopeUpgradeEffect.SetActive(false);
	}

	private void disableBarrelEffect()
	{
		BarrelUpgradeEffect.SetActive(false);
	}

}
