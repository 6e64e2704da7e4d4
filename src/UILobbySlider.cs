using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the lobby's offer pop-ups one at a time, moving to the next active one every
/// timeSlide seconds; inactive ones are skipped.
/// </summary>
public class UILobbySlider : MonoBehaviour
{
    public List<UILobbyElement> listElement = new List<UILobbyElement>();
    [SerializeField] private float timeSlide = 3f;
    private int currentIndex = -1;

    public void InitConstant()
    {
        for (int i = 0; i < listElement.Count; i++)
        {
            listElement[i].InitConstant();
            listElement[i].SetEnableObject(false);
        }
        InvokeRepeating("SkipCurrentSlide", timeSlide, timeSlide);
    }

    public void SkipCurrentSlide()
    {
        if (currentIndex >= 0)
        {
            listElement[currentIndex].SetEnableObject(false);
        }
        for (int i = 1; i <= listElement.Count; i++)
        {
            int index = (currentIndex + i) % listElement.Count;
            if (listElement[index].isActive)
            {
                currentIndex = index;
                listElement[index].SetEnableObject(true);
                return;
            }
        }
        currentIndex = -1;
    }
}
