/*
 * Drives a pointing hand for tutorials in one of four modes chosen in Start: Custom, Vertical,
 * Horizontal or Across. They are checked in that order, so the first true flag wins. The three
 * simple modes loop forever through chained LeanTween callbacks that call the same method again.
 * Custom mode is driven each frame by Update, which projects DirectedTo through cam and writes the
 * result into the Hand texture's pixel inset. OnEnable and OnDisable keep Hand's object active
 * only while this component is enabled.
 */
using System;
using System.Collections;
using UnityEngine;

public class Sniper3DHandAnimation : MonoBehaviour
{
	public float AnimationTime = 5f;

	public bool IsVertical;

	public bool clipBackMovement;

	public float VerticalUnits;

	public bool IsHorizontal;

	public float HorizontalUnits;

	public bool IsAcross;

	public float AcrossUnits;

	public bool IsCustom;

	public float yOffSet = 0.5f;

	public Transform DirectedTo;

	public Camera cam;

	public GUITexture Hand;

	public Vector3 offset;

	/// <summary>
	/// Lerp progress for Custom mode; it climbs by frame time from 0 to 1, so one sweep from screen
	/// centre to the target lasts about one second.
	/// </summary>
	private float t;

	private Vector3 ConvertTotk2dReference(Vector3 target)
	{
		return new Vector3(target.x - 400f, target.y - 240f, base.transform.localPosition.z);
	}

	private void Start()
	{
		// Runs before the mode check, so on the zoom-shoot level Custom mode follows the first
		// enemy's Hit_Head and the FPS camera instead of the inspector values.
		if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum)
		{
			DirectedTo = UnityEngine.Object.FindObjectOfType<Mission>().EnemiesArray[0].GetComponentInChildren<Hit_Head>().transform;
			cam = GameManager.Instance.fpsController.FPSCamera.GetComponent<Camera>();
		}
		// The empty Custom branch keeps the other modes from starting, because Update does all the
		// Custom work.
		if (IsCustom)
		{
		}
		else if (IsVertical)
		{
			MoveVerticalUnits(VerticalUnits);
		}
		else if (IsHorizontal)
		{
			MoveHorizontalUnits(HorizontalUnits);
		}
		else if (IsAcross)
		{
			MoveAcross(AcrossUnits);
		}
	}

	private void Update()
	{
		// Custom mode does nothing until both DirectedTo and cam are set.
		if (IsCustom && this.DirectedTo != null && this.cam != null)
		{
			Vector3 vector = this.cam.WorldToScreenPoint(this.DirectedTo.position);
			vector.y -= this.yOffSet;
			if (this.t < 1f)
			{
				// Blends from screen centre toward the target. On an 800x600 screen with the
				// target at (600, 100) and t = 0.5, the result is (500, 200).
				vector = Vector3.Lerp(new Vector3(Screen.width / 2f, Screen.height / 2f, vector.z), vector, this.t);
				this.t += Time.deltaTime;
			}
			else
			{
				// When t reaches 1, this frame uses the unblended target and the next frame starts
				// a new sweep from the centre.
				this.t = 0f;
			}
			Rect pixelInset = default(Rect);
			pixelInset.x = vector.x;
			pixelInset.y = vector.y;
			pixelInset.width = 0f;
			pixelInset.height = 40f;
			this.Hand.pixelInset = pixelInset;
		}
	}

	private IEnumerator CustomMovement()
	{
		while (true)
		{
			Vector3 target = this.cam.WorldToScreenPoint(this.DirectedTo.position);
			target = new Vector3(target.x, target.y, base.transform.localPosition.z);
			Vector3 origin = new Vector3(0f, 0f, base.transform.localPosition.z);
			target += this.offset;
			origin += this.offset;
			base.transform.localPosition = origin;
			LeanTween.moveLocal(base.gameObject, target, 1f);
			yield return new WaitForSeconds(1f);
		}
	}

	private void MoveVerticalUnits(float units)
	{
		Vector3 initialPosition = base.transform.position;
		// Rises by units over AnimationTime. The callback then either tweens back down or, with
		// clipBackMovement, snaps to initialPosition. Each cycle restarts with the current
		// VerticalUnits field rather than the argument, so inspector changes apply on the next
		// cycle.
		LeanTween.moveLocalY(base.transform.gameObject, base.transform.localPosition.y + units, AnimationTime).setOnComplete((Action)delegate
		{
			if (!clipBackMovement)
			{
				LeanTween.moveLocalY(base.transform.gameObject, base.transform.localPosition.y - units, AnimationTime).setOnComplete((Action)delegate
				{
					MoveVerticalUnits(VerticalUnits);
				});
			}
			else
			{
				// initialPosition is a world position captured before the tween, so this snap is
				// made in world space while the tweens move in local space.
				base.transform.position = initialPosition;
				MoveVerticalUnits(VerticalUnits);
			}
		});
	}

	private void MoveHorizontalUnits(float units)
	{
		Vector3 initialPosition = base.transform.position;
		// Same cycle as MoveVerticalUnits, on the x axis and restarting with HorizontalUnits.
		LeanTween.moveLocalX(base.transform.gameObject, base.transform.localPosition.x + units, AnimationTime).setOnComplete((Action)delegate
		{
			if (!clipBackMovement)
			{
				LeanTween.moveLocalX(base.transform.gameObject, base.transform.localPosition.x - units, AnimationTime).setOnComplete((Action)delegate
				{
					MoveHorizontalUnits(HorizontalUnits);
				});
			}
			else
			{
				base.transform.position = initialPosition;
				MoveHorizontalUnits(HorizontalUnits);
			}
		});
	}

	private void MoveAcross(float units)
	{
		Vector3 localPosition = base.transform.localPosition;
		// Moves by (units, units) and back, with no clipBackMovement option. For example, units 2
		// from (0, 0) goes to (2, 2), returns to (0, 0), then repeats with AcrossUnits.
		LeanTween.moveLocal(base.transform.gameObject, base.transform.localPosition + new Vector3(units, units, 0f), AnimationTime).setOnComplete((Action)delegate
		{
			LeanTween.moveLocal(base.transform.gameObject, base.transform.localPosition - new Vector3(units, units, 0f), AnimationTime).setOnComplete((Action)delegate
			{
				MoveAcross(AcrossUnits);
			});
		});
	}

	private void OnEnable()
	{
		if (Hand != null)
		{
			Hand.gameObject.SetActive(true);
		}
	}

	private void OnDisable()
	{
		if (Hand != null)
		{
			Hand.gameObject.SetActive(false);
		}
	}
}
