/*
 * On Start, passes its two tween panels to MainMenuManager.Instance, which that manager's Awake
 * must already have set.
 */
using UnityEngine;

public class MainMenuBG : MonoBehaviour {

	public AnimateTweenUsingPositionArray rewardedAD;
    public AnimateTweenUsingPositionArray congratualtionsPanel;

    void Start () {
        MainMenuManager.Instance.rewardedAdButton = rewardedAD;
        MainMenuManager.Instance.CongratsPanel = congratualtionsPanel;
	}
    void Update () {
	
	}
}
