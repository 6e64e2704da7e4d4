using UnityEngine;

/// <summary>
/// The enemy's look: its body sprite, which can be swapped or hidden.
/// </summary>
public class PublicInfoEnemy : MonoBehaviour
{
    public SpriteRenderer srEnemy;

    public void SetSprite(Sprite sprite)
    {
        srEnemy.sprite = sprite;
    }

    public void ActiveEnemySprite(bool isActive)
    {
        srEnemy.enabled = isActive;
    }
}
