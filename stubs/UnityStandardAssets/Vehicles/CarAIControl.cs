// Stand-in for Unity Standard Assets' Vehicles.Car.CarAIControl: the AI driver, switched off when its rider dies.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarAIControl : MonoBehaviour { }
}
