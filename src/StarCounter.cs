/*
 * Builds a fixed row of star images once and then switches their sprites to show a score.
 * InitState changes only the stars already built, so it has no effect before InitConstant.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StarCounter : MonoBehaviour
{
    [SerializeField] private Sprite sprStarOn;
    [SerializeField] private Sprite sprStarOff;
    [SerializeField] private Image starObject;
    [SerializeField] private Transform transParent;
    private List<Image> listStar = new List<Image>();
    private bool isInit;

    public void InitConstant(int numberStar)
    {
        // A second call returns early, so the row is never duplicated and the count from the first
        // call is kept.
        if (isInit)
        {
            return;
        }

        isInit = true;
        for (int i = 0; i < numberStar; i++)
        {
            var star = Instantiate(starObject);
            star.gameObject.SetActive(true);
            star.transform.SetParent(transParent, false);
            listStar.Add(star);
        }
    }

    public void InitState(int numberStar)
    {
        for (int i = 0; i < listStar.Count; i++)
        {
            // Stars before index numberStar get the on sprite. With 3 stars and numberStar 2,
            // indices 0 and 1 are on and index 2 is off. A value of 0 or less turns every star
            // off.
            listStar[i].sprite = i >= numberStar ? sprStarOff : sprStarOn;
        }
    }
}
