/*
 * Holds a list of decoration spawners. Init spawns the zone's background effect and then
 * initializes each spawner, and UpdateFrame ticks each spawner in list order.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;


public class SpawnDecorateController : SerializedMonoBehaviour
{
	private ObjectPoolManager poolManager;

	private ScenePlayController scenePlayController;

	private TypeZone typeZone;

	[SerializeField]
	public List<ISpawnDecorate> lsSpawnDeco;

	public void Init(ScenePlayController scenePlayController)
	{
		this.scenePlayController = scenePlayController;
		poolManager = scenePlayController.poolManager;
		typeZone = DataController.instance.UserProfile.levelBossData.typeZone;
		SpawnFxBackground();
		for (int i = 0; i < lsSpawnDeco.Count; i++)
		{
			lsSpawnDeco[i].Init(scenePlayController);
		}
	}

	public virtual void UpdateFrame()
	{
		for (int i = 0; i < lsSpawnDeco.Count; i++)
		{
			lsSpawnDeco[i].UpdateFrame();
		}
	}

	public void SpawnFxBackground()
	{
		// A zone with no listFxBg entry gets no effect; otherwise only the entry's first object is
		// created at the world origin.
		if (scenePlayController.dataResource.listFxBg.ContainsKey(typeZone))
		{
			GameObject fxBackground = scenePlayController.dataResource.listFxBg[typeZone].m_objects[0];
			Instantiate(fxBackground, Vector3.zero, Quaternion.identity);
		}
	}
}
