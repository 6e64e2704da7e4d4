/*
 * A box enemy that gets a random uniform scale on each Init and spins around the z axis as it
 * updates. When it explodes, it spawns a pooled particle object with its enemy data and plays a
 * break sound.
 */
using UnityEngine;

public class BoxFever2Enemy : AbsEnemyController 
{
    public float speedRotate;
    public float scaleBoxMin;
    public float scaleBoxMax;
    Vector3 v3_TempScaleBox;
    public override void InitConstant()
    {
        stateController = mGameObj.AddComponent<StateEnemyPlanesController>();
        stateController.enemyController = this;
        stateController.InitFisrt();
        // Init sets only x and y, so the applied scale keeps z at 0.
        v3_TempScaleBox = Vector3.zero;

    }
    public override void Init (ScenePlayController sceneController, Vector3 posStart)
    {
        base.Init(sceneController, posStart);
        float scaleRandom = Random.Range(scaleBoxMin,scaleBoxMax);
        v3_TempScaleBox.x = scaleRandom;
        v3_TempScaleBox.y = scaleRandom;
        mTrans.localScale = v3_TempScaleBox;
    }

    public override void UpdateState()
    {
        base.UpdateState();
        // Turns speedRotate degrees per second.
        mTrans.Rotate(Vector3.forward * Time.deltaTime * speedRotate);
    }


    public override void ExplodeEnemy(Vector3 v3Position)
    {
        GameObject element = sceneController.poolManager.SpawnGameObj(6);
        // The pooled object is registered and initialised before SetActive, so it is ready when it
        // turns on.
        sceneController.listObjectController.Add(element.GetComponent<AbsObjectController>());
        element.GetComponent<PS_Enemy>().Init(v3Position, dataEnemy);
        element.SetActive(true);
        AudioAssistant.Shot("UI_Box_Break");
    }
}
