using UnityEngine;

public class Sniper3DRotationScript : MonoBehaviour 
{
	public float Speed;
	public Vector3 Axis;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		this.transform.Rotate(Axis , Speed * Time.deltaTime);
	}
}
