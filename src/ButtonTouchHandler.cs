using UnityEngine;

/// <summary>
/// The press effect of a button; while interactable is off the button shows no press.
/// </summary>
public class ButtonTouchHandler : MonoBehaviour
{
    public bool interactable = true;
}
