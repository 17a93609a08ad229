// Stand-in for Unity Standard Assets' ImageEffects.CameraMotionBlur: the camera's motion blur; renders nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class CameraMotionBlur : MonoBehaviour { }
}
