/*
 * Equality comparers for five enums, each testing members with == and hashing to the member's
 * integer value, for use by hashed collections keyed by these enums.
 */
using System.Collections;
using System.Collections.Generic;

public class TypeZoneEnumComparer : IEqualityComparer<TypeZone>
{
	public bool Equals(TypeZone x, TypeZone y)
	{
		return x == y;
	}

	public int GetHashCode(TypeZone obj)
	{
		// Distinct integer values give distinct hashes, e.g. a member with value 3 hashes to 3.
		return (int)obj;
	}
}

public class TypeNotifyEnumComparer : IEqualityComparer<TypeNotify>
{
	public bool Equals(TypeNotify x, TypeNotify y)
	{
		return x == y;
	}

	public int GetHashCode(TypeNotify obj)
	{
		return (int)obj;
	}
}

public class TypeGiftEnumComparer : IEqualityComparer<TypeGift>
{
	public bool Equals(TypeGift x, TypeGift y)
	{
		return x == y;
	}

	public int GetHashCode(TypeGift obj)
	{
		return (int)obj;
	}
}

public class TypePatternEnumComparer : IEqualityComparer<TypePattern>
{
	public bool Equals(TypePattern x, TypePattern y)
	{
		return x == y;
	}

	public int GetHashCode(TypePattern obj)
	{
		return (int)obj;
	}
}

public class TypeBlockEnumComparer : IEqualityComparer<TypeBlock>
{
	public bool Equals(TypeBlock x, TypeBlock y)
	{
		return x == y;
	}

	public int GetHashCode(TypeBlock obj)
	{
		return (int)obj;
	}
}
