/*
 * The kinds of ad TapdaqManager loads and shows; CPOverAll and CPCategory are the native
 * cross-promotion kinds.
 */
public enum AdTypes
{
	Interstitial,
	Video,
	Rewarded,
	CPOverAll,
	CPCategory
}
