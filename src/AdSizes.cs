/*
 * The sizes of a native cross-promotion ad.
 */
public enum AdSizes
{
	Small,
	Large
}
