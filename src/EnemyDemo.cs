/*
 * Moves the object back and forth along x at 1 unit per second between v2_Range.x and v2_Range.y,
 * starting in a random direction.
 */
using UnityEngine;

public class EnemyDemo : MonoBehaviour
{
	private float speed;
    public Vector2 v2_Range;
    Vector2 pos = Vector2.zero;
    int direction = 1;

	// Use this for initialization
	void Start ()
	{
        pos.y = this.transform.position.y;
        pos.x = this.transform.position.x;
        direction =Random.Range(0, 2)==0?1:-1;
        speed = 1;
        
	}
    	
    // Update is called once per frame
    void Update()
    {
        // The direction flips only after pos.x has passed a bound, so the object can overshoot by
        // one frame's step.
        if(pos.x > v2_Range.y || pos.x< v2_Range.x)
        {
            direction *= -1;
        }
        pos.x += speed * Time.deltaTime * direction;
        // Assigning a Vector2 to position sets z to 0.
        this.transform.position = pos;
    }
}
