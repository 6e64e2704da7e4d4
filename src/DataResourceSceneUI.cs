/*
 * Asset of lobby UI prefabs for the main and child plane views, map selection and cards, plus
 * diamond and gold icon sets.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Data/DataResourceUI", fileName = "DataResourceUILobbys.asset")]
public class DataResourceSceneUI : ScriptableObject
{
    public GameObject objViewPlaneMain;

    public GameObject objViewPlaneChild;

    public GameObject objViewChoseMap;

    public GameObject objElementCards;

    public Sprite[] listIconDiamond;

    public Sprite[] listIconGold;
}
