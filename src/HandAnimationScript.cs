/*
 * Guides a tutorial hand image to on-screen targets. Each public move method first calls
 * DisableAnimations, which stops running tweens, clears the motion flags and hides the image. The
 * method then shows the image again and tweens this object to one target Transform over one
 * second. The muzzle and upgrade moves also turn the ScaleUpDown component on once the tween
 * finishes, and the zoom-scope move switches on vertical motion in Sniper3DHandAnimation.
 * DisableAnimations must run before any new effect is set, since it clears them all.
 */
using UnityEngine;

public class HandAnimationScript : MonoBehaviour {
	public Transform FireButtonPosition;
	public Transform SlowButtonPosition;
	public Transform ZoomScopeButtonPosition;
	public Transform SmgMissionPosition;
	public Transform BossMissionPosition;
	public Transform WantedMissionPosition;
	public Transform MissionStartPosition;
	public Transform MuzzleButtonPosition;
	public Transform UpgradeButtonPosition;

	/// <summary>
	/// Both are cached in Start and fetched again in DisableAnimations if still null, so a move
	/// method called before Start still works.
	/// </summary>
	Sniper3DHandAnimation AnimationScript;
	ScaleUpDown ScaleScript;
	public GUITexture DragHand;
	// Use this for initialization
	void Start () {
		AnimationScript = this.GetComponent<Sniper3DHandAnimation>();
		ScaleScript = GetComponent<ScaleUpDown>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void EnableZoomScopeAnimation()
	{
		DisableAnimations();
		GetComponent<UnityEngine.UI.Image>().enabled = true;
		LeanTween.move(this.gameObject , ZoomScopeButtonPosition.position , 1f );
		// Set after DisableAnimations, which would otherwise reset it to false.
		AnimationScript.IsVertical = true;
	}
	public void MoveToFirePosition()
	{
		DisableAnimations();
		GetComponent<UnityEngine.UI.Image>().enabled = true;
		LeanTween.move(this.gameObject , FireButtonPosition.position , 1f );

	}
	public void MoveToSlowPosition()
	{
		DisableAnimations();
		GetComponent<UnityEngine.UI.Image>().enabled = true;
		LeanTween.move(this.gameObject , SlowButtonPosition.position , 1f );
	}
	public void MoveToSMGMissions(){
		DisableAnimations();
		GetComponent<UnityEngine.UI.Image>().enabled = true;
		LeanTween.move(this.gameObject , SmgMissionPosition.position , 1f);
	}
	public void MoveToBossMissions(){
		DisableAnimations();
		GetComponent<UnityEngine.UI.Image>().enabled = true;
		LeanTween.move(this.gameObject , BossMissionPosition.position , 1f);
	}
	public void MoveToWantedMissions(){
		DisableAnimations();
		GetComponent<UnityEngine.UI.Image>().enabled = true;
		LeanTween.move(this.gameObject , WantedMissionPosition.position , 1f);
	}
	public void MoveToMissionStart(){
		DisableAnimations();
		GetComponent<UnityEngine.UI.Image>().enabled = true;
		LeanTween.move(this.gameObject , MissionStartPosition.position , 1f);
	}

	public void MoveToMuzzleButton()
	{
		DisableAnimations();
		GetComponent<UnityEngine.UI.Image>().enabled = true;
		// The pulse starts only once the hand has reached the button.
		LeanTween.move(this.gameObject , MuzzleButtonPosition.position , 1f).setOnComplete(()=>{ScaleScript.enabled = true;});
	}

	public void MoveToUpgradeButton()
	{
		DisableAnimations();
		GetComponent<UnityEngine.UI.Image>().enabled = true;
		LeanTween.move(this.gameObject , UpgradeButtonPosition.position , 1f).setOnComplete(()=>{ScaleScript.enabled = true;});
	}

	void DisableAnimations()
	{
		if(AnimationScript == null)
		{
			AnimationScript = this.GetComponent<Sniper3DHandAnimation>();
		}
		AnimationScript.IsVertical = false;
		AnimationScript.IsHorizontal = false;
		AnimationScript.clipBackMovement = false;
		// Stops any tween still moving this object, so a new move never competes with an older
		// one.
		LeanTween.cancel (this.gameObject);
		DragHand.enabled = false;
		GetComponent<UnityEngine.UI.Image>().enabled= false;
		AnimationScript.IsHorizontal = false;
		AnimationScript.IsCustom = false;
		if(ScaleScript == null)
		{
			ScaleScript = GetComponent<ScaleUpDown>();
		}
		ScaleScript.enabled = false;




	}
}
