/*
 * First lobby tutorial: each next-button click types the following line over one second with the
 * button locked for that second, and the last line spotlights the lobby's start button and
 * advances the tutorial counter. Init also disables the lobby car when a lobby view exists and
 * plays an NPC voice after half a second.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

public class Tut_FirstTimeController : AbsTutorial
{
	[SerializeField]
	private Text txtTalkContent;

	[SerializeField]
	private Button btnNextTalk;


	public override void InitConstant()
	{
		base.InitConstant();
		btnNextTalk.onClick.AddListener(ShowTalk);

		LobbyScreenView lobbyView = FindObjectOfType<LobbyScreenView>();
		if (lobbyView != null)
		{
			lobbyView.SetDisableCar();
		}

		CoroutineUtil.After(this, 0.5f, () =>
		{
			AudioAssistant.Shot("Sound_NPC_06");
		});
	}

	protected override void ShowTalk()
	{
		// Once every line has been shown, further clicks do nothing here.
		if (indexTalk < listTalk.Length)
		{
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
			UISceneMenuController.instance.SetStateMainScrollRect(false);
			Button btnStart = FindObjectOfType<LobbyScreenView>().GetStartButton();
			btnStart.gameObject.AddComponent<GraphicRaycaster>();
			Canvas canvasButton = btnStart.GetComponent<Canvas>();
			canvasButton.overrideSorting = true;
			canvasButton.sortingLayerName = "UI";
			canvasButton.sortingOrder = 7;
			MainMenuTutorialManager.TutorialProcess++;
		}
	}
}
