// Stand-in for Unity Standard Assets' Water.WaterBase: holds the water material the other water scripts write to.
using UnityEngine;

namespace UnityStandardAssets.Water
{
	public class WaterBase : MonoBehaviour
	{
		public Material sharedMaterial;
	}
}
