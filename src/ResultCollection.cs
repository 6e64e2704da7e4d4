/// <summary>
/// What the current run has collected (gems, experience, mission items) and what happened in it,
/// kept across scenes so the menu can read it after the run.
/// </summary>
public class ResultCollection
{
    private static ResultCollection instance;

    public static ResultCollection Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ResultCollection();
            }
            return instance;
        }
    }

    public bool meetBoss;
    public int gem;
    public int coin;
    public int xp;
    public int itemCollect;
    public int distance;
    public int damage;
    public int bonus;
    public int rep;
    public int timePlayGame;
    public string currentScene;
    public int idDroneOpenned;
    public bool isHasResult;
    public int numberClickContinues;
    public bool hasDefeatedBoss;

    /// <summary>
    /// What of gem, coin, xp and rep the profile already holds, so each reaches it once.
    /// </summary>
    private int gemSaved, coinSaved, xpSaved, repSaved;

    /// <summary>
    /// A new run starts with nothing collected; timePlayGame counts the runs of the session.
    /// </summary>
    public void ResetData()
    {
        meetBoss = hasDefeatedBoss = isHasResult = false;
        gem = coin = xp = itemCollect = distance = damage = bonus = rep = numberClickContinues = 0;
        gemSaved = coinSaved = xpSaved = repSaved = 0;
    }

    /// <summary>
    /// The gems a revive costs now: one price per revive already bought, the last one repeating.
    /// </summary>
    public int GetDiamondNeed()
    {
        return DataController.instance.dataInput.listGemBuyToPlayContinues[numberClickContinues];
    }

    /// <summary>
    /// Writes what the run has collected since the last call (gems, coins, experience, rep) to the
    /// profile, so collected gems can pay a revive and the menu shows them after the run.
    /// </summary>
    public void UpdateData()
    {
        UserProfileController userProfile = DataController.instance.UserProfile;
        userProfile.UpdateDiamond(gem - gemSaved);
        userProfile.UpdateReward(TypeGift.COIN, coin - coinSaved);
        userProfile.UpdateExp(xp - xpSaved);
        if (rep != repSaved)
        {
            userProfile.UpdateRep(rep);
        }
        gemSaved = gem;
        coinSaved = coin;
        xpSaved = xp;
        repSaved = rep;
        isHasResult = true;
    }

    public void AddGem(int amount)
    {
        gem += amount;
    }

    public void AddMoney(int amount)
    {
        coin += amount;
    }

    public void AddXp(int amount)
    {
        xp += amount;
    }

    public void AddItemCollect(int amount)
    {
        itemCollect += amount;
    }

    public void AddDistance(int amount)
    {
        distance += amount;
    }

    public void AddDamage(int amount)
    {
        damage += amount;
    }

    public void AddBonus(int amount)
    {
        bonus += amount;
    }

    public void AddRep(int amount)
    {
        rep += amount;
    }
}
