using UnityEngine;

/// <summary>
/// One sprite per TypeZone.
/// </summary>
[System.Serializable]
public class ListSprite
{
    public Sprite[] spriteVehicle;
}
