/*
 * Shows the on object when isOn is true, otherwise the off one.
 */
using UnityEngine;

public class ToggleSwitchImage : MonoBehaviour
{
	[SerializeField]
	private GameObject objOn;

	[SerializeField]
	private GameObject objOff;

	public void SetStateToggle(bool isOn)
	{
		objOn.SetActive(isOn);
		objOff.SetActive(!isOn);
	}
}
