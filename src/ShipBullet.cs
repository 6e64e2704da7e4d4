/*
 * A player bullet whose sprite is picked at Init from the firing ship's advanced gun set and the
 * bullet's idWeapon.
 */
using UnityEngine;

public class ShipBullet : UbhBullet, IBulletVisualize
{
    public AbsVehicleController shipController
    {
        get; set;
    }

    public IdWeapon idWeapon;

    public SpriteRenderer mSpriteBullet;
    

    public override void Init(Object character)
    {
        base.Init(character);
        // The character passed in must be an AbsVehicleController, or the cast throws.
        shipController = (AbsVehicleController)character;

        IndexGunSet id = shipController.infoParameterShip.idGunAdvance;

        SetSprite(DataController.instance.dataResource.spriteGuns[id][idWeapon]);
    }


    public void SetSprite(Sprite mSprite)
    {
        mSpriteBullet.sprite = mSprite;
    }
}
