// Stand-in for the beam effect asset's BeamParam: the beam's settings on the effect's root, copied to its parts.
using UnityEngine;

public class BeamParam : MonoBehaviour
{
	public Color BeamColor = Color.white;
	public float AnimationSpd;
	public float Scale = 1f;
	public float MaxLength;

	public void SetBeamParam(BeamParam source)
	{
		BeamColor = source.BeamColor;
		AnimationSpd = source.AnimationSpd;
		Scale = source.Scale;
		MaxLength = source.MaxLength;
	}
}
