/// <summary>
/// Customize-tab entry for one skin: upgrading buys then selects the skin at index, while choosing
/// only selects it, each after the base handler runs.
/// </summary>
public class SkinChooseElement : BaseCustomizeTabElement
{
	protected override void OnClickUpgrade()
	{
		base.OnClickUpgrade();
		controller.BuySkin(index);
		controller.ChooseSkin(index);
	}
	protected override void OnClickChoose()
	{
		base.OnClickChoose();
		controller.ChooseSkin(index);
	}
	public void SetActive(bool isActive)
	{
		gameObject.SetActive(isActive);
	}
}
