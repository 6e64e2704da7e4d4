using UnityEngine;

/// <summary>
/// Base of the enemies. Only what the player's car and the scene call is here so far; the enemies
/// themselves join with their issue.
/// </summary>
public class AbsEnemyController : MonoBehaviour, IHealth
{
    public InfoParameterEnemy infoParameter;
    [HideInInspector] public ScenePlayController sceneController;

    public virtual void HP(float damage, bool canSpawnItem = true)
    {
    }

    public virtual void UpdateFrame()
    {
    }
}
