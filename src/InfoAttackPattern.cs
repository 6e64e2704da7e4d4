using System.Collections.Generic;

/// <summary>
/// One pattern of a second-generation boss: the HP share at which it starts, and its states,
/// played in turn, each with its move and its skills.
/// </summary>
[System.Serializable]
public class InfoAttackPattern
{
    public float percentHP;
    public List<StateInfo> listStates;
}
