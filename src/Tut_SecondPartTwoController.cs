/*
 * Map-button tutorial: lines are typed one per next-button click, and the last line hides the
 * dialogue panel, spotlights the map button with an effect and an endless pulse, and routes its
 * click to OnClickMap, which shows the next tutorials, removes the spotlight and hides this
 * object.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;


public class Tut_SecondPartTwoController : AbsTutorial
{
	[SerializeField]
	private Text txtTalkContent;

	[SerializeField]
	private Button btnNextTalk;

	[SerializeField]
	private CanvasGroup canvasGroup;

	[SerializeField]
	private GameObject onClickFx;


	Canvas canvas;
	GraphicRaycaster graphicRayCaster;

	public override void InitConstant()
	{
		base.InitConstant();
		btnNextTalk.onClick.AddListener(ShowTalk);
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
		btnNextTalk.interactable = true;
	}

	protected override void OnTalkToIndex(int index)
	{
		base.OnTalkToIndex(index);

		if (index == listTalk.Length - 1)
		{
			Button btnMap = FindObjectOfType<LobbyScreenView>().GetMapButton();
			// Existing map listeners are cleared, OnClickMap is added, and the lobby view is then
			// asked to re-register its map event.
			btnMap.onClick.RemoveAllListeners();
			btnMap.onClick.AddListener(OnClickMap);

			FindObjectOfType<LobbyScreenView>().ReregisterMapEvent();

			graphicRayCaster = btnMap.gameObject.AddComponent<GraphicRaycaster>();
			canvas = btnMap.GetComponent<Canvas>();
			canvas.overrideSorting = true;
			canvas.sortingLayerName = "UI";
			canvas.sortingOrder = 7;

			MainMenuTutorialManager.TutorialProcess++;

			onClickFx.SetActive(true);
			onClickFx.transform.position = btnMap.transform.position;

			canvasGroup.alpha = 0;

			// Scales to 1.2 and back every 0.25 s; a loop count of -1 repeats the yoyo
			// indefinitely.
			btnMap.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.25f).SetLoops(-1, LoopType.Yoyo);
		}
	}

	private void OnClickMap()
	{
		FindObjectOfType<MainMenuTutorialManager>().ShowTuts();
		Destroy(graphicRayCaster);
		Destroy(canvas);
		onClickFx.SetActive(false);
		gameObject.SetActive(false);
	}
}
