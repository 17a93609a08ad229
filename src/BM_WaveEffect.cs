/*
 * Reshapes the attached mesh every frame into a ring: even vertices lie on an inner circle at
 * height zero, odd ones on an outer circle at Height.
 */
using UnityEngine;

public class BM_WaveEffect : MonoBehaviour {

	public float InSize;
	public float OutSize = 1;
	public float Height;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Mesh mesh=GetComponent<MeshFilter>().mesh;
		Vector3[] vertices=mesh.vertices;
		for(int i = 0; i < vertices.Length; i += 2){
			// The angle makes two full turns over the array; with 8 vertices, i=2 gives pi.
			float param=((float)i/(float)vertices.Length)*4*Mathf.PI;
			vertices[i].x=Mathf.Cos(param)*Mathf.Lerp(0,OutSize,InSize);
			vertices[i].y=0;
			vertices[i].z=Mathf.Sin(param)*Mathf.Lerp(0,OutSize,InSize);

			vertices[i+1].x=Mathf.Cos(param)*OutSize;
			vertices[i+1].y=Height;
			vertices[i+1].z=Mathf.Sin(param)*OutSize;
		}
		mesh.vertices=vertices;

	}
}
