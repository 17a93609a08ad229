// Stand-in for Unity Standard Assets' Vehicles.Car.WheelEffects (the game's copy, with the BikeSteering handlebar it turns).
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class WheelEffects : MonoBehaviour
	{
		public Transform BikeSteering;
	}
}
