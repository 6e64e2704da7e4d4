/*
 * Checks every second and destroys the GameObject once its particle system and children hold no
 * live particles.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// UbhAutoDespawnParticle.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class UbhAutoDespawnParticle : UbhMonoBehaviour
{
	private void OnEnable()
	{
		StartCoroutine(CheckIfAliveCoroutine());
	}

	private IEnumerator CheckIfAliveCoroutine()
	{
		ParticleSystem pSystem = GetComponent<ParticleSystem>();

		while (true)
		{
			yield return new WaitForSeconds(1f);

			if (!pSystem.IsAlive(true))
			{
				Destroy(gameObject);
			}
		}
	}
}
