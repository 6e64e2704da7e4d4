/*
 * Describes a state as an optional move block plus a list of skill slots.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

public class StateInfo
{
    public bool isHasMove;

    /// <summary>
    /// The Odin inspector shows this field only while isHasMove is ticked.
    /// </summary>
    [ShowIf("isHasMove", true)]
    public InfoMoveInState movesInState;

    public List<SlotSkill> listSkills;
}
