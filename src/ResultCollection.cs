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
    public bool isHasResult;
    public int numberClickContinues;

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
