/*
 * Keeps the spawn point's y and z but places the decoration at a random x between -1.5 and 1.5.
 */
using UnityEngine;

public class DecorandomCenter : AbsDecorateController {

	public override void InitPosition (Vector3 v3PosSpawn)
	{
		tempVector3 = v3PosSpawn;
		tempVector3.x = UnityEngine.Random.Range (-1.5f, 1.5f); 
		mTrans.position = tempVector3;
	}

}
