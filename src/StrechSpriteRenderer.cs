/*
 * Scales a sprite once at start to cover an orthographic camera's view, whose world height is
 * twice the orthographic size and whose width follows the screen aspect; keepAspect applies the
 * larger axis ratio to both axes.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class StrechSpriteRenderer : MonoBehaviour {

	private SpriteRenderer _mSpriteRenderer;
	public Camera orthoGraphicCamera;
	public bool keepAspect = true;

	// Use this for initialization
	void Start () {
		_mSpriteRenderer = GetComponent<SpriteRenderer>();
		

		transform.localScale = new Vector3(1,1,1);
		var width = _mSpriteRenderer.sprite.bounds.size.x;
		var height = _mSpriteRenderer.sprite.bounds.size.y;
		
		
		var worldScreenHeight = orthoGraphicCamera.orthographicSize*2;
		var worldScreenWidth = worldScreenHeight/Screen.height*Screen.width;
		
		
		var scale = Vector3.one;
		if (keepAspect)
		{
			var aspect = new Vector2(width/height, height/width);
			// Example: a 20 by 10 view and a 4 by 4 sprite give ratios 5 and 2.5, so both axes
			// scale by 5 and the sprite overflows vertically.
			if (worldScreenWidth/width > worldScreenHeight/height)
			{
				scale.x = worldScreenWidth/width;
				scale.y = scale.x;
			} else
			{
				scale.y = worldScreenHeight / height;
				scale.x = scale.y;
			}
		}
		else
		{
			scale.x = worldScreenWidth/width;
			scale.y = worldScreenHeight / height;
		}


		transform.localScale = scale;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
