/*
 * The easing curves of the transition helper (Easing.cs); 0 is linear.
 */
public enum EaseType
{
	Linear,
	EaseInQuad,
	EaseOutQuad
}
