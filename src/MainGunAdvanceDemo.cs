/*
 * Demo advance gun that picks homing rocket targets through Utils.GetRandom over its public
 * targets array, not from live enemies.
 */
using UnityEngine;

public class MainGunAdvanceDemo : MainGunAdvanceWave {
  public Transform[] targets;

  public override void Init(Object character, int index)
  {
    base.Init(character, index);
  }

  public override Transform GetTargetHomingRocket()
  {
    return Utils.GetRandom(targets);
  }
}
