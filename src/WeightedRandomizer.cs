using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picks one key of a dictionary with a chance proportional to its weight; an empty dictionary gives
/// the key type's default.
/// </summary>
public class WeightedRandomizer<T>
{
    private readonly Dictionary<T, int> weights;

    public WeightedRandomizer(Dictionary<T, int> weights)
    {
        this.weights = weights;
    }

    public T TakeOne()
    {
        int total = 0;
        foreach (int weight in weights.Values)
        {
            total += weight;
        }
        int pick = Random.Range(0, total);
        foreach (KeyValuePair<T, int> pair in weights)
        {
            if (pick < pair.Value)
            {
                return pair.Key;
            }
            pick -= pair.Value;
        }
        return default(T);
    }
}

public static class WeightedRandomizer
{
    public static WeightedRandomizer<T> From<T>(Dictionary<T, int> weights)
    {
        return new WeightedRandomizer<T>(weights);
    }
}
