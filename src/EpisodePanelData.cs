/*
 * Holds one episode card's UI. initialize labels the card and picks its image, and UnlockEpisode
 * swaps the inactive panel for the active one.
 */
using UnityEngine;
using UnityEngine.UI;
public class EpisodePanelData : MonoBehaviour {
    public int EpiNum;
    public Text Title;
    public GameObject ActivePanel;
    public GameObject InActivePanel;
    public Sprite[] _EpisodeImages;
    public Image ActiveImage;
    public Image InactiveImage;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Episode numbers are 1-based, so episode 1 uses _EpisodeImages[0]. i must be between 1 and
    /// the array length.
    /// </summary>
    public void initialize(int i)
    {
        EpiNum = i;
        Title.text = "EPISODE "+i;
        ActiveImage.sprite = _EpisodeImages[i - 1];
        InactiveImage.sprite = _EpisodeImages[i - 1];
    }
    public void UnlockEpisode()
    {
        InActivePanel.SetActive(false);
        ActivePanel.SetActive(true);
    }
}
