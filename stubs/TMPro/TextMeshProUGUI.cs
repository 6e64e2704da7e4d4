// Stand-in for TextMesh Pro's UI text (TMP_Text, TextMeshProUGUI): the text held as is, shown like a Text in the screen dump.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] private string m_text = "";

        public virtual string text { get { return m_text; } set { m_text = value ?? ""; } }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
