/*
 * Holds a fixed list of integer code pairs and converts a code by looking it up, returning the
 * input when no pair matches. One instance is created on the first read of ArabicMapper, and its
 * constructor fills the static list.
 */
using System;
using System.Collections.Generic;

class ArabicTable
{
    /// <summary>
    /// Static, but set only by the private constructor, so it stays null until ArabicMapper is
    /// first read.
    /// </summary>
    private static List<ArabicMapping> mapList;

    static ArabicTable arabicMapper;

    internal static ArabicTable ArabicMapper
    {
        // Creates the instance on the first read and returns the same one on every later read.
        get { return arabicMapper ?? (arabicMapper = new ArabicTable()); }
    }

    private ArabicTable()
    {
        mapList = new List<ArabicMapping>();

        // Convert returns the first pair whose from value matches, so order would matter only for
        // repeats, and no from value repeats in this list.
        mapList.Add(new ArabicMapping(1569, 65152));
        mapList.Add(new ArabicMapping(1575, 65165));
        mapList.Add(new ArabicMapping(1571, 65155));
        mapList.Add(new ArabicMapping(1572, 65157));
        mapList.Add(new ArabicMapping(1573, 65159));
        mapList.Add(new ArabicMapping(1609, 64508));
        mapList.Add(new ArabicMapping(1574, 65161));
        mapList.Add(new ArabicMapping(1576, 65167));
        mapList.Add(new ArabicMapping(1578, 65173));
        mapList.Add(new ArabicMapping(1579, 65177));
        mapList.Add(new ArabicMapping(1580, 65181));
        mapList.Add(new ArabicMapping(1581, 65185));
        mapList.Add(new ArabicMapping(1582, 65189));
        mapList.Add(new ArabicMapping(1583, 65193));
        mapList.Add(new ArabicMapping(1584, 65195));
        mapList.Add(new ArabicMapping(1585, 65197));
        mapList.Add(new ArabicMapping(1586, 65199));
        mapList.Add(new ArabicMapping(1587, 65201));
        mapList.Add(new ArabicMapping(1588, 65205));
        mapList.Add(new ArabicMapping(1589, 65209));
        mapList.Add(new ArabicMapping(1590, 65213));
        mapList.Add(new ArabicMapping(1591, 65217));
        mapList.Add(new ArabicMapping(1592, 65221));
        mapList.Add(new ArabicMapping(1593, 65225));
        mapList.Add(new ArabicMapping(1594, 65229));
        mapList.Add(new ArabicMapping(1601, 65233));
        mapList.Add(new ArabicMapping(1602, 65237));
        mapList.Add(new ArabicMapping(1603, 65241));
        mapList.Add(new ArabicMapping(1604, 65245));
        mapList.Add(new ArabicMapping(1605, 65249));
        mapList.Add(new ArabicMapping(1606, 65253));
        mapList.Add(new ArabicMapping(1607, 65257));
        mapList.Add(new ArabicMapping(1608, 65261));
        mapList.Add(new ArabicMapping(1610, 65265));
        mapList.Add(new ArabicMapping(1570, 65153));
        mapList.Add(new ArabicMapping(1577, 65171));
        mapList.Add(new ArabicMapping(1662, 64342));
        mapList.Add(new ArabicMapping(1670, 64378));
        mapList.Add(new ArabicMapping(1688, 64394));
        mapList.Add(new ArabicMapping(1711, 64402));
        mapList.Add(new ArabicMapping(1705, 64398));
    }

    /// <summary>
    /// Linear scan of the 41 pairs: Convert(1575) returns 65165, while Convert(65) matches no pair
    /// and returns 65 unchanged.
    /// </summary>
    internal int Convert(int toBeConverted)
    {
        foreach (ArabicMapping ap in mapList)
        {
            if (ap.from == toBeConverted)
            {
                return ap.to;
            }
        }
        return toBeConverted;
    }
}
