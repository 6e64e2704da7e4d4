/*
 * ILoadBackground proxy that stores a start position on Init and passes SpawnBackground on to
 * backgroundReal.
 */
using UnityEngine;


public class SpawnBackgroundProxy : ILoadBackground
{
	private ILoadBackground backgroundReal;

	private Vector3 v3_PosStart;

	public override void Init(Vector3 v3_PosStart)
	{
		this.v3_PosStart = v3_PosStart;
	}

	public override void SpawnBackground()
	{
		backgroundReal.SpawnBackground();
	}
}
