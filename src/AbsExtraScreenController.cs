using UnityEngine;

/// <summary>
/// Base of the pop-up panels that UISceneMenuController opens by their IndexExtraUIObject; the
/// BackObj on the same object closes them.
/// </summary>
[RequireComponent(typeof(BackObj))]
public class AbsExtraScreenController : AbsController
{
}
