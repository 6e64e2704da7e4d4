/*
 * Gives each placed bridge one of three equally likely z rotations: none, a random angle from -10
 * to -5 degrees, or one from 5 to 10 degrees.
 */
using UnityEngine;

public class Bridge : AbsDecorateController 
{
    public override void InitPosition(Vector3 v3PosSpawn)
    {
      	base.InitPosition(v3PosSpawn);
        int option = Random.Range(0,3);
        Vector3 v3NewRot = Vector3.zero;
        switch (option)
        {
            case 0:
            v3NewRot.z = 0;
            break;
            case 1:
            v3NewRot.z = Random.Range(-10f,-5f);
            break;
            case 2:
            v3NewRot.z = Random.Range(5f,10f);
            break;
        }

        // The rotation is reset first, so the new tilt is not added to one left from an earlier
        // placement.
        transform.rotation = Quaternion.identity;
        mTrans.Rotate(v3NewRot);
    }
}
