/// <summary>
/// A point on the road: the lane gives x, y is the height.
/// </summary>
[System.Serializable]
public struct PositionMove
{
    public Lane lane;
    public float y;
}
