// Stand-in for Unity Standard Assets' ImageEffects.BloomAndFlares: keeps its bloom threshold; renders nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class BloomAndFlares : MonoBehaviour
	{
		public float bloomThreshold = 0.5f;
	}
}
