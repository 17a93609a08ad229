/*
 * Reacts to the zoom control: pressing sets Constants.ZoomControllerPressed, and releasing stops
 * the zoom-in sound when a SoundManager exists.
 */
using UnityEngine;

public class ScopeZoomScript : MonoBehaviour
{
    public float topZRot = 60.0f;
    public float lowZRot;
    private float topYPos = 100.0f;
    public float lowPos = 0.0f;
    public float rotTol = 1;
    public int TimesZoomed = 1;
    private float tempX;
    private float tempY;

    public bool ZoomInLogged = false;
    private float prevZoomLevel;

    public void ButtonUp()
    {
        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().StopSound(SoundManager.Sound.ZOOMIN);
        }
    }

    public void ButtonDown()
    {
        Constants.ZoomControllerPressed=true;
    }


    public void UpdateZoomLevelStraight()
    {
    }


    public void UpdateZoomLevel() {
	}
}
