using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The job hint panel: InitState writes one line per current job, its title and how many of it
/// are done so far.
/// </summary>
public class JobController : AbsController
{
    [SerializeField] protected Text txtJobs;

    public override void InitState()
    {
        base.InitState();
        List<JobBase> listJobBase = dataController.dataInput.listJobBase;
        StringBuilder sb = new StringBuilder();
        foreach (int index in dataController.UserProfile.dataPlayer.listCurrentIndexJob)
        {
            int idJob = listJobBase[index].idJob;
            sb.AppendLine(Localization.Get("job_base_tit_" + idJob) + " " + PlayerPrefManager.GetQuantityJob(idJob, 0));
        }
        txtJobs.text = sb.ToString();
    }
}
