/*
 * Shows a dragon during a fever bonus level and runs its laser. InitFirst must run first: it
 * stores the scene controller and reads the lengths of the appear and disappear clips from the
 * skeleton data. Init then resets the laser, shows the object, plays appear followed by a looping
 * float, and starts the laser once the appear length has passed. Init also subscribes to the end
 * of bonus levels. When FEVER2 ends, the dragon plays disappear, ends the laser and hides itself
 * after the disappear length.
 */
using UnityEngine;
using Spine.Unity;

public class DragonFever2Controller : MonoBehaviour {
	public Lazer lazerDragon;

	[SpineAnimation("", "",true, false)]
    [SerializeField]
    public string appearAnimationName;

	[SpineAnimation("", "",true, false)]
    [SerializeField]
    public string floatAnimationName;

	[SpineAnimation("", "",true, false)]
    [SerializeField]
    public string disappearAnimationName;

	public SkeletonAnimation skeletonAnimation;

	private ScenePlayController scenePlayController;

	private float timeAppear;
	private float timeDisappear;
	public void InitFirst(ScenePlayController scenePlayController){
		this.scenePlayController = scenePlayController;
		// These are raw clip lengths from the skeleton data and ignore any timeScale set on the
		// playing track.
		timeAppear = skeletonAnimation.Skeleton.Data.FindAnimation (appearAnimationName).Duration;
		timeDisappear = skeletonAnimation.Skeleton.Data.FindAnimation (disappearAnimationName).Duration;
	}
	public void Init () {
		lazerDragon.InitFirst ();
		gameObject.SetActive (true);
		SetUpAnimation ();
		InitObserver ();
		AudioAssistant.Shot ("Dragon_transform");
	}

	public virtual  void SetUpAnimation () {
		// With a 0.7 time scale, a 1 second clip takes about 1.43 seconds to play.
		skeletonAnimation.AnimationState.SetAnimation (0, appearAnimationName, false).timeScale = .7f;
		skeletonAnimation.AnimationState.AddAnimation(0, floatAnimationName, true, 0);
		CoroutineUtil.After (this,timeAppear,()=>{
			lazerDragon.Init();
		});
    }

	public void InitObserver(){
		// Removing the handler before adding it keeps a single subscription when Init runs more
		// than once.
		scenePlayController.evenGamePlayManager.OnEndBonusLevel -= OnEndBonusLevel;
		scenePlayController.evenGamePlayManager.OnEndBonusLevel += OnEndBonusLevel;
	}
		
	public void UpdatFrame () {
		lazerDragon.UpdateFrame ();
	}

	private void OnEndBonusLevel(IdBonusLevel idBonusLevel){
		// The event fires for every bonus level, so other ids are ignored here.
		if (idBonusLevel != IdBonusLevel.FEVER2) {
			return;
		}
		skeletonAnimation.AnimationState.SetAnimation (0, disappearAnimationName, false);
		lazerDragon.EndFrame ();
		CoroutineUtil.After (this, timeDisappear, () => {
			gameObject.SetActive(false);
		});
	}
}
