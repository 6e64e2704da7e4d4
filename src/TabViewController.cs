/*
 * Builds the tab bar and keeps it in step with a HorizontalScrollSnap. Init instantiates one
 * TabViewButtonElement per icon sprite and listens to the scroll snap's page-changed event.
 * Clicks, GoToShop and GoToLobby only change the page, and selection is updated in ChangeTab, the
 * page-changed handler. ChangeTab selects one button and deselects the rest, moves the cursor,
 * restarts its scale tween, shows the tab's selected sprite and localized name, plays a per-tab
 * sound and reports the index to EventMainMenuManager. Crew and lab notifier events update the
 * number badges on those two buttons. InitConstant must run first, because it sets the button
 * width from the parent.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using System.Collections.Generic;
using System;
using UnityEngine.UI.Extensions;

public class TabViewController : MonoBehaviour
{
	[SerializeField]
	private TabViewButtonElement btnElement;

	[SerializeField]
	private RectTransform tabParent;

	private bool isInit;

	private int currentIndexChooser;

	[SerializeField]
	private Transform transCusor;

	[SerializeField]
	private Image imgAimCusor;

	[SerializeField]
	private Text txtAimCusor;

	/// <summary>
	/// Indexed by tab index, so its five entries must follow the same order as IndexTabMainMenu and
	/// both sprite arrays.
	/// </summary>
	private KeyLocalizationConfig[] keyLocalizationNameTab = new KeyLocalizationConfig[]{ KeyLocalizationConfig.main_lb_lab, KeyLocalizationConfig.main_lb_crew, KeyLocalizationConfig.main_lb_garage, KeyLocalizationConfig.main_lb_ranking, KeyLocalizationConfig.main_lb_shop};

	private List<TabViewButtonElement> listElement = new List<TabViewButtonElement>();

	private const int defaultCusor = 2;

	[SerializeField]
	private HorizontalScrollSnap horizontalScroll;

	[SerializeField]
	private DOTweenAnimation cusorScale;

	[SerializeField]
	private Sprite[] listSpriteMenu;

	[SerializeField]
	private Sprite[] listSpriteMenuSelected;

	[SerializeField]
	private CrewNotify crewNotify;

	[SerializeField]
	private LabNotify labNotify;

	private UISceneMenuController controller;

	public void InitConstant(UISceneMenuController controller)
	{
		// Five tabs where one is 1.5 wide add up to 4 + 1.5 = 5.5 default widths. So a 770 wide
		// parent gives 140 per tab and 210 for the selected one.
		TabViewButtonElement.SetDefaultWidth(tabParent.rect.width / 5.5f);
		this.controller = controller;
		Init(listSpriteMenu);
	}

	public void Init(UnityEngine.Sprite[] listIcon)
	{
		currentIndexChooser = 0;
		for (int i = 0; i < listIcon.Length; i++)
		{
			TabViewButtonElement tabViewButtonElement = UnityEngine.Object.Instantiate<TabViewButtonElement>(btnElement);
			tabViewButtonElement.transform.SetParent(tabParent.transform, false);
			tabViewButtonElement.InitConstant(i, listIcon[i], this);
			listElement.Add(tabViewButtonElement);
		}
		// += adds subscriptions, so calling Init twice would subscribe twice.
		crewNotify.OnChangeStateNotify += CrewNotifyChange;
		crewNotify.Init(DataController.instance);
		labNotify.OnChangeStateNotify += LabNotifyChange;
		labNotify.Init(DataController.instance);
		horizontalScroll.OnSelectionPageChangedEvent.AddListener(ChangeTab);
		EventMainMenuManager.instance.delegateGoToShop += this.GoToShop;
		// If ChangeTab runs during this call, isInit is still false, so it takes the branch that
		// only sets the cursor sprite and text. The garage sound is played directly on the next
		// line.
		OnChooseElementFromSelection((int)IndexTabMainMenu.GARAGE);
		AudioAssistant.Shot("UI_main_car");
		isInit = true;
	}

	public Button GetButtonCrew()
	{
		return listElement[(int)IndexTabMainMenu.CREW].btnClicker;
	}

	private void CrewNotifyChange(int numberNotify)
	{
		// The count indexes the sprite list directly, so the list needs an entry for every count
		// the notifier can send. Counts of 0 or less give alpha 0 and hide the badge.
		UnityEngine.Sprite sprite = DataController.instance.dataResource.listSpriteNumberNofitication[numberNotify];
		int alphaNumber = (numberNotify <= 0) ? 0 : 1;
		listElement[(int)IndexTabMainMenu.CREW].OnChangeNotify(alphaNumber, sprite);
	}

	private void LabNotifyChange(int numberNotify)
	{
		// Same mapping as CrewNotifyChange, applied to the lab button.
		UnityEngine.Sprite sprite = DataController.instance.dataResource.listSpriteNumberNofitication[numberNotify];
		int alphaNumber = (numberNotify <= 0) ? 0 : 1;
		listElement[(int)IndexTabMainMenu.LAB].OnChangeNotify(alphaNumber, sprite);
	}

	public void OnChooseElementFromSelection(int index)
	{
		horizontalScroll.ChangePage(index);
	}

	/// <summary>
	/// The new page number doubles as the tab index for listElement and the sprite and key arrays.
	/// </summary>
	private void ChangeTab(int index)
	{
		for (int i = 0; i < listElement.Count; i++)
		{
			if (index == i)
			{
				listElement[i].OnBeChoose();
			}
			else
			{
				listElement[i].OnBeUnChoose();
			}
		}
		if (isInit)
		{
			if (currentIndexChooser != index)
			{
				imgAimCusor.sprite = listSpriteMenuSelected[index];
				imgAimCusor.SetNativeSize();
				txtAimCusor.text = Localization.Get(keyLocalizationNameTab[index].ToString());
				// Offset is a quarter of the default width, divided by 100. It is negative when
				// moving right or staying, and positive when moving left. With a default of 140
				// that gives -0.35 or +0.35.
				float d = TabViewButtonElement.defaultWidthValue / ((currentIndexChooser <= index) ? -4f : 4f) / 100f;
				float position = listElement[index].transform.position.x + d;
				transCusor.DOMoveX(position, 0.1f, false);
			}
			// Runs on every page change, even when the same tab is chosen again.
			cusorScale.DORestart(false);
			currentIndexChooser = index;
			Debug.Log("切换的索引是：              " + index);
			switch (index)
			{
			case (int)IndexTabMainMenu.LAB:
				AudioAssistant.Shot("UI_main_lab");
				break;
			case (int)IndexTabMainMenu.CREW:
				AudioAssistant.Shot("UI_main_drone");
				break;
			case (int)IndexTabMainMenu.GARAGE:
				AudioAssistant.Shot("UI_main_car");
				break;
			case (int)IndexTabMainMenu.RANKING:
				AudioAssistant.Shot("UI_main_rank");
				break;
			case (int)IndexTabMainMenu.SHOP:
				AudioAssistant.Shot("UI_main_shop");
				break;
			}
			EventMainMenuManager.instance.OnChangeTabIndex(index);
		}
		else
		{
			// Before init finishes, the cursor's sprite and name are set without moving it, sound
			// or event.
			imgAimCusor.sprite = listSpriteMenuSelected[index];
			imgAimCusor.SetNativeSize();
			txtAimCusor.text = Localization.Get(keyLocalizationNameTab[index].ToString());
			currentIndexChooser = index;
		}
	}

	public void ShowMascotShop()
	{
		listElement[(int)IndexTabMainMenu.SHOP].ShowMascot();
	}

	public void GoToShop()
	{
		OnChooseElementFromSelection((int)IndexTabMainMenu.SHOP);
	}

	public void GoToLobby()
	{
		OnChooseElementFromSelection((int)IndexTabMainMenu.GARAGE);
	}
}
