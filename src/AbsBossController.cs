/*
 * Controls a boss enemy on top of AbsEnemyController. It finds the boss state controller and looks
 * up boss and movement data through the boss id. Damage is ignored until StartPlay turns off the
 * shield. Once enough HP is lost, the boss switches once to the next attack pattern and break
 * skin. Each update turns the gun toward the ship by at most one degree. On death it marks the
 * boss defeated and triggers the ship's win, slow motion and victory audio.
 */
using Sirenix.Utilities;
using Spine.Unity;
using UnityEngine;

public class AbsBossController : AbsEnemyController
    {
        public AniController aniController;
        [SpineSkin("", "skeletonAnimation", true)]
        public string skinBreak;
        [HideInInspector]
        public DataBossState dataBossMove;
        [HideInInspector]
        public TypePattern typePattern;


        public GameObject effectLowHp;
        public GameObject fxShield;
        public Collider mColliderShield;
        public bool isStartPlay = false;
        protected bool isChangePattern = false;


        /// <summary>
        /// Gun angle last sent to the animator; it trails the target angle m_AngleGun by one degree
        /// per update.
        /// </summary>
        protected float m_AngleOld = 180;
        
        protected override void OnDisable()
        {
            // An instance that never finished initialisation is not stored back into its boss
            // pool.
            if (!isInit) return;
            sceneController.poolManager.dicPoolBoss[id].Store(this);
        }

        public override void InitConstant()
        {
            stateController = mGameObj.GetComponent<StateBossController>();
            stateController.enemyController = this;
            stateController.InitFisrt();
            ((StateBossController) stateController).bossMoveState.SetIndexPattern(typePattern);
            aniController.Init();
        }

        public override void Init(ScenePlayController sceneController, Vector3 posStart)
        {
            base.Init(sceneController, posStart);
            weaponController.InitBullet(this);
            // Resetting here lets a pooled boss begin again at the first pattern with its one-time
            // pattern change re-armed.
            typePattern = TypePattern.Pattern1;
            isChangePattern = false;
            aniController.RotateGun(0);
            ResultCollection.Instance.meetBoss = true;
        }

        public override void InitData()
        {
            int idConfigBoss = DataConfigInGame.HASH_ID_BOSS_TO_FILE_CONFIG[id];
            dataEnemy = sceneController.dataResource.listDataBoss[idConfigBoss];
            dataBossMove = sceneController.dataResource.listDataBossMove[idConfigBoss];
            infoParameter.Init(this, dataEnemy);
        }

        public virtual void StartPlay()
        {
            fxShield.SetActive(false);
            mColliderShield.enabled = false;
            isStartPlay = true;
        }

        public override void UpdateState()
        {
            base.UpdateState();
            HanderGunDirection();
        }

        public override void Shoot()
        {
            base.Shoot();
            weaponController.Shoot();
        }

        public override void HP(float damage, bool canSpawnItem = true)
        {
            // While the shield phase lasts (before StartPlay), hits do nothing and fire no HP
            // event.
            if (!isStartPlay) return;
            base.HP(damage, canSpawnItem);
            HPHandle();
            if(sceneController.evenGamePlayManager.OnBossHPChange != null)
                sceneController.evenGamePlayManager.OnBossHPChange(infoParameter.hpMax, infoParameter.hp);
        }

        protected virtual void HPHandle()
        {
            if (!isChangePattern)
            {
                // The lost-HP fraction is compared with the threshold for the current pattern. For
                // example, with hpMax 1000 and hp 400 the fraction is 0.6, which exceeds a 0.5
                // threshold, so the switch fires. isChangePattern keeps it to once per Init.
                if (1f - infoParameter.hp / infoParameter.hpMax > dataBossMove.percentHpChangePattern[typePattern])
                {
                    isChangePattern = true;
                    ChangePattern();
                    aniController.ChangeSkin(skinBreak);
                    effectLowHp.SetActive(true);
                    AudioAssistant.Shot("explode");
                }
            }
        }

        public virtual void ChangePattern()
        {
            // Steps the enum to its next declared value, so the patterns must be declared in play
            // order.
            typePattern++;
            ((StateBossController) stateController).SetIndexPattern(typePattern);
        }

        public override void HanderGunDirection()
        {
            if (!canUpdateAngleGun) return;
            Vector3 direction = mTransGun.transform.position - sceneController.shipController.transform.position;
            // Angle of the vector from the ship to the gun, in degrees, shifted by 90.
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg + 90f;
            m_AngleGun = angle;
            // Within 2 degrees of the target, the gun snaps to it and records the new angle.
            if (Mathf.Abs(m_AngleGun - m_AngleOld) < 2f)
            {
                aniController.RotateGun(m_AngleGun + 180);
                m_AngleOld = m_AngleGun;
                return;
            }
            // Otherwise it moves one degree per call. For example, old 180 and target 200 gives
            // 181, sent as 361.
            if (m_AngleGun > m_AngleOld)
            {
                m_AngleOld++;
            }
            else
            {
                m_AngleOld--;
            }

            aniController.RotateGun(m_AngleOld + 180f);
        }

        public override void Die(bool canSpawnItem)
        {
            stateParameter.isDie = true;
            ResultCollection.Instance.hasDefeatedBoss = true;
            stateController.currentState.EndState();
            sceneController.shipController.Win();
            sceneController.evenGamePlayManager.OnWin();
            SlowMotionController.AddSlowMotion(1.5f, .5f, 0);
            CoroutineUtil.After(this, .7f, () =>
            {
            });
            AudioAssistant.Shot("victory");
            AudioAssistant.instance.ChangeMusicVolume(0.3f);
        }

        public override void ExplodeEnemy(Vector3 v3Position)
        {
            // Takes pooled object 9, registers it in the scene's object list, and then initializes
            // its PS_Enemy at the explosion point before activating it.
            var go = sceneController.poolManager.SpawnGameObj(9);
            sceneController.listObjectController.Add(go.GetComponent<AbsObjectController>());
            go.GetComponent<PS_Enemy>().Init(v3Position, dataEnemy);
            go.SetActive(true);
            AudioAssistant.Shot("explode");
        }

        public override void UpdateJob()
        {
            base.UpdateJob();
            sceneController.evenGamePlayManager.UpdateJobData(218);
        }
    }
