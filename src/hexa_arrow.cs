/*
 * Pins the object's x and z to 0 every frame, keeping only its y position.
 */
using UnityEngine;

public class hexa_arrow : MonoBehaviour
{
    private void Update()
    {
        transform.position = new Vector3(0f, transform.position.y, 0f);
    }

}
