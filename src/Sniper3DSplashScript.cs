using UnityEngine;

public class Sniper3DSplashScript : MonoBehaviour {

	bool ClearPreference = false;
	// Use this for initialization
	void Awake () {
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Splash");
		if(ClearPreference){
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
