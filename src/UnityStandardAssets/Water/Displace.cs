/*
 * Sets a global shader keyword pair that turns water vertex displacement on while this component
 * is enabled and off when it is disabled; the keywords apply to every material.
 */
using UnityEngine;

namespace UnityStandardAssets.Water 
{
    [ExecuteInEditMode]
    [RequireComponent (typeof(WaterBase))]
    public class Displace : MonoBehaviour 
    {
        /// <summary>
        /// Applies the state immediately, so a component that starts disabled still switches
        /// displacement off.
        /// </summary>
        public void Awake ()     
        {        
			if (enabled)       
				OnEnable();        
			else         
				OnDisable();      
		}
        public void OnEnable () 
        {
            Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
            Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
        }

        public void OnDisable () 
        {
            Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
            Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
        }
	}  
}
