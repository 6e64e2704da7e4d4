using System.Collections.Generic;
using UnityEngine;

public static class Utils
{
    /// <summary>
    /// One element at random; the collection must not be empty.
    /// </summary>
    public static T GetRandom<T>(T[] array)
    {
        return array[Random.Range(0, array.Length)];
    }

    public static T GetRandom<T>(List<T> list)
    {
        return list[Random.Range(0, list.Count)];
    }
}
