/*
 * Scrolls one material's texture offset at uvAnimationRate per second. The offset keeps
 * accumulating while the renderer is disabled, so scrolling resumes further along.
 */
using UnityEngine;

public class ScrollBehaviour : MonoBehaviour {

	private Vector2 uvOffset = Vector2.zero;
	public int materialIndex;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";

	void LateUpdate() 
	{
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		if (GetComponent<Renderer>().enabled)
		{
			GetComponent<Renderer>().materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
		}
	}
}
