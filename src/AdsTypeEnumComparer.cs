/*
 * Compares AdsType values directly and hashes each one as its numeric value, for use as a
 * collection key.
 */
using System.Collections.Generic;

public class AdsTypeEnumComparer : IEqualityComparer<AdsType>
{
    public bool Equals(AdsType x, AdsType y)
    {
        return x == y;
    }

    public int GetHashCode(AdsType x)
    {
        return (int)x;
    }
}
