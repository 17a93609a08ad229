using UnityEngine;
using GameAnalyticsSDK;
using UnityEngine.UI;

public class CongratsPanel : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void InAnimation()
	{
		GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0);
	}
	public void onThanksPressed()
	{
		GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1);
	}
}
