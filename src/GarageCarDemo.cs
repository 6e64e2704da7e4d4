using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One car's page in the garage: the car in its skin, a lock while it is not owned, and its guns
/// (the main gun, and the side gun once bought) in the chosen gun set with how many barrels fire.
/// </summary>
public class GarageCarDemo : MonoBehaviour
{
    [SerializeField] private SkeletonGraphic skeletonCar;
    [SerializeField] private GameObject objLock;
    [SerializeField] private Image imgMainGun;
    [SerializeField] private Text txtMainGun;
    [SerializeField] private Image imgSideGun;
    [SerializeField] private Text txtSideGun;

    private int index;
    private IndexGunSet currentGunSet;

    public void InitConstant(int index)
    {
        this.index = index;
    }

    public void SetStateUnlock(bool isUnlock)
    {
        objLock.SetActive(!isUnlock);
    }

    public void SetCurrentGunSet(int currentGunSet)
    {
        this.currentGunSet = (IndexGunSet)currentGunSet;
    }

    /// <summary>
    /// The side gun shows from its first level on; the gun just upgraded gives a short pulse.
    /// </summary>
    public void InitStateGun(IdWeapon idMainGun, IdWeapon idSideGun, int levelSideGun, int amountMainGun, int amountSideGun, ShowAnimGun animType = ShowAnimGun.NONE)
    {
        var spriteGuns = DataController.instance.dataResource.spriteGuns[currentGunSet];
        imgMainGun.sprite = spriteGuns[idMainGun];
        txtMainGun.text = "x" + amountMainGun;
        imgSideGun.gameObject.SetActive(levelSideGun > 0);
        imgSideGun.sprite = spriteGuns[idSideGun];
        txtSideGun.text = "x" + amountSideGun;
        if (animType != ShowAnimGun.NONE)
        {
            Transform gun = animType == ShowAnimGun.SIDE_GUN ? imgSideGun.transform : imgMainGun.transform;
            gun.localScale = Vector3.one;
            gun.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.15f).SetLoops(2, LoopType.Yoyo);
        }
    }

    public void InitFirstTimeStateSkin(int currentSkin)
    {
        skeletonCar.skeletonDataAsset = DataController.instance.dataResource.listCarUIAnim[index];
        skeletonCar.initialSkinName = StringHelper.CAR_SKIN_NAME[currentSkin];
        skeletonCar.Initialize(true);
        skeletonCar.AnimationState.SetAnimation(0, "idle_show", true);
    }

    public void InitStateSkin(int currentSkin)
    {
        skeletonCar.Skeleton.SetSkin(StringHelper.CAR_SKIN_NAME[currentSkin]);
    }
}
