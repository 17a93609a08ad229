/*
 * Keeps one of two environment objects active and survives scene loads, calling
 * OnEnvironmentActivated after each load; each TurnOn method deactivates the other environment
 * first.
 */
using UnityEngine;

public class EnvironmentManager : MonoBehaviour {
	
	public GameObject Env1;
	public Transform environmentPosition;
	public GameObject EnvParent;
	public GameObject Props;

	public GameObject Env2;
		
	// Use this for initialization
	
	void Start()
	{
		DontDestroyOnLoad (this.gameObject);
	}
	
	void OnLevelWasLoaded( int level ) 
	{
		OnEnvironmentActivated();
	}

	public void EnableProps()
	{
		
	}

	public void OnEnvironmentActivated()
	{
	}
	
	
	
	public void TurnOnEnvironment1(){
		Env2.SetActive (false);
		Env1.SetActive (true);
	}
	
	public void TurnOnEnvironment2(){
		Env1.SetActive (false);
		Env2.SetActive (true);
	}
}
