/*
 * Turns mouse button 0 state into touch events for subclasses. Each LateUpdate decides whether a
 * press started, continues or ended, and calls the abstract OnTouchStart, OnTouchMoved and
 * OnTouchEnd hooks. Press position, start time and long-press flags persist between frames and are
 * cleared when the press ends. A press held nearly still long enough fires OnTouchLong once and
 * marks the press as TouchLong. Helper methods map a screen position to world space, or to the
 * objects under it through raycasts.
 */
using UnityEngine;

public abstract class TouchHandler : MonoBehaviour
{
    [SerializeField]
    protected Camera cam;

    private Vector3 initialMousePos = Vector3.zero;
    private Vector3 currMousePos = Vector3.zero;
    private Vector3 prevMousePos = Vector3.zero;
    private Vector3 deltaMove = Vector3.zero;

    private bool touchStarted = false;
    private bool touchIsMoving = false;
    private bool touchEnded = false;

    private float touchStartTime = 0;
    private float duration = 0;

    public bool isTouchMovedConstantlyCalled = false;

    public enum ScreenTouchType
    {
        TouchNormal, TouchLong
    }

    private ScreenTouchType touchType = ScreenTouchType.TouchNormal;


    [SerializeField]
    protected float touchLongTriggTime;
    [SerializeField]
    protected float touchLongSensitivity = 20f;
    private bool touchLongIsDone = false;

    protected abstract void OnTouchStart(Vector3 tapPositon, ScreenTouchType touchType);
    protected abstract void OnTouchMoved(Vector3 tapPosition, Vector3 deltaMove, float duration, ScreenTouchType touchType);
    protected abstract void OnTouchEnd(Vector3 tapPosition, float duration, ScreenTouchType touchType);

    protected virtual void OnTouchLong() { }

    public Vector3 ConvertScreenToWorld(Vector3 tapPosition)
    {
        // The z of tapPosition gives the distance in front of the camera; mouse positions have a z
        // of 0.
        return cam.ScreenToWorldPoint(tapPosition);
    }

    public GameObject GetTouchedGameObj(Vector3 tapPosition)
    {
        if (cam != null)
        {
            RaycastHit hit;
            // Returns only the nearest collider hit within the camera's far clip distance, or null
            // when nothing is hit or no camera is set.
            if (Physics.Raycast(cam.ScreenPointToRay(tapPosition), out hit, cam.far))
            {
                return hit.transform.gameObject;
            }
            else
            {
                return null;
            }
        }
        return null;
    }

    public GameObject[] GetTouchedGameObjs(Vector3 tapPosition)
    {

        if (cam != null)
        {
            // The ray starts at tapPosition taken as a world point and runs along world +Z; the
            // result is null rather than an empty array when nothing is hit.
            RaycastHit[] hits = Physics.RaycastAll(tapPosition, Vector3.forward, cam.far);
            if (hits.Length > 0)
            {
                GameObject[] touchObjs = new GameObject[hits.Length];
                for (int i = 0; i < hits.Length; i++)
                {
                    touchObjs[i] = hits[i].transform.gameObject;
                }

                return touchObjs;
            }
            else
            {
                return null;
            }
        }
        return null;
    }

    private void LateUpdate()
    {
        // duration and deltaMove are computed before any branch updates touchStartTime or
        // prevMousePos, so on the first move frame deltaMove is measured from the press position.
        currMousePos = Input.mousePosition;
        duration = Time.time - touchStartTime;
        deltaMove = currMousePos - prevMousePos;

        if (Input.GetMouseButton(0) && !touchStarted )
        {

			currMousePos = Input.mousePosition;
            touchStarted = true;
			prevMousePos = currMousePos;
            initialMousePos = currMousePos;
            touchStartTime = Time.time;

            OnTouchStart(currMousePos, touchType);

        }
        else if (Input.GetMouseButton(0) && touchStarted )
        {
            touchIsMoving = true;
            
            SetTouchTypeAndTriggerEvent();
            
            
            prevMousePos = currMousePos;
            // When set, OnTouchMoved fires on every held frame even with zero movement; otherwise
            // it fires only on frames where the pointer moved.
            if (isTouchMovedConstantlyCalled)
            {
                OnTouchMoved(currMousePos, deltaMove, duration, touchType);
            }
            else
            {
                if (deltaMove != Vector3.zero)
                {
                    OnTouchMoved(currMousePos, deltaMove, duration, touchType);
                }
            }
        }
        else if (!Input.GetMouseButton(0))
        {
            // Release is reported once, because the reset clears touchStarted before the next
            // frame.
            if (touchStarted || touchIsMoving )
            { 
               
                OnTouchEnd(currMousePos, duration, touchType);
                ResetAllVarOnTouchEnd();
            }
        }

    }

    private void SetTouchTypeAndTriggerEvent()
    {
        float dist = Vector3.Distance(initialMousePos, currMousePos);
        
        // Fires once per press. With a 0.5 s trigger time and 20 px sensitivity, a press held 0.6
        // s whose pointer is 12 px from its start becomes TouchLong, and it stays TouchLong until
        // release even if it moves further.
        if (!(touchLongIsDone) && dist <= touchLongSensitivity && duration >= touchLongTriggTime)
        {
            touchType = ScreenTouchType.TouchLong;
            OnTouchLong();
            touchLongIsDone = true;
        }
    }

    private void ResetAllVarOnTouchEnd()
    {
        touchStarted = false;
        touchIsMoving = false;
        touchLongIsDone = false;
        touchType = ScreenTouchType.TouchNormal;
        
            prevMousePos = Vector3.zero;
            initialMousePos = Vector3.zero;
        
    }

    public ScreenTouchType TouchType
    {
        get { return touchType; }
        set { touchType = value; }
    }

    public Camera Cam
    {
        get { return cam; }
        set { cam = value; }
    }

    public bool IsTouchMovedConstantlyCalled
    {
        get { return isTouchMovedConstantlyCalled; }
        set { isTouchMovedConstantlyCalled = value; }
    }
}
