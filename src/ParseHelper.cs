using System;

/// <summary>
/// Small parsing helpers.
/// </summary>
public static class ParseHelper
{
    /// <summary>
    /// The enum member named by value (case ignored); throws when no member has that name.
    /// </summary>
    public static T ParseEnum<T>(string value)
    {
        return (T)Enum.Parse(typeof(T), value, true);
    }
}
