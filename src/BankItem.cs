/*
 * A coin pickup: its cash value is set once from the ship's factor, it dies on leaving the play
 * area, and collecting it adds the money and reports the new coin total.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class BankItem : AbsItemInGame
{
    private int cashValue;

    public override void InitFisrt(int id, ObjectPoolManager poolManage)
    {
        base.InitFisrt(id, poolManage);
        // Worked example: a factorCashValue of 3 gives 30 per pickup; the factor is read only
        // here, so a later change needs another InitFisrt.
        cashValue = 10 * scenePlayController.shipController.infoParameterShip.factorCashValue;                
    }

    public override void InitParameterMove()
    {
        base.InitParameterMove();
        speedMove = 1f;
        speedMoveUpY = 15f;
        speedMoveDownY = 15f;
        speedMoveDownYMax = 20f;
    }

    public override void CheckStateDisable()
    {
        if(mTrans.position.y < zoneLimitedDown || mTrans.position.x > 50f || mTrans.position.x < -50f)
        {
            Die();
        }
    }

    public override void HandleItemCollection()
    {
        AudioAssistant.Shot("money2");
        ResultCollection.Instance.AddMoney(cashValue);
        scenePlayController.evenGamePlayManager.OnCrashChange.Invoke(ResultCollection.Instance.coin);
    }
}
