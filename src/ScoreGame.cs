/*
 * Keeps a play session's running score, driven by gameplay events. Init reads the score cap and
 * the ship's scoring factors before it subscribes the handlers. Kills add to a damage total,
 * distance updates replace the distance and bonus totals, and each change reruns CalculateScore. A
 * boost flag doubles kill points, and a death flag freezes scoring until the player continues.
 * Game over or a win hands the totals to ResultCollection.
 */
using System;
using UnityEngine;

public class ScoreGame : MonoBehaviour
{
	public int Score { get; set; }
	private float pointDistance;//toan bo khoang cach
	private float pointDamage;//diem tich luy
	private float pointbonus;//bonus value

	private bool is2xRep;

	private int tempScore;
	private ScenePlayController scenePlayController = null;
	private UIScenePlayView uiPlayView;

	private int repBoss;


	private float factionPointDestroyEnemy;
	private float factionPointDistance;

	private bool playerDie;

	private int damageAdd;
	public void Init(ScenePlayController scenePlayController, UIScenePlayView uiPlayView)
	{
		this.scenePlayController = scenePlayController;
		this.uiPlayView = uiPlayView;

		int idBoss = DataController.instance.UserProfile.dataPlayer.levelBoss;
		repBoss = PlayerPrefManager.GetScoreBoss (idBoss);
		// A result of -1 from player prefs means nothing is stored for this boss, so the level's
		// bossScore is used instead. That value may itself be -1, which turns the cap in
		// CalculateScore off.
		if (repBoss == -1) {

			repBoss = DataController.instance.UserProfile.levelBossData.bossScore;
		}

		factionPointDestroyEnemy = scenePlayController.shipController.infoParameterShip.factorPointDestroyEnemy;

		factionPointDistance = scenePlayController.shipController.infoParameterShip.factorPointDistance;
		InitListenObserver ();
	}

	void InitListenObserver()
	{
		EventGamePlayManager evenGamePlayManager = scenePlayController.evenGamePlayManager;
		// += appends to any existing handlers, so other subscribers keep receiving
		// these events.
		evenGamePlayManager.OnEnemyDie += OnEnemyDie;
		evenGamePlayManager.OnDistanceChange += OnDistanceChange;
		evenGamePlayManager.OnGameOver += OnGameSummary;
		evenGamePlayManager.OnDie += OnPlayerDie;
		evenGamePlayManager.OnPlayContinues += OnPlayerContinue;
		evenGamePlayManager.OnWin += OnGameSummary;
		evenGamePlayManager.OnActiveRepBoost += ActiveRepBoost;
		evenGamePlayManager.OnDeActiveRepBoost += DeactiveRepBoost;
	}


	public void CalculateScore()
	{
		// The float parts are summed before a single truncation, e.g. 100.6 + 30 + 10.06 gives
		// 140.
		Score = (int)(pointDistance + pointDamage + pointbonus);

		if(Score > repBoss && repBoss != -1)
		{
			Score = repBoss;
		}

		// With a boss present, Score is still computed and capped, but the rival display and
		// OnScoreChange are not updated.
		if(scenePlayController.spawnEnemyController.HasBoss())
		{
			return;
		}

		uiPlayView.SetUpRival(Score);

		if (scenePlayController.evenGamePlayManager.OnScoreChange != null)
		{
			scenePlayController.evenGamePlayManager.OnScoreChange(Score);
		}
	}



	void ActiveRepBoost()
	{
		is2xRep = true;
	}
	void DeactiveRepBoost()
	{
		is2xRep = false;
	}

	//Destroy enemy

	void OnEnemyDie(AbsEnemyController enemyController, float score)
	{

		// Kills with a non-positive score, and kills while the player is dead, add nothing.
		if (score <= 0 || playerDie == true)
		{
			return;
		}
		// Example: score 10, factor 1.5 and boost on give (int)30. The truncation happens per
		// kill, so fractions are lost each time.
		damageAdd = (int)(score * factionPointDestroyEnemy * (is2xRep == false ? 1: 2));
		pointDamage += damageAdd;
	
		SpawnScoreAdd(enemyController, damageAdd);

		CalculateScore ();
	}

	void SpawnScoreAdd(AbsEnemyController enemyController, int scoreAdd)
	{
		GameObject obj = scenePlayController.poolManager.SpawnGameObj (GameObjectType.POPUP_SCORE);
		scenePlayController.listObjectController.Add (obj.GetComponent<AbsObjectController>());
		obj.SetActive (true);

		ScoreEnemy scoreEnemy = obj.GetComponent<ScoreEnemy> ();
		scoreEnemy.Init (enemyController.mTrans.position);
		scoreEnemy.SetScore (scoreAdd);
		scoreEnemy.SetColor (is2xRep);
	}

	//DistancePoint
	void OnDistanceChange(float distance)
	{
		if(playerDie == true)
		{
			return;
		}
		// distance is a total, so this overwrites rather than adds. The bonus is then 10% of it,
		// e.g. distance 200 with factor 0.5 gives 100 plus a bonus of 10.
		pointDistance = distance * factionPointDistance;

		//Diem get bonus
		pointbonus = pointDistance * 0.1f;

		CalculateScore ();
	}



	/// <summary>
	/// Reached from both OnGameOver and OnWin. Each part is truncated on its own and Score is
	/// capped, so the parts need not add up to Score.
	/// </summary>
	public void OnGameSummary()
	{
		ResultCollection.Instance.AddDistance((int)pointDistance);
		ResultCollection.Instance.AddDamage((int)pointDamage);
		ResultCollection.Instance.AddBonus((int)pointbonus);
		ResultCollection.Instance.AddRep(Score);
	}


	//Player Die
	public void OnPlayerDie()
	{
		playerDie = true;
	}

	//Player Continues
	public void OnPlayerContinue()
	{
		playerDie = false;
	}
}
