using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The crew tab: the drone box with its open button and the gold it costs.
/// </summary>
public class CrewView : MonoBehaviour
{
    [SerializeField] private GameObject objBoxAndOpen;
    [SerializeField] private Button btnOpen;
    [SerializeField] private Text txtGold;

    public void InitConstant(CrewController controller)
    {
        btnOpen.transform.SetParent(objBoxAndOpen.transform, false);
        btnOpen.onClick.AddListener(controller.OnClickOpenBox);
    }

    public void SetGold(int gold)
    {
        txtGold.text = gold.ToString();
    }

    public GameObject GetBoxAndOpen()
    {
        return objBoxAndOpen;
    }

    public Button GetButtonOpen()
    {
        return btnOpen;
    }
}
