/*
 * Fills a mission summary card on start. It shows a cleared count and an animated progress bar for
 * either training or campaign. It also shows the text and cash reward of the latest level, read
 * from the first episode.
 */
using UnityEngine;

public class GameModeMissionDetails : MonoBehaviour {
    public Sniper3DLevelInfo _LevelInfo;
	public Sniper3DLevelInfo _TrainingLevelInfo;
	private Sniper3DLevelData LevelToPlay;
	public Sniper3DLevelManager sniperLevelManager;
	public bool isTraining;
    public TextMesh Missions;
	public TextMesh levelDetail;
    public TextMesh reward;
	public GameObject LevelsBar;
	int LevelsCleared;
	int LatestLevel;
	public int TotalCampaignLevels = 19;
	public int TotalTrainingLevels = 4;
	// Use this for initialization
	void Start () 
	{
		LatestLevel = sniperLevelManager.GetLatestLevel();
		LevelsCleared = PreferenceManager.getLatestLevel();
		// The latest level is 1-based and always taken from episode 0, so it must be at least 1
		// and within that episode's level list.
		LevelToPlay = sniperLevelManager._EpisodeInfo._EpisodeData[0]._LevelData[LatestLevel - 1];
		if(isTraining==true)		
		{
			// Training progress is the stored TP minus its default. For example, a difference of 2
			// with 4 levels shows 2/4 and scales the bar to 0.5 over one second.
			Missions.text=(ServerPreference.GetTP()-ServerPreference.DEFAULT_TP).ToString() + "/"+TotalTrainingLevels;
			LeanTween.scaleX(LevelsBar.gameObject,(float)(ServerPreference.GetTP()-ServerPreference.DEFAULT_TP)/(float)TotalTrainingLevels,1.0f);
			
		}
		else if(isTraining==false)		
		{
			// For example, 5 cleared out of 19 shows 5/19 and scales the bar to about 0.26.
			Missions.text=LevelsCleared.ToString() + "/"+ TotalCampaignLevels;
			LeanTween.scaleX(LevelsBar.gameObject,(float)LevelsCleared/(float)TotalCampaignLevels,1.0f);	
			
		}
		levelDetail.text=Constants.ResolveTextSize(LevelToPlay.Message1, 25);
		reward.text = LevelToPlay.CashCost.ToString();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
