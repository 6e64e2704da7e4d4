/*
 * Scrolls the shared material's main texture vertically at m_speed per second, wrapping the offset
 * into 0..1; at start, if the manager's m_scaleToFit is set, scales the object to twice the
 * camera's top-right world point.
 */
using UnityEngine;

using UnityEngine.Serialization;

/// <summary>
/// UbhBackground.
/// </summary>
public class UbhBackground : UbhMonoBehaviour
{
	private const string TEX_OFFSET_PROPERTY = "_MainTex";

	private float y;

	[SerializeField]
	[FormerlySerializedAs("_Speed")]
	private float m_speed = 0.1f;
	private Vector2 m_offset = Vector2.zero;

	private void Start()
	{
		UbhManager ubhManager = FindObjectOfType<UbhManager>();
		if (ubhManager != null && ubhManager.m_scaleToFit)
		{
			Vector2 p1 = Camera.main.ViewportToWorldPoint(new Vector2(1f, 1f));
			Vector2 p2 = p1 * 2f;

			transform.localScale = p2;
		}
	}

	private void Update()
	{
		y += Time.deltaTime * m_speed;
		// E.g. 1.05 wraps to 0.05, so y never grows without bound.
		y = Mathf.Repeat(y, 1f);
		m_offset.x = 0f;
		m_offset.y = y;

		renderer.sharedMaterial.SetTextureOffset(TEX_OFFSET_PROPERTY, m_offset);
	}
}
