/*
 * Moves one shared heart particle system to a position and plays it.
 */
using UnityEngine;

public class FXHeartSpawner : MonoBehaviour
{
    public ParticleSystem fxHeart;

    public void SpawnHeartFx(Vector3 position)
    {
    fxHeart.transform.position = position;
        fxHeart.Play();
    }
}
