/*
 * Fades the muzzle material's _TintColor alpha up and back down for the player's shot, and flashes
 * an enemy muzzle by briefly activating its object. Start caches the renderer's material instance
 * and its tint with alpha set to zero, and animateMuzzle then raises the alpha by 0.05 per step
 * while it is below 0.3, then lowers it until it reaches zero or less.
 */
using UnityEngine;
using System.Collections;

public class MuzzleAnimationScript : MonoBehaviour {

	// This script is used to modify alpha value of the muzzle game object

	private Renderer m_Renderer;
	private Material m_Material;
	private Color m_Color = new Color(1.0f,1.0f,1.0f,0f);
    private float waitTime = 0.03f;

   
    // Use this for initialization
    void Start () {
        m_Renderer = GetComponent<Renderer> ();

        if (m_Renderer != null) {
            m_Material = m_Renderer.material;
            if (m_Material != null) {
                m_Color = m_Material.GetColor ("_TintColor");
                m_Color.a = 0f;
            }
        }
    }

	// Update is called once per frame
	void Update () {

	}

    public void animateMuzzle ()
	{
		// StartCoroutine cannot run on an inactive object, so the fade is skipped when the object
		// is inactive.
		if (gameObject.activeInHierarchy)
			StartCoroutine ("AnimateMuzzleCoroutine");
    }

    IEnumerator AnimateMuzzleCoroutine ()
    {
        while (m_Color.a < 0.3) {
            m_Color.a += 0.05f;

            if (m_Material != null) {
                m_Material.SetColor ("_TintColor", m_Color);
            }
            // This is scaled time: at the kill shot's timeScale of 0.07, each 0.03-second step
            // lasts about 0.43 real seconds.
            yield return new WaitForSeconds (waitTime);
        }
        while (m_Color.a > 0) {
            m_Color.a -= 0.05f;
            if (m_Material != null) {
                m_Material.SetColor ("_TintColor", m_Color);
            }
            yield return new WaitForSeconds (waitTime);
        }
    }

	public void AnimateMuzzleEnemy ()
	{
		if (!GetComponent <MeshRenderer> ().enabled) {
			GetComponent <MeshRenderer> ().enabled = true;
		}
		gameObject.SetActive (true);
		// Invoke also uses scaled time; the object hides itself 0.05 game seconds after being
		// shown.
		Invoke ("disableThisObject", 0.05f);
	}

	void disableThisObject ()
	{
		gameObject.SetActive (false);
	}
}
