// Stand-in for Odin Inspector's SerializedMonoBehaviour: the plain MonoBehaviour.
using UnityEngine;

namespace Sirenix.OdinInspector
{
    public abstract class SerializedMonoBehaviour : MonoBehaviour
    {
    }
}
