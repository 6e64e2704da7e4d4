using UnityEngine;

/// <summary>
/// Fits a panel's content to the screen: on screens narrower than the 9:16 design it scales the
/// content down by the same ratio.
/// </summary>
public class ContentScaler : MonoBehaviour
{
    public void Init()
    {
        float scale = Mathf.Min(1f, (float)Screen.width / Screen.height / (9f / 16f));
        transform.localScale = new Vector3(scale, scale, 1f);
    }
}
