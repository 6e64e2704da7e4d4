/// <summary>
/// Takes damage through HP; the health pickup passes a negative amount and false.
/// </summary>
public interface IHealth
{
    void HP(float damage, bool canSpawnItem = true);
}
