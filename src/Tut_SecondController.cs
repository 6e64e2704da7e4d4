/*
 * Second lobby tutorial: lines are typed one per next-button click, with the fairy shown for the
 * first line and the old man for the rest. On the last line it hides the dialogue panel,
 * spotlights the garage button with an effect, and routes the garage click to OnClosePanel, which
 * removes the spotlight, shows the next tutorials and hides this object.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;


public class Tut_SecondController : AbsTutorial
{
	[SerializeField]
	private Text txtTalkContent;

	[SerializeField]
	private Button btnNextTalk;

	[SerializeField]
	private CanvasGroup canvasGroup;

	[SerializeField]
	private GameObject objFx, objNpcFairy, objNpcOldMan;
	Button btnGarage;

	Canvas canvasButton;
	GraphicRaycaster rayCasterButton;

	public override void InitConstant()
	{
		base.InitConstant();
		btnNextTalk.onClick.AddListener(ShowTalk);
		canvasGroup.alpha = 1;
	}

	protected override void ShowTalk()
	{
		if (indexTalk < listTalk.Length)
		{
			bool isFirstLine = indexTalk == 0;
			// The second line also plays an NPC voice clip.
			if (indexTalk == 1)
			{
				AudioAssistant.Shot("Sound_NPC_03");
			}

			objNpcFairy.SetActive(isFirstLine); objNpcOldMan.SetActive(!isFirstLine);

			txtTalkContent.text = string.Empty;
			txtTalkContent.DOText(listTalk[indexTalk], 1);
			btnNextTalk.interactable = false;

			Invoke("ActiveButton", 1);

			base.ShowTalk();
		}
	}

	void ActiveButton()
	{
		btnNextTalk.interactable = true;
	}

	protected override void OnTalkToIndex(int index)
	{
		base.OnTalkToIndex(index);

		if (index == listTalk.Length - 1)
		{
			btnGarage = FindObjectOfType<LobbyScreenView>().GetGarageButton();

			// Clearing all listeners drops any earlier handlers; after OnClosePanel is added, the
			// lobby view is asked to re-register its garage event.
			btnGarage.onClick.RemoveAllListeners();

			btnGarage.onClick.AddListener(OnClosePanel);

			FindObjectOfType<LobbyScreenView>().ReregisterGarageEvent();

			UISceneMenuController.instance.SetStateMainScrollRect(false);

			rayCasterButton = btnGarage.gameObject.AddComponent<GraphicRaycaster>();
			canvasButton = btnGarage.GetComponent<Canvas>();
			canvasButton.overrideSorting = true;
			canvasButton.sortingLayerName = "UI";
			canvasButton.sortingOrder = 7;

			MainMenuTutorialManager.TutorialProcess++;

			// Alpha 0 hides the dialogue panel while the garage button is spotlighted.
			canvasGroup.alpha = 0;

			objFx.SetActive(true);

			objFx.transform.position = btnGarage.transform.position;
		}
	}

	private void OnClosePanel()
	{
		objFx.SetActive(false);

		Destroy(rayCasterButton);
		Destroy(canvasButton);

		UISceneMenuController.instance.SetInteractiveUpperCanvas(false);


		FindObjectOfType<MainMenuTutorialManager>().ShowTuts();
		btnGarage.onClick.RemoveListener(OnClosePanel);
		gameObject.SetActive(false);
	}

}
