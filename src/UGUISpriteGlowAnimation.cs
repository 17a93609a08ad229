/*
 * Pulses a UI image's alpha along a sine of an accumulated phase, with Animationtime setting how
 * fast the phase grows. Update waits until Start has cached the Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUISpriteGlowAnimation : MonoBehaviour
{
    private Image _image;
    public float Animationtime = 2;
    public bool is_initialized = false;
    private float summation = 0;

    // Use this for initialization
    void Start()
    {
        _image = GetComponent<Image>();
        is_initialized = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!is_initialized) return;
        float alpha = Mathf.Sin(summation);
        summation += (Time.deltaTime * Animationtime * Time.timeScale);
        _image.color = new Color(1, 1, 1, alpha);
    }
}
