// Stand-in for UI Extensions' HorizontalScrollSnap: pages are the children of its transform; changing page snaps at once and raises the event.
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        [System.Serializable]
        public class SelectionPageChangedEvent : UnityEvent<int>
        {
        }

        public int StartingScreen;

        [SerializeField] private SelectionPageChangedEvent m_OnSelectionPageChangedEvent = new SelectionPageChangedEvent();

        private bool moved;

        public SelectionPageChangedEvent OnSelectionPageChangedEvent { get { return m_OnSelectionPageChangedEvent; } set { m_OnSelectionPageChangedEvent = value; } }

        public int CurrentPage { get; private set; }

        private void Start()
        {
            if (!moved && StartingScreen >= 0 && StartingScreen < transform.childCount)
            {
                CurrentPage = StartingScreen;
            }
        }

        public void AddChild(GameObject page)
        {
            page.transform.SetParent(transform, false);
        }

        public void ChangePage(int page)
        {
            // With no children every page from 0 up is taken here; UI Extensions ignores pages
            // beyond its screen count.
            if (page < 0 || (transform.childCount > 0 && page >= transform.childCount))
            {
                return;
            }
            moved = true;
            CurrentPage = page;
            m_OnSelectionPageChangedEvent.Invoke(page);
        }
    }
}
