/*
 * Drives the DFA boss's Spine animations on separate tracks: a looping fly clip on track 0, idle
 * light clips on track 5, skin-change clips on track 2 and machine-gun clips on track idPosShoot +
 * 5. Init caches the clip durations so that the idle cycle and the skin change can schedule their
 * follow-up actions with Helper.StartActionNotUseCorutines. isChangingSkin is the shared flag that
 * pauses the idle cycle while a skin change plays. The change's callback swaps the skin and
 * restarts the cycle.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class BossDFAAniController : AniController
{
	[Header("DFA Anim")]
	[SpineAnimation]
	public string flyAniName;

	[SpineAnimation]
	public string idleLight_1;
	private float timeIdleLight_1;

	[SpineAnimation]
	public string idleLight_2;
	private float timeIdleLight_2;

	[SpineAnimation]
	public string ChangeSkinAnim_2;
	private float timeChangeSkinAnim_2;

	[SpineAnimation]
	public string ChangeSkinAnim_3;
	private float timeChangeSkinAnim_3;

	[SpineAnimation]
	public string shootMachineGun;
	private float timeShootMachineGunAnim;

	[SpineSkin]
	public string skinPattern_1;
	[SpineSkin]
	public string skinPattern_2;
	[SpineSkin]
	public string skinPattern_3;

	private bool isChangingSkin;

	public override void Init()
	{
		// The skin is set before Initialize(true) so the rebuilt skeleton starts with pattern 1.
		// Each FindAnimation call after it needs its name to exist in the skeleton data.
		skeletonAnimation.initialSkinName = skinPattern_1;
		skeletonAnimation.Initialize(true);
		timeIdleLight_1 = skeletonAnimation.Skeleton.Data.FindAnimation(idleLight_1).Duration;
		timeIdleLight_2 = skeletonAnimation.Skeleton.Data.FindAnimation(idleLight_2).Duration;
		timeChangeSkinAnim_2 = skeletonAnimation.Skeleton.Data.FindAnimation(ChangeSkinAnim_2).Duration;
		timeChangeSkinAnim_3 = skeletonAnimation.Skeleton.Data.FindAnimation(ChangeSkinAnim_3).Duration;
		timeShootMachineGunAnim = skeletonAnimation.Skeleton.Data.FindAnimation(shootMachineGun).Duration;

		Fly();
		IdleRandom();
		isChangingSkin = false;
	}

	public override void Shoot(bool loop = false)
	{

	}

	void Fly()
	{
		skeletonAnimation.AnimationState.SetAnimation(0, flyAniName, true);
	}

	/// <summary>
	/// Random idleAnim light
	/// </summary>
	public void IdleRandom()
	{
		// While a skin change runs, the track is cleared and no next call is scheduled.
		// ChangeSkinAnim's callback restarts the cycle.
		if(isChangingSkin)
		{
			skeletonAnimation.AnimationState.ClearTrack(5);
			return;
		}

		// Range(0, 2) on ints returns 0 or 1, so each idle clip has an even chance.
		int rand = UnityEngine.Random.Range(0,2);
		skeletonAnimation.AnimationState.ClearTrack(5);
		float time;
		if(rand % 2 == 0)
		{
			skeletonAnimation.AnimationState.SetAnimation(5, idleLight_1, false);
			time = timeIdleLight_1;
		}else{
			skeletonAnimation.AnimationState.SetAnimation(5, idleLight_2, false);
			time = timeIdleLight_2;
		}

		
		// Reschedules itself after the chosen clip's length, so idle lights keep cycling until
		// isChangingSkin is set.
		Helper.StartActionNotUseCorutines(()=>{
			IdleRandom();
		}, time);
	}

	public void ChangeSkinAnim(TypePattern pattern)
	{
		isChangingSkin = true;
		skeletonAnimation.AnimationState.ClearTrack(5);
		
		// Only Pattern3 and Pattern5 play a clip. Any other pattern leaves time at 0, so the
		// callback is scheduled with no delay and changes no skin.
		float time = 0;
		if(pattern == TypePattern.Pattern3)
		{
			skeletonAnimation.AnimationState.SetAnimation(2, ChangeSkinAnim_2, false);
			time = timeChangeSkinAnim_2;
		}
		else if(pattern == TypePattern.Pattern5)
		{
			skeletonAnimation.AnimationState.SetAnimation(2, ChangeSkinAnim_3, false);
			time = timeChangeSkinAnim_3;
		}

		Helper.StartActionNotUseCorutines(()=>{
			skeletonAnimation.AnimationState.ClearTrack(2);
			isChangingSkin = false;
			if(pattern == TypePattern.Pattern3)
			{
				ChangeSkin(skinPattern_2);
			}
			else if(pattern == TypePattern.Pattern5)
			{
				ChangeSkin(skinPattern_3);
			}

			IdleRandom();
		},time);
	}

	/// <summary>
	/// ShootMachine
	/// </summary>
	/// <param name="idPosShoot">0 = left 4 = middle 5 = right</param>
	public void ShootMachineAnim(float rateShoot, int idPosShoot)
	{
		// Example: idPosShoot 4 keeps "gun" on track 9, idPosShoot 5 gives "gun0" on track 10, and
		// idPosShoot 0 gives "gun5" on track 5.
		string gunName = "gun";
		skeletonAnimation.AnimationState.ClearTrack(idPosShoot + 5);
		if(idPosShoot != 4)
		{
			gunName += (5 - idPosShoot);
		}
		TrackEntry trackEntry = skeletonAnimation.AnimationState.SetAnimation(idPosShoot + 5, gunName, false);
		// Scales the clip so that it lasts rateShoot seconds: a 0.5 s clip with rateShoot 0.25
		// gets TimeScale 2.
		trackEntry.TimeScale = timeShootMachineGunAnim / rateShoot;
	}
}
