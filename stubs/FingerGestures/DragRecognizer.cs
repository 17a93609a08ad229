// Stand-in for the FingerGestures package's drag gesture recognizer: the host's `drag dx dy` raises OnGesture through Drag().
using UnityEngine;

public class DragGesture
{
	Vector2 deltaMove;
	public DragGesture(Vector2 deltaMove) { this.deltaMove = deltaMove; }
	public Vector2 DeltaMove => deltaMove;
	public void setDeltaMove() { deltaMove = Vector2.zero; }
}

public class DragRecognizer : MonoBehaviour
{
	public delegate void GestureEventHandler(DragGesture gesture);
	public event GestureEventHandler OnGesture;

	/// <summary>A finger drag of the given delta, in pixels.</summary>
	public void Drag(Vector2 deltaMove)
	{
		if (isActiveAndEnabled && OnGesture != null) OnGesture(new DragGesture(deltaMove));
	}
}
