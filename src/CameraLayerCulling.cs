/*
 * Sets per-layer culling distances on the attached camera for six environment layers, so objects
 * on those layers are not drawn beyond their set distance.
 */
using UnityEngine;

public class CameraLayerCulling : MonoBehaviour {
	
	private Camera _camera;

	public enum LayerName
	{
		EnvProps=19,
		EnvBuildings=20,
		EnvFillers=21,
		EnvSmallProps=22,
		EnvRoads=23,
		EnvPointLights=25
	}

	public float EnvPropsDistance = 100f;
	public float EnvBuildingsDistance= 100f;
	public float EnvFillersDistance= 100f;
	public float EnvSmallPropsDistance= 100f;
	public float EnvRoadsDistance= 100f;
	public float EnvPointLightsDistance= 100f;

	/// <summary>
	/// Unity reads one entry per layer, 32 in all. A zero entry leaves that layer culled only by
	/// the far clip plane.
	/// </summary>
	private float[] distances =new float[32];

	// Use this for initialization
	void Start () {
		_camera = GetComponent<Camera>();

		distances[(int)LayerName.EnvProps] =  EnvPropsDistance;
		distances[(int)LayerName.EnvBuildings] =  EnvBuildingsDistance;
		distances[(int)LayerName.EnvFillers] =  EnvFillersDistance;
		distances[(int)LayerName.EnvSmallProps] =  EnvSmallPropsDistance;
		distances[(int)LayerName.EnvRoads] =  EnvRoadsDistance;
		distances[(int)LayerName.EnvPointLights] =  EnvPointLightsDistance;

		_camera.layerCullDistances = distances;
		// Spherical culling measures straight-line distance from the camera, so turning the camera
		// does not change what gets culled.
		_camera.layerCullSpherical = true;
	}
}
