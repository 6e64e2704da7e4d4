// Stand-in for Uni Bullet Hell's plug-in parts that the game kept unchanged: UbhMonoBehaviour and UbhManager.
// (UbhBaseShot, UbhBullet and UbhBulletEnemy were changed by the game and reference its types: they live in src/.)
using UnityEngine;

public abstract class UbhMonoBehaviour : MonoBehaviour
{
    public new Renderer renderer => GetComponent<Renderer>();
}

public class UbhManager : UbhMonoBehaviour
{
    public bool m_scaleToFit;
}
