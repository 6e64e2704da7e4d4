using System.Collections.Generic;

/// <summary>
/// Maps an item's id to its index in the matching DataInputController list.
/// </summary>
public static class DataConfig
{
    public static readonly Dictionary<int, int> HASH_ID_VEHICLE = new Dictionary<int, int>
    {
        {10, 0}, {11, 1}, {12, 2}, {17, 3}, {18, 4}
    };
}
