/*
 * Serializable holder for one skin name picked from a Spine skeleton.
 */
using UnityEngine;
using Spine.Unity;

[System.Serializable]

public class NameSkinPiggy
{

    [SpineSkin]
    public string skinName;

}
