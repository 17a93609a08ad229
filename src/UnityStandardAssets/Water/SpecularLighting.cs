/*
 * Each frame, also in the editor, copies the assigned light's forward direction into the shared
 * water material's _WorldLightDir.
 */
using UnityEngine;

namespace UnityStandardAssets.Water 
{
	[RequireComponent (typeof(WaterBase))]
	[ExecuteInEditMode]
	public class SpecularLighting : MonoBehaviour
	{
		public Transform specularLight;
		private WaterBase m_WaterBase;

		public void Start() 
		{
		    m_WaterBase = (WaterBase)gameObject.GetComponent(typeof(WaterBase));
		}
	 
	 
		public void Update() 
		{
		    // Looked up again if Start has not set the reference yet or it was lost.
		    if (!m_WaterBase)
		    {
 				m_WaterBase = (WaterBase)gameObject.GetComponent(typeof(WaterBase));
		    }
		    
		    if (specularLight && m_WaterBase.sharedMaterial)
		    {
 				m_WaterBase.sharedMaterial.SetVector( "_WorldLightDir", specularLight.transform.forward );
		    }
		}
	}
}
