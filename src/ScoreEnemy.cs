using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pop-up of a kill's points at the enemy: it rises and hides after TIME_SHOW seconds; gold
/// while the rep boost doubles the points.
/// </summary>
public class ScoreEnemy : AbsObjectController
{
    private const float TIME_SHOW = 1f;
    private const float SPEED_RISE = 1f;

    public Text txtScore;
    private float timeShow;

    public override void Init(Vector3 posStart)
    {
        base.Init(posStart);
        timeShow = 0f;
    }

    public void SetScore(int score)
    {
        txtScore.text = "+" + score;
    }

    public void SetColor(bool isBoost)
    {
        txtScore.color = isBoost ? Color.yellow : Color.white;
    }

    public override void UpdateFrame()
    {
        timeShow += Time.deltaTime;
        mTrans.position += Vector3.up * SPEED_RISE * Time.deltaTime;
        if (timeShow >= TIME_SHOW)
        {
            mObj.SetActive(false);
        }
    }
}
