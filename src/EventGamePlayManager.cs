/*
 * Holds the gameplay event delegates as public fields, which other components both subscribe to
 * and invoke. Because they are plain fields, any holder can also replace or clear them.
 * DragonFever2Controller removes and then re-adds its OnEndBonusLevel handler to avoid subscribing
 * twice.
 */
using UnityEngine;

public class EventGamePlayManager : MonoBehaviour {
	public System.Action<float, float> OnPlayerHPChange;
    public System.Action<float, float> OnPlayerAmorChange;
	public System.Action<int> OnCrashChange;
	public System.Action <int> OnScoreChange;
	public System.Action < int> OnGemChange;
    public System.Action < int> OnMissionCollection;
    public System.Action OnDie;
	public System.Action OnPlayContinues;
	public System.Action OnActiveRepBoost;
	public System.Action OnDeActiveRepBoost;
	public System.Action OnGameOver;
	public System.Action OnWin;
	public System.Action OnBossAppear;
	public System.Action<float, float> OnBossHPChange;
	public System.Action<AbsEnemyController , float> OnEnemyDie;
	public System.Action<float> OnDistanceChange;
    public System.Action <RivalData> RivalSpanw;

    public System.Action<bool> delaySpawnEnemy;

	public System.Action <IdDrone,int>OnDroneSpawn;

	public System.Action <IdDrone,int,float,float>OnDroneUpdate;

	public System.Action <IdDrone,int>OnDroneEnd;

	public System.Action<float> OnDroneFreezeChangeSpeed;

	public System.Action <IdBonusLevel> OnStartBonusLevel;
	public System.Action OnWhileBonusLevel;
	/// <summary>
	/// Carries the id of the bonus level that ended, and listeners filter on it.
	/// </summary>
	public System.Action<IdBonusLevel> OnEndBonusLevel;
	public System.Action<IdBonusLevel> OnBeforeEndBonusLevel;

	/// <summary>
	/// Receives a job id; DroneItem, for example, reports 216 and 217 on collection.
	/// </summary>
	public System.Action<int> UpdateJobData;
	public System.Action<int,int> UpdateJobDataWithQuantity;
}
