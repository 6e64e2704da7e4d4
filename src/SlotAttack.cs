/*
 * Serializable slot pairing a boss weapon with an inspector-hidden idUbh and isSlotDie flag.
 */
using System;
using UnityEngine;


[Serializable]
public class SlotAttack
{
	[HideInInspector]
	public int idUbh;
	[HideInInspector]
	public bool isSlotDie;
	public BossWeaponController weapon;
}
