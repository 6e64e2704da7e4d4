using UnityEngine;

/// <summary>
/// The FEVER2 dragon's beam. Only the calls DragonFever2Controller makes are here; the beam joins
/// with the fever.
/// </summary>
public class Lazer : MonoBehaviour
{
    public void InitFirst()
    {
    }

    public void Init()
    {
    }

    public void UpdateFrame()
    {
    }

    public void EndFrame()
    {
    }
}
