// Stand-in for Camera Path Animator's CameraPathAnimator: the path-animation component, switched on and off by the scripts.
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour { }
