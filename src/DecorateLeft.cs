/*
 * Moves the decoration further from the centre by offsizeX. Spawn x -2 with offset 1 gives -3, and
 * x 2 gives 3. An x of 0 moves right.
 */
using UnityEngine;

public class DecorateLeft : AbsDecorateController {

	public override void InitPosition (Vector3 v3PosSpawn)
	{
		tempVector3 = v3PosSpawn;
		if (v3PosSpawn.x < 0) {
			tempVector3.x = tempVector3.x - offsizeX;
		} 
		else {
			tempVector3.x = tempVector3.x + offsizeX;
		}
		mTrans.position = tempVector3;
	}

}
