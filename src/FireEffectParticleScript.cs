/*
 * Shows a fire effect: fire sets the shared material to fireTextures[matId], aims the object, then
 * moves it forward each frame while LeanTween shrinks it to zero over recycleTime and then calls
 * Recycle.
 */
using UnityEngine;
using System.Collections;

public class FireEffectParticleScript : MonoBehaviour {
	public float recycleTime;
	public float movementSpeed;
	public Material currentMaterial;
	public Texture[] fireTextures;
	
	public void fire(Vector3 angle, int matId){
		currentMaterial.mainTexture = fireTextures [matId];
		transform.eulerAngles = angle;
		StartCoroutine (fireCoroutine ());
		// Scale is reset first because an earlier fire call ends at zero scale.
		transform.localScale = Vector3.one;
		LeanTween.scale (this.gameObject, Vector3.zero, recycleTime).setOnComplete (OnScaleComplete);
	}
	
	void OnScaleComplete ()
	{
		this.Recycle();
	}
	
	IEnumerator fireCoroutine(){
		while (true) {
			yield return new WaitForEndOfFrame ();
			gameObject.transform.position += gameObject.transform.forward * movementSpeed * Time.deltaTime;
			yield return Methods._sync(this);
		}
	}
}
