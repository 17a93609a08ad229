/*
 * Builds the horizontal episode list. After a short delay it takes the menu manager and registers
 * its tween. It then creates one panel per episode in the level manager's data, widening the
 * scroll content for each and wiring each panel's button to open that episode. Panels whose
 * required level has been reached are unlocked. Opening an episode asks the level manager to build
 * that episode's level panel and tells the menu manager to show it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class GameModes : MonoBehaviour {
    public UnityEngine.Object EpisodePanelPrefab;
    public GameObject ContentPanel;
    private Sniper3DLevelManager _LevelScreenManager;
	public int Modes=0;
    private MainMenuManager menuScript;
    public int numOfEpisodes = 1;
    public int panelSizeForContent=320;
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds (0.2f);			
		menuScript = MainMenuManager.Instance;
		menuScript.LevelModes=GetComponent<AnimateTweenUsingPositionArray>();
		// menuScript is assigned before Initializer wires the buttons, so OnEpisode never runs
		// from these listeners with menuScript unset.
		Initializer();
	}
    public void Initializer()
    {

        _LevelScreenManager = FindObjectOfType<Sniper3DLevelManager>();
        numOfEpisodes = _LevelScreenManager._EpisodeInfo._EpisodeData.Length;
        for (int i = 1; i <= numOfEpisodes; i++)
        {
            // Each episode adds 320 to the content's current width. For example, three episodes
            // widen it by 960.
            ContentPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(ContentPanel.GetComponent<RectTransform>().rect.width + 320, ContentPanel.GetComponent<RectTransform>().rect.height);
            GameObject Panel = (GameObject)Instantiate(EpisodePanelPrefab, Vector3.one, Quaternion.identity);
            Panel.transform.parent = ContentPanel.transform;
            Panel.GetComponent<RectTransform>().localScale = Vector3.one;
			// Buttonclick.
            int localCopy = i;
			Panel.GetComponentInChildren<Button>().onClick.AddListener(()=>OnEpisode(localCopy));
            Panel.GetComponent<EpisodePanelData>().initialize(localCopy);
        }
		int latestLevel = PreferenceManager.getLatestLevel();
		EpisodePanelData[] panelData = GetComponentsInChildren<EpisodePanelData>();
		// Panels are matched to episode data by child order. Panel i unlocks when episode i's
		// LevelToUnlockEpisode is at most the stored latest level.
		for (int i=0;i<panelData.Length;i++)
		{
			if(_LevelScreenManager._EpisodeInfo._EpisodeData[i].LevelToUnlockEpisode <= latestLevel)
			{
				panelData[i].UnlockEpisode();
			}
		}
    }
	// Update is called once per frame
	void Update () {
	}
	public void OnTraining()
	{
	}
	public void OnCampaign()
	{
	}
	public void OnSurvival()
	{
	}
    public void OnEpisode1()
    {
    }
    public void OnEpisode()
    {
    }
    public void OnEpisode(int EpNum)
    {
        _LevelScreenManager.GenerateLevelsPanelForEpisode(EpNum);
        menuScript.OnEpisode(EpNum);
    }
}
