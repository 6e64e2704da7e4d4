/*
 * Caps how many items may spawn in each distance band. Each key starts a band, and its value is
 * that band's cap or UN_LIMITED.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class SpawnedItem
{
	public const int UN_LIMITED = -1;

	public IntIntDictionary distanceAndMaxItem;

	public IntIntDictionary numberItemSpawned;

	public int[] distances;

	public int[] maxItems;

	public int[] itemSpawned;

	public SpawnedItem(IntIntDictionary distanceAndMaxItem)
	{
		int count = distanceAndMaxItem.Keys.Count;
		distances = new int[count + 1];
		maxItems = new int[count];
		itemSpawned = new int[count];
		distanceAndMaxItem.Keys.CopyTo(distances, 0);
		distanceAndMaxItem.Values.CopyTo(maxItems, 0);
		// A sentinel closes the last band, and keys must come out in ascending order: keys 0 and
		// 500 give the bands (0,500) and (500,100000).
		distances[distances.Length - 1] = 100000;
	}

	public bool CanSpawnItem(float dictance)
	{
		bool canSpawn = false;
		for (int i = 0; i < distances.Length - 1; i++)
		{
			// Both bounds are strict, so a distance exactly equal to a key matches no band and
			// cannot spawn.
			if (distances[i] < dictance && dictance < distances[i + 1])
			{
				if (maxItems[i] == UN_LIMITED)
				{
					canSpawn = true;
				}
				else if (itemSpawned[i] < maxItems[i])
				{
					canSpawn = true;
				}
				break;
			}
		}
		return canSpawn;
	}

	public void UpdateItemSpawned(float distance, int value = 1)
	{
		for (int i = 0; i < distances.Length - 1; i++)
		{
			if (distances[i] < distance && distance < distances[i + 1])
			{
				itemSpawned[i] += value;
				break;
			}
		}
	}
}
