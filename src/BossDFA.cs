/*
 * Boss behavior on top of the base boss controller. On enable it plays its entry sound once the
 * boss has come down below a point just above the screen. ActiveEffectPattern starts waiters that
 * switch skins, raise timed shields and turn on damage effects as health crosses each pattern's
 * percentHP. HPHandle moves to the next pattern once health falls below that pattern's threshold
 * and the current state has stopped running. Fake rockets are handed out by gun position through
 * the event dispatcher.
 */
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;

public class BossDFA : AbsBossHController
{
    private Vector3 PosScreen_Y;


    [SerializeField]
    private List<RocketDFAFake> rocketsFake;
    [Header("EFFECT")]
    public GameObject smokeFX;
    public GameObject smokeFireFX;
    public GameObject weaknessFX;

    [Header("Shield")]
    [SerializeField]
    protected float durationShield_Pattern_3 = 4;
    [SerializeField]
    protected float durationShield_Pattern_5 = 4;
    [SerializeField]
    protected float durationShield_Pattern_7 = 4;
    protected override void OnEnable()
    {
        base.OnEnable();

        PosScreen_Y = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));
        // Three units above the top edge, so the sound plays shortly before a descending boss
        // reaches the view.
        PosScreen_Y.y += 3;

        StartCoroutine(Helper.StartAction
        (
            () =>
            {
                AudioAssistant.Shot("Boss3_Appear");
            },
            () =>
            {
                return transform.position.y <= PosScreen_Y.y;
            }
        ));
    }

    protected override void ResetObject()
    {
        base.ResetObject();

        smokeFX.SetActive(false);
        smokeFireFX.SetActive(false);
        weaknessFX.SetActive(false);
    }

    protected virtual void ActiveShield(bool isActive, float duration)
    {
        // Unity's overloaded equality is true for a destroyed object, so a delayed call after
        // destruction returns here.
        if (this == null)
            return;

        // isStartPlay is off while the shield is up and back on when it drops.
        isStartPlay = !isActive;

        if (fxShield != null)
        {
            fxShield.SetActive(isActive);
        }

        if (mColliderShield != null)
        {
            mColliderShield.enabled = isActive;
        }

        if (isActive)
        {
            // Schedules the matching call with false after duration seconds; that call schedules
            // nothing more, because isActive is false.
            Helper.StartActionNotUseCorutines(() =>
            {
                ActiveShield(false, duration);
            }, duration);
        }
    }

    protected override void ActiveEffectPattern()
    {
        base.ActiveEffectPattern();

        // Thresholds are read once here, so later changes to DataBossAttack do not move them.
        float percentP3 = infoAttack.DataBossAttack[TypePattern.Pattern3].percentHP;
        float percentP4 = infoAttack.DataBossAttack[TypePattern.Pattern4].percentHP;
        float percentP5 = infoAttack.DataBossAttack[TypePattern.Pattern5].percentHP;
        float percentP6 = infoAttack.DataBossAttack[TypePattern.Pattern6].percentHP;
        float percentP7 = infoAttack.DataBossAttack[TypePattern.Pattern7].percentHP;

        // Each waiter runs when the ratio hp / hpMax is at or below its threshold. Pattern3 and
        // Pattern5 swap the skin and raise a shield, Pattern7 only raises one, and Pattern4 and
        // Pattern6 turn on smoke effects.
        StartCoroutine(Helper.StartAction
        (
            () =>
            {
                BossDFAAniController aniController = (BossDFAAniController)this.aniController;
                aniController.ChangeSkinAnim(TypePattern.Pattern3);
                ActiveShield(true, durationShield_Pattern_3);
            },
            () =>
            {
                return infoParameter.hp / infoParameter.hpMax <= percentP3;
            }
        ));

        // smoke FX
        StartCoroutine(Helper.StartAction
        (
            () =>
            {
                smokeFX.SetActive(true);
            },
            () =>
            {
                return infoParameter.hp / infoParameter.hpMax <= percentP4;
            }
        ));
        StartCoroutine(Helper.StartAction
        (
            () =>
            {
                BossDFAAniController aniController = (BossDFAAniController)this.aniController;
                aniController.ChangeSkinAnim(TypePattern.Pattern5);
                ActiveShield(true, durationShield_Pattern_5);
            },
            () =>
            {
                return infoParameter.hp / infoParameter.hpMax <= percentP5;
            }
        ));
        StartCoroutine(Helper.StartAction
        (
            () =>
            {
                smokeFireFX.SetActive(true);
                effectLowHp.SetActive(true);
                AudioAssistant.Shot("explode");
            },
            () =>
            {
                return infoParameter.hp / infoParameter.hpMax <= percentP6;
            }
        ));

        StartCoroutine(Helper.StartAction
        (
            () =>
            {
                ActiveShield(true, durationShield_Pattern_7);
            },
            () =>
            {
                return infoParameter.hp / infoParameter.hpMax <= percentP7;
            }
        ));

    }

    public override void StartPlay()
    {
        base.StartPlay();
        weaknessFX.SetActive(true);
    }

    protected override void HPHandle()
    {
        // At the last pattern there is no next threshold; with numPattern 7 this returns once
        // typePattern reaches index 6.
        if ((int)typePattern >= numPattern - 1)
        {
            return;
        }

        TypePattern nextPattern = typePattern + 1;

        if (isCheckChangePattern &&
            infoParameter.hp / infoParameter.hpMax <= infoAttack.DataBossAttack[nextPattern].percentHP)
        {
            StartCoroutine(Helper.StartAction
                (
                    () =>
                    {
                        ChangePatternOverride();
                        ChangePattern();
                        isCheckChangePattern = true;
                    },
                  () =>
                  {
                      return !isStateRunning;
                  }));

            // Cleared right after scheduling, so no further waiters start while one is pending;
            // the waiter sets it back after changing pattern.
            isCheckChangePattern = false;
        }
    }

    public override void InitBossH()
    {
        EventDispatcherExtension.RegisterListener(this, EventID.GET_ROCKET_DFA_FAKE, (param) =>
        {
            PostEventSetRocketFake((DataSendRocketFake)param);
        });
        base.InitBossH();
    }

    private void PostEventSetRocketFake(DataSendRocketFake data)
    {
        // indexPosGun 5 maps to the first fake rocket and 6 to the second; values below 5, or at
        // or past 5 plus the list count, throw.
        data.rocketFake = rocketsFake[data.indexPosGun - 5];
        EventDispatcherExtension.PostEvent(this, EventID.SET_ROCKET_DFA_FAKE, data);
    }

    public override void MachineGunDFA_Animation(float rateShoot, int idPosShoot)
    {
        base.MachineGunDFA_Animation(rateShoot, idPosShoot);

        BossDFAAniController controller = (BossDFAAniController)aniController;
        // The cast throws if aniController is not a BossDFAAniController.
        controller.ShootMachineAnim(rateShoot, idPosShoot);
    }
}
