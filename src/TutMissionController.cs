/*
 * Runs the mission tutorial: it loads the current mission's chat lines and NPC choice, shows them
 * through TutMissionView, and after the last line spotlights the lobby's mission button.
 * InitConstant wires the view, and InitState reloads the lines and restarts from index 0. The
 * view's next button re-enters ShowTalk through SetNextTalk, and clicking the spotlighted button
 * undoes the spotlight and hides the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutMissionController : AbsTutorial
{
	TutMissionView tutMissionView;
	Canvas canvasButton;
	GraphicRaycaster rayCasterButton;
	[SerializeField]
	GameObject objFx;
	Button missionBtn;

	public override void InitConstant()
	{
		UISceneMenuController.instance.GoToLobby();
		tutMissionView = GetComponent<TutMissionView>();
		tutMissionView.InitConstant(this);
		// currentIndexMission must be a valid index into listDataMissions, or this lookup throws.
		int indexMission = DataController.instance.UserProfile.dataPlayer.currentIndexMission;
		ShopDataMission dataMission = DataController.instance.dataInput.listDataMissions[indexMission];
		listTalk = dataMission.chatList;
		tutMissionView.SetIndexNPCShow((int)dataMission.npcShow);

		base.InitConstant();
	}

	public override void InitState()
	{
		base.InitState();
		UISceneMenuController.instance.GoToLobby();

		int indexMission = DataController.instance.UserProfile.dataPlayer.currentIndexMission;
		ShopDataMission dataMission = DataController.instance.dataInput.listDataMissions[indexMission];
		listTalk = dataMission.chatList;
		tutMissionView.SetIndexNPCShow((int)dataMission.npcShow);
		indexTalk = 0;
		ShowTalk();
	}

	protected override void ShowTalk()
	{
		if (indexTalk < listTalk.Length)
		{
			tutMissionView.SetTalk(listTalk[indexTalk]);
		}
		else if (indexTalk == listTalk.Length)
		{
			UISceneMenuController.instance.SetStateMainScrollRect(false);

			missionBtn = FindObjectOfType<LobbyScreenView>().GetMissionButton();
			// The added raycaster and the button's Canvas, set to sorting order 7 on the UI layer,
			// lift the button above the tutorial overlay; OnClosePanel destroys both.
			rayCasterButton = missionBtn.gameObject.AddComponent<GraphicRaycaster>();
			canvasButton = missionBtn.GetComponent<Canvas>();
			missionBtn.onClick.AddListener(OnClosePanel);
			canvasButton.overrideSorting = true;
			canvasButton.sortingLayerName = "UI";
			canvasButton.sortingOrder = 7;

			tutMissionView.OffNPC();

			objFx.SetActive(true);

			objFx.transform.position = missionBtn.transform.position;

			tutMissionView.DisableTittle();
		}

		base.ShowTalk();
	}

	void OnClosePanel()
	{
		Destroy(rayCasterButton);
		Destroy(canvasButton);
		UISceneMenuController.instance.SetStateMainScrollRect(true);
		objFx.SetActive(false);
		missionBtn.onClick.RemoveListener(OnClosePanel);
		gameObject.SetActive(false);
	}

	public void SetNextTalk()
	{
		ShowTalk();
	}

}
