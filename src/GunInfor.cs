/*
 * Serializable per-gun stats: damage per bullet, bullet count, bullet id, and a boost multiplier
 * that defaults to 1.
 */
using UnityEngine;

[System.Serializable]
public class GunInfor 
{
    public float DamagePerBullet;
    public int NumberBullet;
    public IdWeapon idBullet;
    public int x2Boost = 1;
}
