/*
 * Advance main gun that replaces the base stats with the ship's advance-gun damage, bullet id,
 * count and speed, and keeps that count instead of re-reading it each shot. Each allowed volley
 * picks spawn slots, plays the sound for the gun type and spawns one pooled bullet per slot.
 * idGunAdvance decides each bullet's path: homing rockets get a random steering angle and target,
 * rapid shots a random spread, AOE a fixed fan and piercing a raised horizontal line.
 */
using UnityEngine;

public class MainGunAdvanceWave : MainGunBulletWave {
  /// <summary>
  /// Spacing between neighbouring AOE bullet angles; it has the same value as the private base
  /// constant of the same name.
  /// </summary>
  private readonly float DISTANCE_TWO_ANGLE = 12f;
  /// <summary>
  /// Horizontal gap between neighbouring piercing bullets.
  /// </summary>
  private readonly float DISTANCE_TWO_DISTANCE_X = 0.3f;
  /// <summary>
  /// Height step per bullet that raises the piercing line toward its middle.
  /// </summary>
  private readonly float DISTANCE_TWO_DISTANCE_Y = 0.1f;

  /// <summary>
  /// Init calls this after base.Init, so idGunAdvance must already index a valid entry of
  /// CONVERT_GUN_ADVANCE_TO_BULLET.
  /// </summary>
  public override void SetBullet()
  {
    m_damage = ship.infoParameterShip.advanceMainGunDamage;
    idWeapon = DataConfig.CONVERT_GUN_ADVANCE_TO_BULLET[ship.infoParameterShip.idGunAdvance];
    m_bulletNum = ship.infoParameterShip.advanceMainGunCount;
    m_bulletSpeed = ship.infoParameterShip.speedAdvanceBullet;
  }

  public override void ShotCoroutine()
  {
    if ((m_bulletNum <= 0) || (m_bulletSpeed <= 0)) {
      return;
    }

    // A volley already in progress is not restarted.
    if (m_shooting) {
      return;
    }

    m_shooting = true;

    SetUpPositionBullet();
    SetUpSound();
    SetUpBullet();
  }

  /// <summary>
  /// m_bulletNum must be at most 7, since i indexes listPos, which holds seven slots.
  /// </summary>
  public override void SetUpBullet()
  {
    for (int i = 0; i < m_bulletNum; i++) {
      UbhBullet bullet = Singleton<ObjectPoolManager>.Instance
        .SpawnBullet((int)idWeapon);

      // An empty pool ends the volley early; bullets already spawned keep going.
      if (bullet == null) {
        FinishedShot();
        break;
      }

      bullet.gameObject.SetActive(true);

      bullet.transform.rotation = transform.rotation;

      v3_Position = listPos[i].position;
      bullet.transform.position = v3_Position;

      if (ship.infoParameterShip.idGunAdvance == IndexGunSet.HOMING) {
        Transform targetEnemy = GetTargetHomingRocket();
        // A rocket with no target is hidden and skipped without getting damage, while the loop
        // goes on for the remaining bullets.
        if (targetEnemy == null) {
          bullet.gameObject.SetActive(false);
          FinishedShot();
          continue;
        }

        // The int overloads exclude their maximum, so 0 to 4 gives two chances in five of -80 to
        // -41, two of 40 to 79 and one of -40 to 39.
        switch (Random.Range(0, 5)) {
          case 0:
          case 1:
            m_angle = Random.Range(-80, -40);
            break;

          case 2:
          case 3:
            m_angle = Random.Range(40, 80);
            break;

          case 4:
            m_angle = Random.Range(-40, 40);
            break;
        }
        ShotBullet(bullet, m_bulletSpeed, m_angle,
          true, targetEnemy, 240);
      } else if (ship.infoParameterShip.idGunAdvance == IndexGunSet.RAPID) { 
        m_angle = Random.Range(15f, -15f);
        ShotBullet(bullet, m_bulletSpeed, m_angle);
      } else if (ship.infoParameterShip.idGunAdvance == IndexGunSet.AOE) { 
        // Same fan as the base AOE, but each bullet keeps its own slot position instead of moving
        // to slot 6's x.
        m_angle = CalculateAngle(i, DISTANCE_TWO_ANGLE);
        ShotBullet(bullet, m_bulletSpeed, m_angle);
      } else if (ship.infoParameterShip.idGunAdvance == IndexGunSet.PIERCING) { 
        m_angle = 0;
        // Bullets line up on slot 6's x; for 3 bullets the x offsets are -0.3, 0, 0.3 and the y
        // offsets 0, 0.1, 0.
        v3_Position.x = listPosShot[6].position.x + CalculatePositionPiercingX(i);
        v3_Position.y = v3_Position.y + CalculatePositionPiercingY(i);

        bullet.transform.position = v3_Position;

        ShotBullet(bullet, m_bulletSpeed, m_angle);
      } else {
        ShotBullet(bullet, m_bulletSpeed, m_angle);
      }

      bullet.damage = m_damage;
      FinishedShot();
    }
  }

  /// <summary>
  /// Only the four listed gun types play a sound; any other idGunAdvance stays silent.
  /// </summary>
  private void SetUpSound() 
  {
    if (m_bulletNum == 0) {
      return;
    }
    if (ship.infoParameterShip.idGunAdvance == IndexGunSet.RAPID) {
      AudioAssistant.Shot("advance_gun_01");
    } else if (ship.infoParameterShip.idGunAdvance == IndexGunSet.PIERCING) {
      AudioAssistant.Shot("advance_gun_02");
    } else if (ship.infoParameterShip.idGunAdvance == IndexGunSet.AOE) {
      AudioAssistant.Shot("advance_gun_03");
    } else if (ship.infoParameterShip.idGunAdvance == IndexGunSet.HOMING) {
      AudioAssistant.Shot("advance_gun_04");
    }
  }

  /// <summary>
  /// Centres the line on zero; (m_bulletNum - 2) / 2 is integer division. For 4 bullets the start
  /// is -(0.15 + 1 * 0.3) = -0.45, giving -0.45, -0.15, 0.15, 0.45.
  /// </summary>
  private float CalculatePositionPiercingX(int indexBullet)
  {
    float distanceBetweenBullet = 0f;
    if (m_bulletNum % 2 == 0) {
      distanceBetweenBullet -= DISTANCE_TWO_DISTANCE_X / 2f + (m_bulletNum - 2) / 2 * DISTANCE_TWO_DISTANCE_X;
    } else {
      distanceBetweenBullet -= (m_bulletNum - 1) / 2 * DISTANCE_TWO_DISTANCE_X;
    }
    return distanceBetweenBullet + (indexBullet) * DISTANCE_TWO_DISTANCE_X;
  }

  /// <summary>
  /// Rises by 0.1 per bullet toward the middle, then falls, so both ends sit lowest; for 4 bullets
  /// m_bulletNum / 2 is 2, giving 0, 0.1, 0.1, 0.
  /// </summary>
  private float CalculatePositionPiercingY(int indexBullet)
  {
    float distanceBetweenBullet = 0f;
    if (indexBullet < m_bulletNum / 2) {
      distanceBetweenBullet += indexBullet * DISTANCE_TWO_DISTANCE_Y;
    } else {
      distanceBetweenBullet += (m_bulletNum - indexBullet - 1) * DISTANCE_TWO_DISTANCE_Y;
    }
    return distanceBetweenBullet;
  }

  /// <summary>
  /// Virtual so subclasses can supply targets; the homing branch treats a null result as no target.
  /// </summary>
  public virtual Transform GetTargetHomingRocket()
  {
    return ScenePlayController.instance.GetRandomEnemyWithBoss();
  }
}
