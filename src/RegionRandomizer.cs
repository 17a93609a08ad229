/*
 * Sets up an endless mission and turns on one region. The first three plays use fixed settings of
 * 120 seconds, 3 targets and 1 prop, with regions 0, 1 and 2 in turn. Later plays take time,
 * target count and prop count from LevelInfoManager and pick a random region. The values go to the
 * enemy handler and to the region's ProceduralMissionsManager before the region is activated.
 */
using UnityEngine;

public class RegionRandomizer : MonoBehaviour
{

    public ProceduralMissionsManager[] Regions;
    Sniper3DEnemyHandler enemyhandler;

    public int MissionTime;
    public int numOfTargets;
    public int PropsCount;
    int regionNumberToEnable;

    // Use this for initialization
    void Start ()
    {
        enemyhandler = FindObjectOfType<Sniper3DEnemyHandler>();

        if (SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel < 3)
        {
            MissionTime = 120;
            numOfTargets = 3;
            PropsCount = 1;

            if (SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel == 0)
            {
                regionNumberToEnable = 0;
            }
            else if (SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel == 1)
            {
                regionNumberToEnable = 1;
            }
            else if (SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel == 2)
            {
                regionNumberToEnable = 2;
            }
        }
        else
        {
            MissionTime = SingeltonBase<LevelInfoManager>.Instance.EndlessMissionTime;
            numOfTargets = SingeltonBase<LevelInfoManager>.Instance.NumOfTargetsToBeDestroyed;
            PropsCount = SingeltonBase<LevelInfoManager>.Instance.PropsCount;
            // The maximum is exclusive, so any index from 0 to Regions.Length - 1 can come up.
            regionNumberToEnable = UnityEngine.Random.Range(0, Regions.Length);
        }


        enemyhandler.levelDuration = MissionTime;
        enemyhandler.setEnemyCount(numOfTargets);
        // This is set before SetActive because the region's Start, which runs once it is active,
        // reads this count.
        Regions[regionNumberToEnable].GetComponent<ProceduralMissionsManager>().possibleNumberOfObjects = PropsCount;
        Regions[regionNumberToEnable].gameObject.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
