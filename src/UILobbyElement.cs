/*
 * Keeps a separate isActive flag that SetActive changes without touching the GameObject.
 * SetEnableObject toggles the cached object, so InitConstant must run first.
 */
using UnityEngine;

public class UILobbyElement : MonoBehaviour
{
    public bool isActive;

    private GameObject mgameObject;

    public void InitConstant()
    {
        mgameObject = gameObject;
    }

    public void SetActive(bool isActive)
    {
        this.isActive = isActive;
    }

    public void SetEnableObject(bool isActive)
    {
        mgameObject.SetActive(isActive);
    }
}
