/*
 * Spawns from the pool the boss named in the player's profile. If the boss has an AvatarEnemy
 * component, it also gives it that profile's rival avatar. Init must run before Spawn, because
 * levelBoss is set only there.
 */
using UnityEngine;

public class BossSpawner : AbsSpawnEnemy 
{
	//singleton
	protected static AbsSpawnEnemy instance;
	public static AbsSpawnEnemy Instance
	{
		get
		{
			// The instance is created with new on first access and reused after that.
			if(instance == null)
			{
				instance = new BossSpawner();
			}
			return instance;
		}
	}

	private LevelBossData levelBoss;
	public override void Init(ScenePlayController scenePlayController)
	{
		base.Init(scenePlayController);
		levelBoss = DataController.instance.UserProfile.levelBossData;
	}

	public override AbsEnemyController Spawn()
	{
		

		AbsEnemyController element = 
			scenePlayController.poolManager.SpawnBoss((int)levelBoss.idBoss);
		// set avatar
		Sprite sprite = DataController.instance.dataResource.GetAvatarRival(levelBoss.idSpriteBoss);
		if(element.GetComponent<AvatarEnemy>() != null)
		{
			element.GetComponent<AvatarEnemy>().SetupAvatar(sprite);
		}

		return element;
	}
}
