/*
 * Each frame casts a ray along this object's forward axis and sets the LineRenderer's second point
 * to the hit distance. With no hit, the point is set 5000 units out.
 */
using UnityEngine;

public class LaserManager : MonoBehaviour {

    LineRenderer lr;
	// Use this for initialization
	void Start () {
        lr = GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            if(hit.collider)
            {
                lr.SetPosition(1, new Vector3(0, 0, hit.distance));
            }
        }
        else
            lr.SetPosition(1, new Vector3(0, 0, 5000));
	}
}
