/*
 * One entry of an endless-mode region's prop table (ProceduralMissionsManager.Props).
 */
[System.Serializable]
public class PropsProperties
{
	public PropTypes propType;
}
