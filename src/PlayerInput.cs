using System;
using UnityEngine;

/// <summary>
/// Turns the finger into the car's input: isSelected while it is down, OnSwipeStarted and
/// OnSwipeEnded when it goes down and up. direction is, in SWIPE control, how far (in world units)
/// the finger has moved since it went down (both ends through the camera as it is now, so the
/// camera following the car adds nothing), and in TOUCH control the finger's world position.
/// </summary>
public class PlayerInput : MonoBehaviour
{
    [HideInInspector] public bool isSelected;
    [HideInInspector] public Vector3 direction;

    public Action<Vector3> OnSwipeStarted;
    public Action<Vector3> OnSwipeEnded;

    private ScenePlayController scenePlayController;
    private Vector3 posStartTouch;
    private Vector3 posStartScreen;

    public void Init(ScenePlayController scenePlayController)
    {
        this.scenePlayController = scenePlayController;
    }

    private void Update()
    {
        if (scenePlayController == null)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            isSelected = true;
            posStartScreen = Input.mousePosition;
            posStartTouch = ToWorld(posStartScreen);
            direction = scenePlayController.typeControlShip == TypeControl.SWIPE ? Vector3.zero : posStartTouch;
            if (OnSwipeStarted != null)
            {
                OnSwipeStarted(posStartTouch);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            isSelected = false;
            if (scenePlayController.typeControlShip == TypeControl.SWIPE)
            {
                direction = Vector3.zero;
            }
            if (OnSwipeEnded != null)
            {
                OnSwipeEnded(ToWorld(Input.mousePosition));
            }
        }
        else if (isSelected)
        {
            Vector3 pos = ToWorld(Input.mousePosition);
            direction = scenePlayController.typeControlShip == TypeControl.SWIPE ? pos - ToWorld(posStartScreen) : pos;
        }
    }

    /// <summary>
    /// Resumes the run with the finger up, as after a release: the player holds to go on.
    /// </summary>
    public void StartGameNotTouchDown()
    {
        isSelected = false;
        direction = Vector3.zero;
        if (OnSwipeEnded != null)
        {
            OnSwipeEnded(scenePlayController.shipController.transform.position);
        }
    }

    private Vector3 ToWorld(Vector3 posScreen)
    {
        Vector3 pos = scenePlayController.cameraFollow.ScreenToWorldPoint(posScreen);
        pos.z = 0f;
        return pos;
    }
}
