/*
 * Chases a target once Init runs: each frame it moves toward the target at moveSpeed units per
 * second and turns about Z toward it by at most rotationSpeed degrees per second.
 */
using UnityEngine;

public class FolowObject : MonoBehaviour
{
    public Transform target;

    private bool isInited;

    public float moveSpeed = 500;
    public float rotationSpeed = 500;

    public void Init(Transform target, float moveSpeed = 500, float rotationSpeed = 500)
    {
        this.target = target;
        this.moveSpeed = moveSpeed;
        this.rotationSpeed = rotationSpeed;

        isInited = true;
    }

    private void Update()
    {
        if (!isInited)
        {
            return;
        }

        transform.position = Vector3.MoveTowards
           (transform.position, target.transform.position, moveSpeed * Time.deltaTime);

        Vector3 direction = target.transform.position - transform.position;

        // Angle of the direction in the XY plane, so local +X ends up pointing at the target; a
        // target straight above gives 90, and a zero direction after arrival gives 0.
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        Quaternion newRotation = Quaternion.AngleAxis(angle, Vector3.forward);

        transform.rotation = Quaternion.RotateTowards(transform.rotation, newRotation, Time.deltaTime * rotationSpeed);
    }
}
