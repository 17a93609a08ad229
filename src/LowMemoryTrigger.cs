using UnityEngine;

public class LowMemoryTrigger : MonoBehaviour 
{
	void Start() 
	{
		DontDestroyOnLoad(this);
		Application.lowMemory += OnLowMemory;
	}
	
	void Update() 
	{
	}
	
	void OnLowMemory() 
	{
		Resources.UnloadUnusedAssets();
	}
}
