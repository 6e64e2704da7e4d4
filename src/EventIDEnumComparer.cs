/*
 * Compares EventID values directly and uses the enum's underlying integer as the hash.
 */
using System.Collections.Generic;

public class EventIDEnumComparer : IEqualityComparer<EventID>
{
    public bool Equals(EventID x, EventID y)
    {
        return x == y;
    }

    public int GetHashCode(EventID x)
    {
        return (int)x;
    }
}
