/// <summary>
/// One pig level: the gems a full pig pays, the cooldown after a claim (hours) and the player level
/// that unlocks the pig.
/// </summary>
[System.Serializable]
public class DataPiggy
{
    public int gemValue;
    public float cooldown;
    public int levelUnlock;
}
