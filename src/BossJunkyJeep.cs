/*
 * Sends a job-data update with the value 200 each time the boss's UpdateJob runs, after the base
 * handling.
 */
using UnityEngine;
using Sirenix.OdinInspector;

public class BossJunkyJeep:AbsBossController
{
    public override void UpdateJob()
    {
        base.UpdateJob();
        sceneController.evenGamePlayManager.UpdateJobData.Invoke(200);
    }
}
