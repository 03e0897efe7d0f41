using UnityEngine;

namespace FensaVel.UI
{
    /// <summary>
    /// Keeps an effect drawn just behind or in front of a widget. Drawing is the engine's part, so
    /// this holds the target and the side.
    /// </summary>
    public class RenderQueueModifier : MonoBehaviour
    {
        public enum RenderType
        {
            FRONT,
            BACK,
        }

        public UIWidget m_target;
        public RenderType m_type = RenderType.FRONT;
    }

    /// <summary>
    /// Keeps a Spine model drawn above the panel it sits in: UpdateOrder takes the panel's
    /// sorting order again after the window's depth changed.
    /// </summary>
    public class SpineRenderModifier : MonoBehaviour
    {
        public UIPanel TargetPanel;

        public int SortingOrder { get; private set; }

        public void UpdateOrder()
        {
            if (TargetPanel != null)
            {
                SortingOrder = TargetPanel.sortingOrder + 1;
            }
        }
    }

    public enum TweenDir
    {
        Vertical,
        horizontal,
    }
}
