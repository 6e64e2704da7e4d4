/*
 * Equality comparer for IndexGunSet. It compares values directly and hashes each value as its
 * underlying int, so the enum can key a Dictionary or HashSet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunSetEnumComparer : IEqualityComparer<IndexGunSet>
{
    public bool Equals(IndexGunSet x, IndexGunSet y)
    {
        return x == y;
    }

    public int GetHashCode(IndexGunSet x)
    {
        return (int)x;
    }
}
