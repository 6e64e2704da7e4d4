/*
 * Grows a pooled bullet from 0.3 toward full scale by 0.01 per move update. InitFisrt caches the
 * transform once, and Init resets the scale on each reuse.
 */
using UnityEngine;

/// <summary>
/// Aoe bullet.
/// </summary>
public class AoeBullet : UbhBullet
{
    readonly Vector3 SCALE_MIN = Vector3.one * 0.3f;
    readonly Vector3 SCALE_MAX = Vector3.one * 1f;
    readonly Vector3 SCALE_STEP = Vector3.one * 0.01f;

    Transform m_Transf;
    Vector3 v3_tempScale;

    #region Init Function
    public override void InitFisrt(int id, ObjectPoolManager poolManager)
    {
        base.InitFisrt(id, poolManager);

        m_Transf = this.gameObject.transform;
    }
    #endregion

    #region Action Function
    public override void Init(Object character)
    {
        base.Init(character);

        m_Transf.localScale = SCALE_MIN;
        v3_tempScale = SCALE_MIN;
    }
    #endregion

    #region Update Function
    public override void UpdateMove()
    {
        base.UpdateMove();

        // The check runs before the step, so from 0.3 the scale reaches about 1.0 after some 70
        // updates and may end one step past it.
        if (IsMaxScale())
            return;

        // Increase scale
        v3_tempScale += SCALE_STEP;
        m_Transf.localScale = v3_tempScale;
    }
    #endregion

    #region Condition
    bool IsMaxScale()
    {
        return v3_tempScale.x > SCALE_MAX.x || v3_tempScale.y > SCALE_MAX.y;
    }
    #endregion
}
