/*
 * The energy a mission costs: one pool with UIPrefrences.Energy ("total_energy", at most
 * UIPrefrences.maxEnergy units), so the top bars, the refills and the play buttons all see the same
 * units. Every change here raises onEnergyUpdate with the new fill (0..1).
 */
using System;
using UnityEngine;

public static class EnergyManager {

	public static event Action<float> onEnergyUpdate;

	public static float EnergyValue { get { return UIPrefrences.Energy; } }

	public static float EnergyPercentage { get { return EnergyValue / UIPrefrences.maxEnergy; } }

	public static bool HasEnoughEnergyToPlay(int units) { return EnergyValue >= units; }

	public static bool IsEnergyFull() { return EnergyValue >= UIPrefrences.maxEnergy; }

	public static void UseEnergy() { SetEnergy(EnergyValue - 1f); }

	public static void FillEnergy() { SetEnergy(UIPrefrences.maxEnergy); }

	static void SetEnergy(float units) {
		UIPrefrences.Energy = Mathf.Max(0f, units);
		if (onEnergyUpdate != null)
			onEnergyUpdate(EnergyPercentage);
	}
}
