/*
 * The driver of a vehicle that rides by on its own. disableVehicle, when its rider is shot, stops
 * the AI steering it.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class MainMenuAIController : MonoBehaviour
{
	public void disableVehicle()
	{
		GetComponent<CarAIControl>().enabled = false;
	}
}
