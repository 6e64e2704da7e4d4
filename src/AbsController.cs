using UnityEngine;

/// <summary>
/// Base of the scene controllers: InitConstant runs once when the scene is built and hands the
/// DataController to subclasses, InitState refreshes what is shown.
/// </summary>
public class AbsController : MonoBehaviour
{
    protected DataController dataController;

    public virtual void InitConstant()
    {
        dataController = DataController.instance;
    }

    public virtual void InitState()
    {
    }

    public void SetActivePanel(bool isActive)
    {
        gameObject.SetActive(isActive);
    }
}
