/*
 * Drives one tab button in a menu bar. It is set up once with its index and owning controller, and
 * it passes clicks to that controller. It widens when the controller selects it and shrinks back
 * when deselected, using a 0.1 second DOTween size tween. It can swap its icon for a Spine mascot
 * with a localized banner and warning background, and it shows or hides a number badge through a
 * canvas group's alpha. InitConstant reads the static default width, so that width must be set
 * before buttons are initialised.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class TabViewButtonElement : MonoBehaviour
{
	public Button btnClicker;

	[SerializeField]
	private Text txtWarning;

	[SerializeField]
	private Image imgIcon;

	[SerializeField]
	private Image imgBG;

	[SerializeField]
	private RectTransform transIcon;

	[SerializeField]
	private RectTransform recTransform;

	[SerializeField]
	private CanvasGroup canvasGroup;

	[SerializeField]
	private CanvasGroup canvasNotify;

	[SerializeField]
	private Image imgNumberNoti;

	[SerializeField]
	private SkeletonGraphic mascotAnim;

	private bool isShowMasCot;

	[SpineAnimation("", "", true, false)]
	public string appearAnim;

	[SpineAnimation("", "", true, false)]
	public string idleMainMenu;

	/// <summary>
	/// Shared by every button. OnBeUnChoose reads it live, but each button's selected width is
	/// fixed from it at InitConstant time.
	/// </summary>
	public static float defaultWidthValue = 131f;

	private bool isInit;

	private int index;

	private float choosedWidthValue;

	private bool isBeChoosed;

	[SerializeField]
	private UnityEngine.Sprite normalBGSprite;

	[SerializeField]
	private UnityEngine.Sprite warningBGSprite;

	private TabViewController tabVewController;

	public void InitConstant(int index, Sprite sprIcon, TabViewController controller)
	{
		this.index = index;
		tabVewController = controller;
		imgIcon.sprite = sprIcon;
		DisableMascot();
		recTransform = base.GetComponent<RectTransform>();
		// Adds a listener on each call, so a second InitConstant would make one click call
		// OnClickButton twice.
		btnClicker.onClick.AddListener(OnClickButton);
		recTransform.sizeDelta = new Vector2(defaultWidthValue, recTransform.sizeDelta.y);
		// The selected width is 1.5 times the default, so a default of 131 gives 196.5.
		choosedWidthValue = defaultWidthValue * 1.5f;
		isInit = true;
	}

	public void ShowMascot()
	{
		// The flag makes repeat calls do nothing, so the sound and appear animation play once
		// until DisableMascot clears it.
		if (!isShowMasCot)
		{
			isShowMasCot = true;
			mascotAnim.gameObject.SetActive(true);
			mascotAnim.AnimationState.SetAnimation(0, appearAnim, false);
			// Queues the looping idle on track 0 to start as soon as the appear animation ends.
			mascotAnim.AnimationState.AddAnimation(0, idleMainMenu, true, 0f);
			imgIcon.gameObject.SetActive(false);
			txtWarning.gameObject.SetActive(true);
			txtWarning.text = Localization.Get(KeyLocalizationConfig.shop_big_deal.ToString());
			AudioAssistant.Shot("mascot_show");
			imgBG.sprite = warningBGSprite;
		}
	}

	public void DisableMascot()
	{
		isShowMasCot = false;			
		mascotAnim.gameObject.SetActive(false);
		imgIcon.gameObject.SetActive(true);
		txtWarning.gameObject.SetActive(false);
		imgBG.sprite = normalBGSprite;
	}

	public void OnChangeNotify(int alphaNumber, UnityEngine.Sprite numberValue)
	{
		// The int goes straight into alpha, so 0 hides the badge and 1 shows it.
		canvasNotify.alpha = alphaNumber;
		imgNumberNoti.sprite = numberValue;
	}

	public static void SetDefaultWidth(float width)
	{
		defaultWidthValue = width;
	}

	public void InitState()
	{
	}

	public void SetStateNotify(bool isShow)
	{
		canvasNotify.alpha = (!isShow) ? 0 : 1;
	}

	private void OnClickButton()
	{
		if (index != 2)
		{
			Debug.Log("更换显示的界面=====================" + index);
		}
		tabVewController.OnChooseElementFromSelection(index);
	}

	public void OnBeChoose()
	{
		if (!isBeChoosed)
		{
			// Choosing a tab drops any mascot and sets the group's alpha to 0 while the button
			// grows over 0.1 seconds.
			DisableMascot();
			isBeChoosed = true;
			canvasGroup.alpha = 0f;
			ShortcutExtensions46.DOSizeDelta(recTransform, new Vector2(choosedWidthValue, recTransform.sizeDelta.y), 0.1f, false);
		}
	}

	public void OnBeUnChoose()
	{
		// The guard makes this a no-op on unselected buttons, so ChangeTab can call it on every
		// other tab each time.
		if (isBeChoosed)
		{
			canvasGroup.alpha = 1f;
			isBeChoosed = false;
			ShortcutExtensions46.DOSizeDelta(recTransform, new Vector2(defaultWidthValue, recTransform.sizeDelta.y), 0.1f, false);
		}
	}
}
