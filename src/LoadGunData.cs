/*
 * Fills each gun entry's in-app prices from the shared key-to-price table in Constants, using its
 * three in-app keys, and is reached through the SingeltonBase single instance.
 */
using UnityEngine;
using System.Collections.Generic;
public class LoadGunData : SingeltonBase<LoadGunData>
{
	public List<GunData> GunDataList;
	// Use this for initialization
	void Start () {
	}

	public void setGunPrice(){
		for(int i=0;i<GunDataList.Count;i++){
			// Each key is looked up on its own, so a key missing from the table leaves only that
			// price field unchanged.
			if(Constants.InApp_PriceList.ContainsKey(GunDataList[i].InAppKey)){
				GunDataList[i].InAppOriginalPrice = Constants.InApp_PriceList[GunDataList[i].InAppKey];
			}
			if(Constants.InApp_PriceList.ContainsKey(GunDataList[i].discountedInAppKey)){
				GunDataList[i].InAppDiscountedPrice = Constants.InApp_PriceList[GunDataList[i].discountedInAppKey];
			}
			if(Constants.InApp_PriceList.ContainsKey(GunDataList[i].MaxedGunInAppKey)){
				GunDataList[i].MaxedGunInAppPrice = Constants.InApp_PriceList[GunDataList[i].MaxedGunInAppKey];
			}
		}
	}
}
