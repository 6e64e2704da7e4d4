/*
 * Passes Init and each per-frame UpdateFrame on to every ScrollBackground in mainBgTop, in array
 * order.
 */
using UnityEngine;

public class ExtraBackgroundTopManager : MonoBehaviour 
{
	public ScrollBackground[] mainBgTop;

	public virtual void Init(ScenePlayController scenePlayController)
	{
		for(int i = 0; i < mainBgTop.Length; i++)
		{
			mainBgTop[i].Init(scenePlayController);
		}
	}

	public virtual void UpdateFrame()
	{
		for(int i = 0; i < mainBgTop.Length; i++)
		{
			mainBgTop[i].UpdateFrame();
		}
	}
}
