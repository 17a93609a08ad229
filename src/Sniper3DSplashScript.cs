using UnityEngine;
using System.Collections;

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
	
	IEnumerator Start () {
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("LoadingScene");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
