/*
 * Drives the main menu bottom bar. It registers its tween with the menu manager and fills the
 * player name from leaderboard data. The Play tap goes straight into the first tutorial level or
 * into normal level selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class BottomBarScript : MonoBehaviour {
	public Text playerName;
	// Use this for initialization
	void Start () {
		MainMenuManager.Instance.MainMenuBottomBar=GetComponent<AnimateTweenUsingPositionArray>();
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps retrying every frame while the label is empty, so a name still appears even if no
		// login event arrives while this object is enabled.
		if (playerName.text == string.Empty)
						setPlayerName ();
	}
	void OnEnable()
	{
		LeaderBoardManager.LoginSuccesfull += setPlayerName;
	}
	void OnDisable()
	{
		LeaderBoardManager.LoginSuccesfull -= setPlayerName;
	}
	public void onPlay()
	{
		// Players who have not finished the gameplay tutorial go to level index 0 through the
		// loading scene. The ad is hidden on both paths.
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial ()) {
			Constants.EventTutorialString+=":TapPlay";
			Constants.LogGAEvent (Constants.EventTutorialString);
			Constants.LevelType = Sniper3DLevelWindow.LevelType.Level.ToString();
			SwitchScreenScript.Target = "GameplayScene";
			FindObjectOfType<Sniper3DLevelManager> ().LevelSelected (0);
			Constants.Selected_Level=1;
			Application.LoadLevel ("LoadingScene");
				} 
		else {
			MainMenuManager.Instance.OnPlayNew();
		}
		MainMenuManager.Instance.hideTapdaqAd();
	}
	void setPlayerName()
	{
		UserData tempPlayerData = SingeltonBase<LeaderBoardManager>.Instance.getPlayerData();
		// A null result leaves the label empty, so Update tries again next frame.
		if(tempPlayerData!=null)
		playerName.text = tempPlayerData.name;
	}
}
