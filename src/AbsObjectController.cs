/*
 * Base for pooled scene objects such as particle effects. InitFisrt caches the pool and the scene
 * controller once, and Init places the object. Disabling the object stores its GameObject back in
 * the pool and drops it from the scene's object list.
 */
using UnityEngine;

public class AbsObjectController : MonoBehaviour
{
    [HideInInspector]
    public int id;
    protected ObjectPoolManager poolManage;
    public GameObject mObj { get; set; }
    [HideInInspector]
    public Transform mTrans;
    protected ScenePlayController scenePlayController;

    /// <summary>
    /// Relies on InitFisrt having run, since poolManage and scenePlayController are only set there.
    /// </summary>
    protected virtual void OnDisable()
    {
        poolManage.dicPoolGameObj[id].Store(gameObject);
        scenePlayController.listObjectController.Remove(this);
    }

    public virtual void InitFisrt(int id, ObjectPoolManager poolManage)
    {
        this.id = id;
        this.poolManage = poolManage;
        scenePlayController = ScenePlayController.instance;
        mObj = gameObject;
        mTrans = transform;
    }

    public virtual void Init(Vector3 posStart)
    {
        mTrans.position = posStart;
    }

    public virtual void UpdateFrame()
    {
    }
}
