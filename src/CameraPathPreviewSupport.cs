/*
 * Reports camera path preview as always supported, with an empty explanation text.
 */
using UnityEngine.UI;


public class CameraPathPreviewSupport { 

  	public static bool previewSupported {
		get { return true; }
	}
	
	public static string previewSupportedText {
		get { return string.Empty; }
	}   
}	
