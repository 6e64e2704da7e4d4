/*
 * Makes a drone follow a parent transform and passes shooting on to its DroneBossWave. Init caches
 * the transform, sets up the wave with index 0 and loads shot settings, and only then lets
 * UpdateFrame move the drone. SetParentPos supplies the target it follows.
 */
using UnityEngine;

public class DroneBoss : MonoBehaviour {
	private const float speedFolowwer = 5f;
	public int id;
	private Transform mTransBoss;
	protected bool isInit = false;
	protected ObjectPoolManager poolManager;
	[HideInInspector]
	public ScenePlayController scenePlayController;

	public GameObject posConnectMainBoss;
	public DroneBossWave bulletEnemyWaves;

	public Transform mTrans{ set; get; }

	public GameObject gameObj{ set; get; }

	public virtual void Init(ScenePlayController scenePlayController,Vector3 pos,DataDroneBoss dataDroneBoss){
		mTrans = transform;
		gameObj = gameObject;
		this.scenePlayController = scenePlayController;
		bulletEnemyWaves.Init (this,0);
		bulletEnemyWaves.SetUpWayShoot (dataDroneBoss);
		isInit = true;
	}

	public void SetUpWayShoot(DataDroneBoss dataDroneBoss){
		bulletEnemyWaves.SetUpWayShoot (dataDroneBoss);
	}

	public virtual void Shoot () {
		bulletEnemyWaves.Shoot ();
	}

	public void SetParentPos(Transform parentTrans){
		mTransBoss = parentTrans;
	}

	protected virtual void MoveToBoss () {
		// Until SetParentPos is called the drone stays where it is.
		if (mTransBoss == null) {
			return;
		}
		// The factor is 5 times deltaTime, so at 60 fps the drone covers about 8% of the remaining
		// gap each frame and eases in rather than snapping.
		mTrans.position = Vector3.Lerp (mTrans.position, mTransBoss.position, speedFolowwer * Time.deltaTime);
	}


	public virtual void  UpdateFrame () {
		if (!isInit) {
			return;
		}
		MoveToBoss ();
	}
}
