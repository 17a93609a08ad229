/*
 * One entry of an endless-mode region's prop table (ProceduralMissionsManager.Props): the prop's
 * type, its prefab and the object whose child Points are the places it may stand.
 */
[System.Serializable]
public class PropsProperties
{
	public PropTypes propType;
	public UnityEngine.GameObject PropPrefab;
	public UnityEngine.GameObject RandomPointsGO;
}
