/*
 * Recolors an Image each frame from its fill amount, blending two colors channel by channel in HSV
 * space after converting both once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorAnimation : MonoBehaviour
{
    public Image image;
    public Color startingColor;
    public Color endingColor;

    float h, s, v, h1, s1, v1;

    // Use this for initialization
    void Start ()
    {
        Color.RGBToHSV(startingColor, out h, out s, out v);
        Color.RGBToHSV(endingColor, out h1, out s1, out v1);
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Fill 0 gives the ending color and fill 1 the starting one; hues 0.2 and 0.6 at fill 0.5
        // give 0.4.
        float newHue = Mathf.Lerp(h1, h, image.fillAmount);
        image.color = Color.HSVToRGB(newHue, Mathf.Lerp(s1, s, image.fillAmount), Mathf.Lerp(v1, v, image.fillAmount));
    }
}
