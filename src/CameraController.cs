using System;
using UnityEngine;

/// <summary>
/// The gameplay camera: orthographic at sizeCamZoomIn, it follows the car across the road
/// (MoveCamera) by a share of the car's x. ChangeCameraSize tells those who measure the screen that
/// its size changed.
/// </summary>
public class CameraController : MonoBehaviour
{
    public float sizeCamZoomIn = 6.4f;
    public float factorFollowX = 0.3f;

    public event Action ChangeCameraSize;

    private ScenePlayController scenePlayController;
    private Camera cam;

    public void Init(ScenePlayController scenePlayController)
    {
        this.scenePlayController = scenePlayController;
        cam = GetComponent<Camera>();
        SetCameraSize(sizeCamZoomIn);
    }

    public void SetCameraSize(float size)
    {
        cam.orthographicSize = size;
        if (ChangeCameraSize != null)
        {
            ChangeCameraSize();
        }
    }

    public void MoveCamera()
    {
        Vector3 pos = transform.position;
        pos.x = scenePlayController.shipController.transform.position.x * factorFollowX;
        transform.position = pos;
    }
}
