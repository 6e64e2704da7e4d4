using UnityEngine;

/// <summary>
/// The rival's face shown on an enemy.
/// </summary>
public class AvatarEnemy : MonoBehaviour
{
    public SpriteRenderer srAvatar;

    public void SetupAvatar(Sprite sprite)
    {
        srAvatar.sprite = sprite;
    }
}
