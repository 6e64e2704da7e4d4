using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the second-generation bosses. Once the boss has entered (isCanRunAttack), a skill
/// scheduler plays the current pattern's states in turn: a state starts its move and all its
/// skills (each after its delay, through the wave of its gun slot), and ends when every skill has
/// reported OnSkillInStateAttackDone. A pattern change waits for the running state to end.
/// </summary>
public class AbsBossHController : AbsBossController
{
    [HideInInspector] public bool isCanRunAttack;
    public InfoAttackBossH infoAttack;
    [HideInInspector] public List<SlotAttack> lstSlotAttack;
    [HideInInspector] public int numPattern;
    [HideInInspector] public bool isCheckChangePattern;
    [HideInInspector] public bool isStateRunning;
    protected BossHMoveController moveController;
    private int countSkillRunning;

    /// <summary>
    /// Coroutines need the boss active, so the fight is set up when the spawned boss shows.
    /// </summary>
    protected virtual void OnEnable()
    {
        if (!isInit) return;
        ResetObject();
        InitBossH();
    }

    protected virtual void ResetObject()
    {
        isCanRunAttack = false;
        isStateRunning = false;
        effectLowHp.SetActive(false);
    }

    public virtual void InitBossH()
    {
        numPattern = infoAttack.DataBossAttack.Count;
        isCheckChangePattern = true;
        moveController = GetComponent<BossHMoveController>() ?? mGameObj.AddComponent<BossHMoveController>();
        moveController.Init(this);
        ActiveEffectPattern();
        StartCoroutine(RunStates());
    }

    protected virtual void ActiveEffectPattern()
    {
    }

    public override void UpdateState()
    {
        base.UpdateState();
        moveController.UpdateMove();
    }

    private IEnumerator RunStates()
    {
        yield return new WaitUntil(() => isCanRunAttack);
        while (true)
        {
            TypePattern pattern = typePattern;
            foreach (StateInfo state in infoAttack.DataBossAttack[pattern].listStates)
            {
                isStateRunning = true;
                if (state.isHasMove)
                {
                    moveController.ActiveMoveInState(state.movesInState);
                }
                countSkillRunning = state.listSkills.Count;
                for (int i = 0; i < state.listSkills.Count; i++)
                {
                    StartCoroutine(RunSkill(state.listSkills[i]));
                }
                yield return new WaitUntil(() => countSkillRunning <= 0);
                isStateRunning = false;
                // Two frames between states, so a pattern change waiting for the state to end runs.
                yield return null;
                yield return null;
                if (pattern != typePattern) break;
            }
        }
    }

    private IEnumerator RunSkill(SlotSkill skill)
    {
        yield return Yielders.Get(skill.timeDelay);
        BossWeaponController weapon = lstSlotAttack[skill.indexPosGun].weapon;
        switch (skill.typeSkill)
        {
            case TypeSkill.MachineGunDFA:
                DFAWaveMachineGun machineGun = weapon.GetComponentInChildren<DFAWaveMachineGun>();
                machineGun.InitOverride(skill.DFA_MachineGun_Info, skill.indexPosGun, this);
                machineGun.Shoot();
                break;
            case TypeSkill.RocketStraightDFA:
                weapon.GetComponentInChildren<DFAWaveRockets>().InitOverride(skill.DFA_Rocket_Info, skill.indexPosGun, this);
                break;
            case TypeSkill.HeliosRocket:
                HeliosRocketWave rocket = weapon.GetComponentInChildren<HeliosRocketWave>();
                rocket.InitOverride(skill.HeliosRocket, skill.indexPosGun, this);
                rocket.Shoot();
                break;
        }
    }

    public virtual void OnSkillInStateAttackDone()
    {
        countSkillRunning--;
    }

    public virtual void ChangePatternOverride()
    {
    }

    public virtual void MachineGunDFA_Animation(float rateShoot, int idPosShoot)
    {
    }

    public virtual void RocketHelios_Animation()
    {
    }

    public virtual void RocketHelios_Effect(int indexGun)
    {
    }
}
