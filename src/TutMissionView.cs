/*
 * Shows the mission tutorial's dialogue: SetIndexNPCShow activates one NPC chat panel and picks
 * its text box, SetTalk types a line into that box over one second, and the next button, locked
 * for that second, calls back into the controller.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class TutMissionView : MonoBehaviour
{
	[SerializeField]
	GameObject[] objChatAndNPC;

	[SerializeField]
	Text[] txtChatBoxs;

	Text txtContent;

	TutMissionController controller;

	[SerializeField]
	Button btnNextTalk;

	[SerializeField] GameObject objMissionTittle;



	public void InitConstant(TutMissionController controller)
	{
		this.controller = controller;
		btnNextTalk.onClick.AddListener(ShowTalk);
	}

	public void SetIndexNPCShow(int indexShow)
	{
		objMissionTittle.SetActive(true);
		for (int i = 0; i < objChatAndNPC.Length; i++)
		{
			objChatAndNPC[i].SetActive(i == indexShow);
		}
		// SetTalk writes into this box, so SetIndexNPCShow must run before the first SetTalk.
		txtContent = txtChatBoxs[indexShow];
	}

	public void DisableTittle()
	{
		objMissionTittle.SetActive(false);
	}

	public void SetTalk(string content)
	{
		txtContent.text = string.Empty;
		txtContent.DOText(content, 1);
		btnNextTalk.interactable = false;
		Invoke("EnableButtonNextTalk", 1);
	}

	void EnableButtonNextTalk()
	{
		btnNextTalk.interactable = true;
	}

	public void OffNPC()
	{
		for (int i = 0; i < objChatAndNPC.Length; i++)
		{
			objChatAndNPC[i].SetActive(false);
		}
	}

	void ShowTalk()
	{
		controller.SetNextTalk();
	}

}
