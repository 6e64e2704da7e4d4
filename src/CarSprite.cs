using UnityEngine;

/// <summary>
/// One sprite per skin of a car.
/// </summary>
[System.Serializable]
public class CarSprite
{
    public Sprite[] listSprite;
}
