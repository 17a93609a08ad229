/*
 * The player's health in a mission. Enemy fire, cannons, rockets and a forced game over lower it
 * through setDamage or DamageHealth; the HUD bar shows playerCurrentHealth / MaxHealth. When the
 * health first reaches zero, OnGameOver is raised once (the HUD and every character listen).
 */
using System;
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
	public static event Action OnGameOver;

	public float MaxHealth = 100f;
	[HideInInspector]
	public float playerCurrentHealth;

	void Awake ()
	{
		playerCurrentHealth = MaxHealth;
	}

	public void setDamage (float damage)
	{
		if (isPlayerDead ())
			return;
		playerCurrentHealth = Mathf.Max (0f, playerCurrentHealth - damage);
		if (GameManager.Instance && GameManager.Instance.hudScript)
			GameManager.Instance.hudScript.updateHealthBar ();
		if (isPlayerDead () && OnGameOver != null)
			OnGameOver ();
	}

	public void DamageHealth (float damage)
	{
		setDamage (damage);
	}

	// hitType tells what hit the player (0: a bullet); every kind costs the same health.
	public void DamageHealth (float damage, int hitType)
	{
		setDamage (damage);
	}

	public bool isPlayerDead ()
	{
		return playerCurrentHealth <= 0f;
	}
}
