/*
 * Rescales the GUIText font each frame from the size read in Awake, against a 600 by 450
 * reference: width on portrait screens, height otherwise.
 */
using UnityEngine;

/// <summary>
/// UbhAutoScaleGUIText.
/// </summary>
[RequireComponent(typeof(GUIText))]
public class UbhAutoScaleGUIText : MonoBehaviour
{
	private GUIText m_guiText;
	private float m_orgFontSize;

	private void Awake()
	{
		m_guiText = GetComponent<GUIText>();
		m_orgFontSize = m_guiText.fontSize;
	}

	private void Update()
	{
		float scaleX = (float)Screen.width / 600f;
		float scaleY = (float)Screen.height / 450f;
		// E.g. 1080x1920 is portrait: 1080/600 = 1.8, so size 20 becomes 36.
		float scale = (Screen.height >= Screen.width) ? scaleX : scaleY;

		m_guiText.fontSize = (int)(m_orgFontSize * scale);
	}
}
