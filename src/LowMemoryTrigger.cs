using UnityEngine;

public class LowMemoryTrigger : MonoBehaviour 
{
	void Start() 
	{
		// Survives scene loads, keeping the handler registered.
		DontDestroyOnLoad(this);
		Application.lowMemory += OnLowMemory;
	}
	
	void Update() 
	{
	}
	
	void OnDestroy()
	{
		// The static event would otherwise still reference this destroyed component.
		Application.lowMemory -= OnLowMemory;
	}

	void OnLowMemory() 
	{
		Resources.UnloadUnusedAssets();
	}
}
