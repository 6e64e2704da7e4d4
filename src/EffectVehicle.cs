using UnityEngine;

/// <summary>
/// The car's effect objects by id: the nitro flame, the magnet field, the shield, the fever gun pods.
/// </summary>
public class EffectVehicle : MonoBehaviour
{
    public FxVehicleDictionary fxVehicle = new FxVehicleDictionary();

    private void Awake()
    {
        foreach (IdEffectVehicle idEffect in System.Enum.GetValues(typeof(IdEffectVehicle)))
        {
            GameObject fx = new GameObject(idEffect.ToString());
            fx.transform.SetParent(transform, false);
            fx.SetActive(false);
            if (idEffect == IdEffectVehicle.FX_BODY_GUN_TEMPEST)
            {
                fx.AddComponent<LightingFiver>();
            }
            fxVehicle[idEffect] = fx;
        }
    }
}
