/*
 * Launches one rocket through an event handshake. InitOverride broadcasts a request carrying this
 * gun's position index. The reply arrives through the listener that Init registers, which is why
 * Init must have run. The reply hands over a placeholder rocket, which is reskinned and fired at
 * once, so Shoot itself fires nothing.
 */
using System;
using UnityEngine;

public class DFAWaveRockets : UbhBaseShot
{
    private RocketDFAFake rocketFake;
    protected AbsBossHController boss;
    [SerializeField] protected InfoDFAWaveRocket infoUbh;

    private bool isCanShoot;
    private Action<object> onSetRocketFake;

    public override void Init(UnityEngine.Object character, int index)
    {
        base.Init(character, index);
        onSetRocketFake = (param) => {
            SetRocketFake((DataSendRocketFake)param);
        };
        this.RegisterListener(EventID.SET_ROCKET_DFA_FAKE, onSetRocketFake);
    }
    private void OnDestroy()
    {
        // The listener holds a reference to this instance, so it is removed here to stop replies
        // from reaching a destroyed object.
        if (onSetRocketFake != null)
            this.RemoveListener(EventID.SET_ROCKET_DFA_FAKE, onSetRocketFake);
    }
    void SetRocketFake(DataSendRocketFake fake)
    {
        // Every gun hears the same broadcast reply, so replies addressed to another sender are
        // ignored.
        if (fake.sender != this)
            return;
        rocketFake = fake.rocketFake;
        rocketFake.ChangeSkin(infoUbh.typeRocket);
        isCanShoot = true;
        ShotCoroutine();
    }

    public void InitOverride(InfoDFAWaveRocket info, int indexPosGun, AbsBossHController boss = null)
    {
        this.boss = boss;
        infoUbh = info;
        this.PostEvent(EventID.GET_ROCKET_DFA_FAKE, new DataSendRocketFake()
        {
            sender = this,
            indexPosGun = indexPosGun
        });
    }
    public override void Shoot()
    {
        if (!this.isInit) return;
    }
    void ShotCoroutine()
    {
        // The boss hears that the attack is done only through this callback, which is passed to
        // the spawn call.
        rocketFake.SpawnRockeReal(infoUbh, delegate
        {
            boss.OnSkillInStateAttackDone();
        });
        if (infoUbh.typeRocket == TypeRocketDFA.Yellow)
            AudioAssistant.Shot("Boss3_Launch_Yellow");
        else
            AudioAssistant.Shot("Boss3_Launch_Red_Blue");
        isCanShoot = false;
    }
}
