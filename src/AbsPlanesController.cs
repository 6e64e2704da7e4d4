/*
 * Enemy plane base that spins at a steady rate and, on explosion, spawns a pooled particle effect
 * and plays a sound.
 */
using UnityEngine;

public class AbsPlanesController : AbsEnemyController
{
    public float speedRotate;


    public override void InitConstant()
    {
        // Attaches the plane state machine to the enemy object and links it back before its
        // one-time setup.
        stateController = mGameObj.AddComponent<StateEnemyPlanesController>();
        stateController.enemyController = this;
        stateController.InitFisrt();
    }
    public override void UpdateState()
    {
        base.UpdateState();
        // Spin rate in degrees per second about z; for example, speedRotate 90 turns a quarter
        // circle each second.
        mTrans.Rotate(Vector3.forward * Time.deltaTime * speedRotate);
    }

    public override void ExplodeEnemy(Vector3 v3Position)
    {
        // Pool entry 5 is expected to hold a PS_Enemy effect, which is registered in the scene's
        // object list like other pooled objects.
        GameObject objParticle = sceneController.poolManager.SpawnGameObj(5);
        sceneController.listObjectController.Add(objParticle.GetComponent<AbsObjectController>());
        objParticle.GetComponent<PS_Enemy>().Init(v3Position, dataEnemy);
        objParticle.SetActive(true);

        AudioAssistant.Shot("UI_Box_Break");
    }
}
