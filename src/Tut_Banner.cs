/*
 * Tutorial reward banner: init advances the tutorial counter, grants 30 exp, sets the stage to
 * TUT_2 and plays a sound; closing plays the hide animation and locks the button, and
 * DestroyGameObject shows the next tutorials and hides the banner.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tut_Banner : AbsExtraScreenController
{
	[SerializeField]
	private Button btnClose;

	[SerializeField]
	private Animation anim;
	public override void InitConstant()
	{
        btnClose.onClick.AddListener(OnClickButton);
        btnClose.interactable = true;

		MainMenuTutorialManager.TutorialProcess++;

		DataController.instance.UserProfile.UpdateExp(30);

		MainMenuTutorialManager.TutProcess = TUTORIAL_PROCESS.TUT_2;

		AudioAssistant.Shot("BannerSound");
	}

	private void OnClickButton()
	{
		anim.Play("Banner_Hide");
		btnClose.interactable = false;
	}

	public void  DestroyGameObject()
	{
		FindObjectOfType<MainMenuTutorialManager>().ShowTuts();
		gameObject.SetActive(false);
	}
}
