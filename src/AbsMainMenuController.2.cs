using UnityEngine;

public abstract class AbsMainMenuController : MonoBehaviour
{
    protected UISceneMenuController manager;
    protected DataController dataController;

    public virtual void InitConstant()
    {
    }

    public virtual void InitState()
    {
    }
}
