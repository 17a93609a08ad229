// Stand-in for Unity Standard Assets' Vehicles.Car.CarController (the game's copy, with a settable MaxSpeed).
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarController : MonoBehaviour
	{
		public float MaxSpeed;
	}
}
