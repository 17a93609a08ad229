/*
 * Serializable stat and pricing record for one gun, editable in the Inspector. Each stat has a
 * slider range and a matching max field, for example GunDamage 1 to 350 beside maxGunDamage 350.
 * Currency is limited to 1 or 2, and in-app purchase keys and prices are kept as strings.
 */
using UnityEngine;
[System.Serializable]
public class GunData {
	[Range(1,12)]
	public int id; 
	public string name;
	[Range(1,2)]
	public int currency;
	public float price;
	public bool isUnlocked;
	[Range(1,350)]
	public int GunDamage;
	public int maxGunDamage = 350;
	
	[Range(1,75)]
	public int GunStability;
	public int maxGunStability = 75;
	
	[Range(1,8)]
	public int GunClipSize;
	public int maxGunClipSize = 8;
	
	[Range(1,70)]
	public float GunZoom;
	public int maxGunZoom = 70;
	
	[Range(1,2)]
	public float GunRateOfFire;
	public int maxGunRateOfFire = 2;
	
	[Range(1,70)]
	public float GunRange;
	public int maxGunRange = 70;
	
	public string InAppOriginalPrice;
	public string InAppDiscountedPrice;
	public string InAppKey;
	public string discountedInAppKey;
	
	public string MaxedGunInAppKey;
	public string MaxedGunInAppPrice;
}
