/*
 * Scrolls a background quad's texture vertically in step with the road speed. Init must run first:
 * it builds an unlit material holding the current zone's texture, puts the renderer on the
 * Background layer, and sets the divisor that UpdateFrame uses. An optional effect material
 * receives the same offset, so both layers move together.
 */
using UnityEngine;

public class ScrollBackground : MonoBehaviour
{
    private float deltaDistance;

	protected Material mainMaterial;
	protected Renderer renderBg;
    [HideInInspector]
	public Material effectBgTexture;


	[HideInInspector]
	public Transform mTransf;
	private float factorScaleBG;

    protected Vector2 cacheDistance = Vector2.zero;

	protected ScenePlayController scenePlayController;
	protected StepMoveEnemyManager stepSpeedManager;
	protected DataController dataController;

	public virtual void Init(ScenePlayController scenePlayController)
	{
		this.scenePlayController = scenePlayController;
		dataController = DataController.instance;
		stepSpeedManager = scenePlayController.stepMoveEnemyManager;
		mTransf = transform;
		renderBg = gameObject.GetComponent<Renderer>();
		InitBackground();
		InitLayerBackground ();
		factorScaleBG = 23f;
	}

	public virtual void InitLayerBackground()
	{
		renderBg.sortingLayerName = "Background";
		renderBg.sortingOrder = 0;
	}

	public virtual void InitBackground()
	{
		TypeZone typeZone = dataController.UserProfile.levelBossData.typeZone;

		renderBg.material = new Material (Shader.Find ("Unlit/Texture"));
		renderBg.material.mainTexture = dataController.dataResource.listBgItem [(int)typeZone];
		mainMaterial = renderBg.material;
	}

	public virtual void UpdateFrame()
	{

		// The step is not scaled by frame time, so the offset grows per frame, e.g. stepRoadSpeed
		// 0.46 adds 0.02 each frame.
		deltaDistance = stepSpeedManager.stepRoadSpeed / factorScaleBG;

		cacheDistance.y += deltaDistance;

		if (effectBgTexture != null)
		{
			effectBgTexture.mainTextureOffset = cacheDistance;
		}
		mainMaterial.mainTextureOffset = cacheDistance;
	}

	public void AddFxBG(Material materialFx)
	{
		effectBgTexture = materialFx;
	}

	public void RemoveFxBg()
	{
		if (effectBgTexture != null)
		{
			// Only the reference is dropped; the effect material keeps its last offset.
			effectBgTexture = null;	
		}

	}
}
