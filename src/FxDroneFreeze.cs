/*
 * Pooled background effect for the freeze drone: it caches its material and sorting settings at
 * first init, adds the material to the main scrolling background on Init, and removes it again
 * when the object is disabled, as happens when FreezeDroneController.Die hides it.
 */
using UnityEngine;

public class FxDroneFreeze : AbsObjectController
{
    [HideInInspector]
    public Material effectBgTexture;
    public Renderer renderBgFx;
    private Color colorBg;

    protected override void OnDisable()
    {
        base.OnDisable();
        scenePlayController.backgroundManager.scrollBackgroundMain.RemoveFxBg();
    }

    public override void InitFisrt(int id, ObjectPoolManager poolManage)
    {
        base.InitFisrt(id, poolManage);
        
        effectBgTexture = renderBgFx.material;

        renderBgFx.sortingLayerName = "Background";
        renderBgFx.sortingOrder = 2;
    }

    public override void Init(Vector3 posStart)
    {
        base.Init(posStart);
        scenePlayController.backgroundManager.scrollBackgroundMain.AddFxBG(effectBgTexture);
    }
}
