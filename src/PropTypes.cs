/*
 * The kinds of prop an endless-mode region can place.
 */
public enum PropTypes
{
	Civilian,
	Vehicle,
	Barrel
}
