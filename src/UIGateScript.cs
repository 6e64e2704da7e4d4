/*
 * Reorders the floor among its UI siblings: as the last sibling it draws on top, and as the first
 * it draws behind.
 */
using UnityEngine;

public class UIGateScript : MonoBehaviour{

    [SerializeField]
    private RectTransform recFloor;

    public void SetFloorToLastIndex()
    {
        recFloor.SetAsLastSibling();
    }

    public void SetFloorToFisrtIndex()
    {
        recFloor.SetAsFirstSibling();
    }
}
