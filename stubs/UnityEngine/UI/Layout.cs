// Stand-in for UnityEngine.UI's layout components (VerticalLayoutGroup, ContentSizeFitter): plain holders that lay nothing out.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class VerticalLayoutGroup : UIBehaviour
    {
    }

    public class ContentSizeFitter : UIBehaviour
    {
    }
}
