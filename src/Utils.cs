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

    /// <summary>
    /// A big amount in short form: 1500 gives "1.5K", 2000000 gives "2M".
    /// </summary>
    public static string RoundBigNumber(long number)
    {
        if (number >= 1000000) return (number / 1000000f).ToString("0.#") + "M";
        if (number >= 1000) return (number / 1000f).ToString("0.#") + "K";
        return number.ToString();
    }
}
