/*
 * Spawns pooled object 13 as this trap's effect, registers its controller with the scene, starts
 * it at srRoadError's position and activates it.
 */
using UnityEngine;
using Sirenix.OdinInspector;

public class TrapFireEnemy : TrapEnemy
{
	public override void InitFx()
	{
		GameObject fx = sceneController.poolManager.SpawnGameObj(13);
		sceneController.listObjectController.Add(fx.GetComponent<AbsObjectController>());
		fx.GetComponent<PS_Enemy>().Init(srRoadError.transform.position, dataEnemy);
		fx.SetActive(true);
	}
}
