using UnityEngine;
using UnityEngine.SceneManagement;

public class EnvironmentLoadingManager : MonoBehaviour {
	public EnvironmentManager _Environment;



	public static EnvironmentLoadingManager _INSTANCE;

	public static EnvironmentLoadingManager GetInstance(){
		if (_INSTANCE == null) {
			_INSTANCE = FindObjectOfType<EnvironmentLoadingManager> ();
		}

		return _INSTANCE;
	}



	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
