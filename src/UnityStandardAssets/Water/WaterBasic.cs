/*
 * Scrolls the water each frame, in the editor too, by setting _WaveOffset to WaveSpeed times
 * time/20 times _WaveScale, with each component wrapped into 0 to 1. For example, time 40 with
 * scale 0.5 gives WaveSpeed itself.
 */
using UnityEngine;

namespace UnityStandardAssets.Water 
{
	[ExecuteInEditMode]
	public class WaterBasic : MonoBehaviour 
	{
		void Update () 
		{
			Renderer renderer = GetComponent<Renderer>();
			if (!renderer)
				return;

			Material material = renderer.sharedMaterial;
			if (!material)
				return;

			Vector4 waveSpeed = material.GetVector("WaveSpeed");
			float waveScale = material.GetFloat("_WaveScale");

			float t = (Time.time/20.0f);
			Vector4 offset4 = waveSpeed * ( t * waveScale);
			Vector4 offsetClamped = new Vector4 (Mathf.Repeat(offset4.x, 1.0f), Mathf.Repeat(offset4.y, 1.0f), Mathf.Repeat(offset4.z, 1.0f), Mathf.Repeat(offset4.w, 1.0f));
			material.SetVector("_WaveOffset", offsetClamped);
		}
	}
}
