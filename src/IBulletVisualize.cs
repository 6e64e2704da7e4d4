using UnityEngine;

/// <summary>
/// A bullet whose look is chosen at launch.
/// </summary>
public interface IBulletVisualize
{
    void SetSprite(Sprite mSprite);
}
