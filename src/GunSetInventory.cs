/*
 * Gun-set inventory item that takes all its behavior from AbsItemInventory unchanged.
 */
using UnityEngine;

public class GunSetInventory : AbsItemInventory {
}
