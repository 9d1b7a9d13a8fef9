/*
 * Moves a UI element's anchored position once on Awake by a per-device offset that Config looks up
 * from SystemInfo.deviceModel. Devices without an entry are left unchanged.
 */
using Civilization.Lanuch.Utils;
using Civilization.Launch.Utils;
using UnityEngine;

public class UISafeArea : MonoBehaviour
{
    private RectTransform rectTransform;

    void Awake()
    {
        rectTransform = this.GetComponent<RectTransform>();
        Refresh();
    }

    void Refresh()
    {
        if (rectTransform != null)
        {
            Vector2 scale = Vector2.zero;
            string deviceName = SystemInfo.deviceModel;
            if (Config.TryGetAdaptation(deviceName, ref scale))
            {
                Vector2 v2 = rectTransform.anchoredPosition;
                // Positive coordinates are reduced and zero or negative ones increased. For
                // example, x=50 with scale.x=20 gives 30, and x=-50 gives -30.
                if (v2.x > 0f)
                {
                    v2.x -= scale.x;
                }
                else
                {
                    v2.x += scale.x;
                }
                if (v2.y > 0f)
                {
                    v2.y -= scale.y;
                }
                else
                {
                    v2.y += scale.y;
                }
                rectTransform.anchoredPosition = v2;
            }
        }
    }
}
