/*
 * Crew tutorial run in steps keyed by talk index. Lines are typed one per click, but the next
 * button unlocks only while indexTalk is 1, so later steps advance through spotlighted buttons. At
 * index 1 the crew tab button is spotlighted; clicking it removes the spotlight, shows the next
 * line and blanks the background briefly. At index 2 the box-and-open area is spotlighted and gold
 * topped up if under 50; opening the box advances the tutorial counter, shows the next tutorials,
 * initialises the in-app controller and hides this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

public class Tut_ThirdController : AbsTutorial
{
	[SerializeField]
	private Text txtTalkContent;

	[SerializeField]
	private Button btnNextTalk;

	[SerializeField]
	private CanvasGroup canvasGroup;
	Button btnGoToCrew;
	GameObject objBoxAndOpen;

	Canvas canvasButton;
	GraphicRaycaster rayCasterButton;

	[SerializeField]
	private Image imgBackground;

	[SerializeField]
	private GameObject objFX;



	public override void InitConstant()
	{
		base.InitConstant();
		btnNextTalk.onClick.AddListener(ShowTalk);
		CoroutineUtil.After(this, 0.5f, () =>
		{
			AudioAssistant.Shot("Sound_NPC_05");
		});
	}

	protected override void ShowTalk()
	{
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
		// At any other index the button stays locked after the line finishes typing.
		if (indexTalk != 1)
		{
			return;
		}
		btnNextTalk.interactable = true;
	}

	protected override void OnTalkToIndex(int index)
	{
		base.OnTalkToIndex(index);
		if (index == 1)
		{
			btnGoToCrew = FindObjectOfType<TabViewController>().GetButtonCrew();

			rayCasterButton = btnGoToCrew.gameObject.AddComponent<GraphicRaycaster>();
			canvasButton = btnGoToCrew.GetComponent<Canvas>();
			canvasButton.overrideSorting = true;
			canvasButton.sortingLayerName = "UI";
			canvasButton.sortingOrder = 7;

			canvasGroup.alpha = 0;

			btnGoToCrew.onClick.AddListener(OnClickNext);

			objFX.SetActive(true);

			objFX.transform.position = btnGoToCrew.transform.position;

			btnNextTalk.interactable = false;
		}
		//ensure the player user rent gatcha success
		else if (index == 2)
		{
			objFX.SetActive(false);

			UISceneMenuController.instance.SetStateMainScrollRect(false);

			objBoxAndOpen = FindObjectOfType<CrewView>().GetBoxAndOpen();
			btnGoToCrew = FindObjectOfType<CrewView>().GetButtonOpen();

			rayCasterButton = objBoxAndOpen.AddComponent<GraphicRaycaster>();
			canvasButton = objBoxAndOpen.GetComponent<Canvas>();
			canvasButton.overrideSorting = true;
			canvasButton.sortingLayerName = "UI";
			canvasButton.sortingOrder = 7;

			btnGoToCrew.onClick.AddListener(OnClickOpenBox);
			// Gold under 50 triggers UpdateGoldCash(50), for example at 20 gold; at 50 or more
			// nothing is added.
			if (DataController.instance.UserProfile.dataPlayer.goldCash < 50)
			{
				DataController.instance.UserProfile.UpdateGoldCash(50);
			}
		}
	}

	void OnClickOpenBox()
	{
		Destroy(rayCasterButton);
		Destroy(canvasButton);
		btnGoToCrew.onClick.RemoveListener(OnClickOpenBox);
		MainMenuTutorialManager.TutorialProcess++;
		FindObjectOfType<MainMenuTutorialManager>().ShowTuts();
		UISceneMenuController.instance.SetStateMainScrollRect(true);
		dataController.inAppController.InitConstant();
		gameObject.SetActive(false);
	}

	void OnClickNext()
	{
		btnGoToCrew.onClick.RemoveListener(OnClickNext);
		Destroy(rayCasterButton);
		Destroy(canvasButton);
		ShowTalk();
		StartCoroutine(I_DisableBG());
	}

	/// <summary>
	/// Makes the background transparent for 0.4 s, then restores the colour it had before.
	/// </summary>
	IEnumerator I_DisableBG()
	{
		Color oldColor = imgBackground.color;
		imgBackground.color = Color.clear;
		yield return Yielders.Get(0.4f);
		imgBackground.color = oldColor;
		yield break;
	}
}
