// Stand-in for the beam effect asset's BeamLine: the beam's line, with its look and the target it reaches for; draws nothing.
using UnityEngine;

public class BeamLine : MonoBehaviour
{
	public Color BeamColor;
	public float StartSize;
	public float AnimationSpd;
	public float MaxLength;
	public Transform targetTrans;
}
