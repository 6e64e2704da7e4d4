/*
 * Holds the shoot animation indices that BossHeliosH passes to the animation controller, and
 * overrides Shoot with no action.
 */
using UnityEngine;

public class BossHeliosAniController : AniController 
{
	public const int INDEX_SHOOT_START = 0;
	public const int INDEX_SHOOT = 1;
	public const int INDEX_SHOOT_END = 2;

	public override void Shoot(bool loop = false)
	{
		
	}
}
