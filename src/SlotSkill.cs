/*
 * Describes one skill slot, giving the gun position, skill type and delay; the inspector shows
 * only the info block that matches typeSkill.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;


public class SlotSkill
{
	public int indexPosGun;

	public TypeSkill typeSkill;

	public float timeDelay;

	[ShowIf("typeSkill", TypeSkill.MachineGunDFA, true)]
	public InfoDFAWaveMachineGun DFA_MachineGun_Info;

	[ShowIf("typeSkill", TypeSkill.RocketStraightDFA, true)]
	public InfoDFAWaveRocket DFA_Rocket_Info;

	[ShowIf("typeSkill", TypeSkill.HeliosRocket, true)]
	public InfoHeliosRocketWave HeliosRocket;
}
