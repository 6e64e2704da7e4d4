/*
 * Base main-gun shot on UbhBaseShot: Init binds the ship, fetches its muzzle transforms and loads
 * bullet stats, and Shoot fires a volley only after init and outside both fever states. A volley
 * reads the bullet count for this gun index, maps it to spawn slots in listPos, then spawns one
 * pooled bullet per slot, moves muzzle effects onto the used slots and fans bullets out when the
 * ship's advance gun is AOE. m_shooting stops a volley from starting while another runs;
 * subclasses override SetBullet, ShotCoroutine and SetUpBullet to change stats and firing.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainGunBulletWave : UbhBaseShot {
  // 1 vien dan
  public float m_damage;
  /// <summary>
  /// Set by Init; the cast throws if the character is not an AbsVehicleController.
  /// </summary>
  protected AbsVehicleController ship;

  /// <summary>
  /// Spawn slots for the current volley, filled by SetUpPositionBullet; seven is the largest volley
  /// it holds.
  /// </summary>
  protected Transform[] listPos = new Transform[7];
  /// <summary>
  /// Scratch position, adjusted per bullet before being written to its transform.
  /// </summary>
  protected Vector3 v3_Position = Vector3.zero;

  private readonly float DISTANCE_TWO_ANGLE = 12f;
  /// <summary>
  /// Replaced in Init with the ship's muzzle transforms for this gun index.
  /// </summary>
  public List<Transform> listPosShot;
  /// <summary>
  /// All are hidden at each volley, then the first ones are moved onto the used slots and shown.
  /// </summary>
  public GameObject[] effectGuns;

  /// <summary>
  /// Does nothing until initialised or while either fever flag is set.
  /// </summary>
  public override void Shoot()
  {
    if (!isInit) {
      return;
    }

    if (!IsAllowShot()) {
      return;
    }

    ShotCoroutine();
  }

  /// <summary>
  /// Virtual so subclasses can change when firing is allowed.
  /// </summary>
  protected virtual bool IsAllowShot() {
    return !ship.stateParameterShip.isFever1 
      && !ship.stateParameterShip.isFever2;
  }
    
  /// <summary>
  /// SetBullet runs last, so overrides read the ship assigned here.
  /// </summary>
  public override void Init(Object character, int index)
  {
    ship = (AbsVehicleController) character;
    
    listPosShot = ship.publicInfo.GetListPosBullet(index);

    base.Init(character, index);

    SetBullet();
  }

  /// <summary>
  /// Default main-gun stats, using bullet id slot 0.
  /// </summary>
  public virtual void SetBullet()
  {
    idWeapon = ship.infoParameterShip.GetBulletId(0);
    m_damage = ship.infoParameterShip.damageMainGun;
    m_bulletSpeed = ship.infoParameterShip.speedBullet;
  }

  /// <summary>
  /// Re-reads the count every volley, so a changed count applies on the next shot; a zero count or
  /// speed fires nothing.
  /// </summary>
  public virtual void ShotCoroutine()
  {
    if (ship != null) {
      m_bulletNum = ship.infoParameterShip.GetNumberBullet(index);
    }

    if ((m_bulletNum <= 0)
      || (m_bulletSpeed <= 0)) {
      return;
    }

    if (m_shooting) {
      return;
    }

    m_shooting = true;

    SetUpPositionBullet();

    SetUpBullet();
  }

  /// <summary>
  /// Odd counts use the centred slots 6 to 10 and even counts use slots 0 to 5; seven (a six-bullet
  /// gun with the power-up) use slots 0 to 6. Five bullets need at least 11 entries in listPosShot.
  /// </summary>
  public virtual void SetUpPositionBullet()
  {
    switch (m_bulletNum) {
      case 1: 
        listPos[0] = listPosShot[6];
        break;

      case 2: 
        listPos[0] = listPosShot[0];
        listPos[1] = listPosShot[1];
        break;

      case 3:
        listPos[0] = listPosShot[6];
        listPos[1] = listPosShot[7];
        listPos[2] = listPosShot[8];
        break;

      case 4:
        listPos[0] = listPosShot[0];
        listPos[1] = listPosShot[1];
        listPos[2] = listPosShot[2];
        listPos[3] = listPosShot[3];
        break;

      case 5:
        listPos[0] = listPosShot[6];
        listPos[1] = listPosShot[7];
        listPos[2] = listPosShot[8];
        listPos[3] = listPosShot[9];
        listPos[4] = listPosShot[10];
        break;

      case 6:
        listPos[0] = listPosShot[0];
        listPos[1] = listPosShot[1];
        listPos[2] = listPosShot[2];
        listPos[3] = listPosShot[3];
        listPos[4] = listPosShot[4];
        listPos[5] = listPosShot[5];
        break;

      // Counts of 7 and above land here; counts of 0 or less never arrive because ShotCoroutine
      // returns first.
      default:
        listPos[0] = listPosShot[0];
        listPos[1] = listPosShot[1];
        listPos[2] = listPosShot[2];
        listPos[3] = listPosShot[3];
        listPos[4] = listPosShot[4];
        listPos[5] = listPosShot[5];
        listPos[6] = listPosShot[6];
        break;
    }
  }

  /// <summary>
  /// Hiding every effect first keeps slots unused by this volley dark.
  /// </summary>
  public virtual void SetUpBullet()
  {
    for (int i = 0; i < effectGuns.Length; i++) {
      effectGuns[i].SetActive(false);
    }
    
    for (int i = 0; i < m_bulletNum; i++) {
      UbhBullet bullet = Singleton<ObjectPoolManager>.Instance
        .SpawnBullet((int)idWeapon);

      if (bullet == null) {
        FinishedShot();
        break;
      }

      bullet.gameObject.SetActive(true);

      bullet.transform.rotation = transform.rotation;

      v3_Position = listPos[i].position;
      bullet.transform.position = v3_Position;

      // Bullets beyond the effect count simply get no effect.
      if (i < effectGuns.Length) {
        if (!effectGuns[i].activeInHierarchy)
          effectGuns[i].SetActive(true);
        effectGuns[i].transform.position = listPos[i].position;
      }

      // Reset per bullet so a straight shot never inherits an earlier angle.
      m_angle = 0;

      // AOE bullets share slot 6's x and fan by angle: 3 bullets give -12, 0, 12 and 4 give -18,
      // -6, 6, 18.
      if (ship.infoParameterShip.idGunAdvance == IndexGunSet.AOE) {
        v3_Position.x = listPosShot[6].position.x;
        bullet.transform.position = v3_Position;

        m_angle = CalculateAngle(i, DISTANCE_TWO_ANGLE);
      }

      ShotBullet(bullet, m_bulletSpeed, m_angle);

      bullet.damage = m_damage;
      FinishedShot();
    }
  }

  /// <summary>
  /// Centres a fan on zero with distanceTwoAngle between neighbours; the integer divisions are
  /// exact because parity is checked first. For 5 bullets and 12: -24, -12, 0, 12, 24.
  /// </summary>
  protected float CalculateAngle(int indexBullet, float distanceTwoAngle)
  {
    float distanceBetweenBullet = 0f;
    if (m_bulletNum % 2 == 0) {
      distanceBetweenBullet -= (distanceTwoAngle / 2f) + (m_bulletNum - 2) / 2 * distanceTwoAngle;
    } else {
      distanceBetweenBullet -= (m_bulletNum - 1) / 2 * distanceTwoAngle;
    }
    return distanceBetweenBullet + (indexBullet) * distanceTwoAngle;
  }
}
