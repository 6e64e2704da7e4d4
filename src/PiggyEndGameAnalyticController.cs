using UnityEngine;

/// <summary>
/// The pig page of the results screen: InitFirst shows the pig at the percent it had before the
/// run, Init fills it to the current percent.
/// </summary>
public class PiggyEndGameAnalyticController : MonoBehaviour
{
    PiggyEndGameAnalyticView view;

    public void InitFirst()
    {
        view = GetComponent<PiggyEndGameAnalyticView>();
        view.ShowFirst();
    }

    public void Init()
    {
        view.Show();
    }
}
