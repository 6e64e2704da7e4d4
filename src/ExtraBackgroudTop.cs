/*
 * Scrolling background drawn on the Top sorting layer that sits at z -0.5 in normal play and moves
 * to z 0 while a bonus level runs, driven by the gameplay event manager's bonus start and end
 * events.
 */
using UnityEngine;

public class ExtraBackgroudTop : ScrollBackground
{
	private const float POSITION_FORWARD_EXTRA_Z = -0.5f;
	private const float POSITION_BACKWARD_EXTRA_Z = 0f;
	private Vector3 tempPosExtraBg;

    public override void Init(ScenePlayController scenePlayController)
    {
        base.Init(scenePlayController);

        scenePlayController.evenGamePlayManager.OnStartBonusLevel += StartBonusLevel;
        scenePlayController.evenGamePlayManager.OnEndBonusLevel += EndBonusLevel;

    }

    public override void InitLayerBackground()
    {
        renderBg.sortingLayerName = "Top";
        renderBg.sortingOrder = 300;
		tempPosExtraBg = this.transform.position;
		tempPosExtraBg.z = POSITION_FORWARD_EXTRA_Z;
		this.transform.position = tempPosExtraBg;
    }

    /// <summary>
    /// Only caches the material, leaving its texture offset as it is, unlike ExtraBackground.
    /// </summary>
    public override void InitBackground()
    {
        mainMaterial = renderBg.material;
    }

	public virtual void StartBonusLevel(IdBonusLevel idBonusLevel)
	{
		// Only z changes; x and y are read back so the current position is kept.
		tempPosExtraBg = this.transform.position;
		tempPosExtraBg.z = POSITION_BACKWARD_EXTRA_Z;
		this.transform.position = tempPosExtraBg;
	}

	public virtual void EndBonusLevel(IdBonusLevel idBonusLevel)
	{
		tempPosExtraBg = this.transform.position;
		tempPosExtraBg.z = POSITION_FORWARD_EXTRA_Z;
		this.transform.position = tempPosExtraBg;
	}
}
