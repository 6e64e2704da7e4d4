using UnityEngine;

/// <summary>
/// The look of a boxed pickup (drone, bonus): shown whole when the item is launched, hidden when it
/// leaves play.
/// </summary>
public class ItemView : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer spriteView;

    public void Init()
    {
        transform.localScale = Vector3.one;
        spriteView.enabled = true;
    }

    public void Die()
    {
        spriteView.enabled = false;
    }
}
