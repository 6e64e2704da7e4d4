/*
 * Scrolling background that adds a top layer for FOREST boss zones, instantiated under its own
 * transform at Init and updated after the base scroll each frame.
 */
using UnityEngine;

public class MainBackground : ScrollBackground {
  
  public GameObject go_MainBgTop;

  public ExtraBackgroundTopManager extraTopManager;

  public override void Init(ScenePlayController scenePlayController)
  {
    base.Init(scenePlayController);

    if (HaveBgTop()) 
    {
      extraTopManager = Object.Instantiate(go_MainBgTop, mTransf).GetComponent<ExtraBackgroundTopManager>();
      extraTopManager.Init(scenePlayController);
    }
  }

  public override void UpdateFrame()
  {
    base.UpdateFrame();
    if (HaveBgTop()) {
      extraTopManager.UpdateFrame();
    }
  }

  /// <summary>
  /// The zone is re-read on every call, so it must stay the same between Init and UpdateFrame,
  /// because extraTopManager is only created in Init.
  /// </summary>
  private bool HaveBgTop() 
  {
    return dataController.UserProfile.levelBossData.typeZone 
      == TypeZone.FOREST;
  }
}
