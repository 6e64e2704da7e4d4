/*
 * One row of a customize tab. InitConstant stores the row's index and controller and wires both
 * buttons, after which the Set methods update icon, price, unlock state and selection. Subclasses
 * supply the click behavior by overriding the two empty handlers.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BaseCustomizeTabElement : MonoBehaviour
{
    [SerializeField] private Image imgIcon;

    [SerializeField] private Image imgEquip;
    [SerializeField] private Sprite sprEquip;
    [SerializeField] private Sprite sprEquipped;

    [SerializeField] private Button btnUpgrade;
    [SerializeField] private Button btnChoose;
    [SerializeField] private GameObject objBeChoose;
    [SerializeField] private TextMeshProUGUI txtPrice;
    [SerializeField] private Text txtEquip;

    protected int index;
    protected GarageController controller;
    public void InitConstant(int index, GarageController controller)
    {
        this.index = index;
        this.controller = controller;

        // Listeners are added, not replaced, so each further call to InitConstant adds another
        // handler per click.
        btnUpgrade.onClick.AddListener(OnClickUpgrade);
        btnChoose.onClick.AddListener(OnClickChoose);
    }

    public void SetIcon(Sprite icon)
    {
        imgIcon.sprite = icon;
        imgIcon.SetNativeSize();
    }

    public void SetPrice(string price)
    {
        txtPrice.text = price;
    }

    public void SetStateUnlocked(bool isUnlocked)
    {
        // Unlocked rows show the equip image and hide the upgrade button; locked rows show the
        // reverse.
        imgEquip.gameObject.SetActive(isUnlocked);
        btnUpgrade.gameObject.SetActive(!isUnlocked);
    }

    public void SetBeChoose(bool isChoosed)
    {
        objBeChoose.SetActive(isChoosed);
        imgEquip.sprite = isChoosed ? sprEquipped : sprEquip;
        txtEquip.text = isChoosed ? Localization.Get(KeyLocalizationConfig.shop_car_btn_equiped.ToString())

            : Localization.Get(KeyLocalizationConfig.shop_car_btn_equip.ToString());
    }

    protected virtual void OnClickChoose()
    {

    }

    protected virtual void OnClickUpgrade()
    {

    }
}
