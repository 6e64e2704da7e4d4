using UnityEngine;

/// <summary>
/// The gameplay HUD. fxOverHit is the red overlay shown once the car falls below half its HP.
/// </summary>
public class UIScenePlayView : MonoBehaviour
{
    public GameObject fxOverHit;

    public void InitConstant()
    {
        fxOverHit.SetActive(false);
    }
}
