/*
 * Enemy controller whose appear sound does nothing.
 */
using UnityEngine;

public class Normal3Enemy : AbsEnemyController
{

    public override void PlaySoundAppear()
    {
    }
}
