/*
 * Stores per-level cash costs for damage, stability, zoom and clip-size upgrades, filled in the
 * inspector, and returns them by level.
 */
using UnityEngine;

public class UpgradePrices : MonoBehaviour
{
    public int[] GunDamageCashCost;
    public int[] GunStabilityCashCost;
    public int[] GunZoomCashCost;
    public int[] GunClipSizeCashCost;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each getter uses level directly as an array index, so level must run from 0 to the array
    /// length minus 1; any other value throws an IndexOutOfRangeException.
    /// </summary>
    public int GetDamageCost(int level)
    {
        return GunDamageCashCost[level];
    }
    public int GetStabilityCost(int level)
    {
        return GunStabilityCashCost[level];
    }
    public int GetZoomCost(int level)
    {
        return GunZoomCashCost[level];
    }
    public int GetClipSizeCost(int level)
    {
        return GunClipSizeCashCost[level];
    }



}
