/*
 * Defines two ScriptableObject data types. GunAttributeInfo pairs an id and a name with an icon.
 * GunInfo holds a starting and a maximum value for each gun stat, the unlock price with a gem
 * flag, and the starting price of each attachment upgrade. WeaponInfo is the game server's record of
 * a weapon on offer: its id (1-based), name, price and discounted price.
 */
using UnityEngine;


public class GunAttributeInfo : ScriptableObject {
    public int id;
    public string name;
    public Sprite icon;
}

public class GunInfo : ScriptableObject
{
  
    public string name;

    public float startingDamage;
    public float maxDamage;

    public float startingStability;
    public float maxStability;

    public float startingRange;
    public float maxRange;

    public float startingZoom;
    public float maxZoom;

    public float startingAmmo;
    public float maxAmmo;

    public float startingReloadTime;
    public float maxReloadTime;

    public bool isUnlockedByGems;
    public int price;

    public int muzzleStartingPrice;
    public int scopeStartingPrice;
    public int ammoStartingPrice;
    public int magzineStartingPrice;
    public int gripStartingPrice;


}

public class WeaponInfo {
    public int id;
    public string name;
    public int buyingAmount;
    public int discountedbuyingAmount;
}
