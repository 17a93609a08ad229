/*
 * Static table mapping gun numbers 1 to 16 to a value of 1 each, alongside a static maxKeys of 10;
 * the component itself does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class GunsUnlockData : MonoBehaviour {

	public static int maxKeys = 10;
	
	public static Dictionary <int, int> _GunsUnlockData = new Dictionary<int, int>()
	{
		{1, 1}
		, {2, 1}
		, {3, 1}
		, {4, 1}
		, {5, 1}
		, {6, 1}
		, {7, 1}
		, {8, 1}
		, {9, 1}
		, {10, 1}
		, {11, 1}
		, {12, 1}
		, {13, 1}
		, {14, 1}
		, {15, 1}
		, {16, 1}
	};

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
