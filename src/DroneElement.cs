/*
 * Shows a drone's icon and its remaining time as a radial fill. An effect marker slides from
 * tranStartEffect toward tranEndEffect as the time runs out. SetIcon measures that distance, so it
 * must run before SetFillTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class DroneElement : MonoBehaviour {
	[SerializeField]
	Image imgIcon;
	[SerializeField]
	Image imgBg;
	[SerializeField]
	Image iTimeDrones;
	[SerializeField]
	GameObject effect;
	[SerializeField]
	Transform tranStartEffect;
	[SerializeField]
	Transform tranEndEffect;
	float distanceX;
	Vector3 tempPosStart;
	void OnEnable () {
		effect.transform.position = tranStartEffect.position;
		tempPosStart = tranStartEffect.position;
	}
	public void SetIcon(Sprite sprIcon){
		imgIcon.sprite = sprIcon;
		imgIcon.SetNativeSize ();
		Vector2 sizeDeltaBGItem = imgBg.rectTransform.sizeDelta;
		// Width is the background width plus 30, and height keeps the aspect ratio plus 20. A
		// 200x100 icon on a 100-wide background becomes 130 by 70.
		imgIcon.rectTransform.sizeDelta = new Vector2 (sizeDeltaBGItem.x + 30, imgIcon.rectTransform.sizeDelta.y/(imgIcon.rectTransform.sizeDelta.x/sizeDeltaBGItem.x) + 20);
		distanceX = tranStartEffect.position.x - tranEndEffect.position.x;
	}

	public void SetFillTime(float currentTime,float maxTime){
		iTimeDrones.fillAmount = currentTime/maxTime;
		// A ratio of 1 leaves the marker at the start, and a ratio of 0.25 moves it 75% of
		// distanceX toward the end.
		tempPosStart.x = tranStartEffect.position.x - distanceX * (1 - currentTime/maxTime);
		effect.transform.position = tempPosStart;
	}
}
