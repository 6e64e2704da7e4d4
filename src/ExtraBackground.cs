/*
 * Scrolling background whose init caches its material and resets both the texture offset and the
 * cached y distance to zero.
 */
using UnityEngine;

public class ExtraBackground : ScrollBackground
{
    public override void InitBackground()
    {
        mainMaterial = renderBg.material;
        mainMaterial.mainTextureOffset = Vector2.zero;
        cacheDistance.y = 0;
    }
}
