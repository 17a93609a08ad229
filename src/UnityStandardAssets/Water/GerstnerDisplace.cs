/*
 * Adds no behaviour and inherits Displace's keyword switching unchanged.
 */
using UnityEngine;

namespace UnityStandardAssets.Water 
{
    [RequireComponent (typeof(WaterBase))]
    [ExecuteInEditMode]
	public class GerstnerDisplace : Displace
	{
    }
}
