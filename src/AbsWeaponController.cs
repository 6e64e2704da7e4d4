/*
 * Contract for car and enemy weapons: InitBullet is given the owner once, then Shoot fires. Object
 * here is UnityEngine.Object.
 */
using UnityEngine;

public abstract class AbsWeaponController : MonoBehaviour 
{
    public abstract void InitBullet(Object character);

    public abstract void Shoot(); 
}
