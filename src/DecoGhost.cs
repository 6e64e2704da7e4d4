using UnityEngine;
using System;

public class DecoGhost : AbsDecorateController {

	[SerializeField]
	Animation animGhost;

	Vector3 tempPos;


	public override void Init (ScenePlayController scenePlayController,Vector3 v3PosSpawn)
	{
		// Schedules its own hiding, so callers need not deactivate it: it must be active to run the
		// timer, and know its scene to leave it when hidden.
		sceneController = scenePlayController;
		gameObject.SetActive(true);
		CoroutineUtil.After (this, 4, () => {
			gameObject.SetActive(false);
		});

		// The spawn position is ignored: x and z are zero, with a random height from 0 to 3.
		tempPos = Vector3.zero;
		tempPos.y = UnityEngine.Random.Range(0f,3f);
		InitPosition(tempPos);
        animGhost.Play();
	}

	public override void UpdateFrame ()
	{
		
	}
}
