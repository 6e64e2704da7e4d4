/*
 * Enemy that, when deactivated, hides its shadow, collider and sprite, then over several frames
 * deals heavy damage to every non-Trap enemy inside a growing radius before running the base
 * deactivation. ExplodeEnemy separately spawns a pooled explosion effect at a position and
 * registers it in the scene's object list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExplosionEnemy : AbsEnemyController
{
    public float radiusExplosion;
    public float radiusExploStep;
    private List<AbsEnemyController> lsEnemy;
    public SpriteRenderer spShadow;
    private float height;

    public override void Init(ScenePlayController sceneController, Vector3 posStart)
    {
        ActiveDisPlay();
        base.Init(sceneController, posStart);
    }

    public override void DisactiveEnemy()
    {
        // This holds the scene's live list, and Count is read on each coroutine frame, so enemies
        // added or removed meanwhile are seen.
        lsEnemy = sceneController.listEnemyController;
        DisableDisplay();
        StartCoroutine(ExplosionOtherEnemy());
    }

    private IEnumerator ExplosionOtherEnemy()
    {
        float tempRadius = 1;
        // The radius starts at 1 and grows by radiusExploStep each frame; with radiusExplosion 4
        // and step 1 it checks radii 1, 2 and 3 over three frames, then deactivates.
        while (tempRadius < radiusExplosion)
        {
            DeleteOtheEnemy(tempRadius);
            tempRadius += radiusExploStep;
            yield return null;
        }

        base.DisactiveEnemy();
    }

    public override void ExplodeEnemy(Vector3 v3Position)
    {
        GameObject goFxExplosion = sceneController.poolManager.SpawnGameObj(12);
        sceneController.listObjectController.Add(goFxExplosion.GetComponent<AbsObjectController>());
        goFxExplosion.GetComponent<PS_Enemy>().Init(v3Position, dataEnemy);
        goFxExplosion.SetActive(true);
        AudioAssistant.Shot("Sound_Explosion_Enemy");
    }

    private void DisableDisplay()
    {
        spShadow.enabled = false;
        mBoxs.enabled = false;
        publicInfoEnemy.ActiveEnemySprite(false);
    }

    private void ActiveDisPlay()
    {
        spShadow.enabled = true;
        mBoxs.enabled = true;
        publicInfoEnemy.ActiveEnemySprite(true);
    }

    private void DeleteOtheEnemy(float radioDelete)
    {
        for (int i = 0; i < lsEnemy.Count; i++)
        {
            AbsEnemyController tempEnemy = lsEnemy[i];
            float distanceTemp = Vector3.Distance(tempEnemy.transform.position, mTrans.position);
            if (Mathf.Abs(distanceTemp) < radioDelete && tempEnemy.gameObject.tag.CompareTo("Trap") != 0)
            {
                lsEnemy[i].HP(20000f, true);
            }
        }
    }
}
