/*
 * Cuts a circular hole, one rectangle or two rectangles out of a raw image. Hole positions and
 * sizes are given in local units from the rect's centre and converted to 0..1 values in the
 * material's _Circle and _Circle1 vectors. They are also kept in fields so that
 * IsRaycastLocationValid can let pointer events inside a hole pass through. A radius above zero
 * selects circle mode and a width above zero selects rectangle mode. A second point left at
 * VECTOR2_MAX means only one rectangle is tested.
 */
using UnityEngine;
using UnityEngine.UI.Extends;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Civilization.Launch.Define;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Hole Image", 14)]
    public class HoleImage : CRawImage, ICanvasRaycastFilter
    {
        private float mfRadius = 0;
        private float mfWidth = 0;
        private float mfHeight = 0;
        private float mfWidth1 = 0;
        private float mfHeight1 = 0;
        private Vector2 mvCirclePoint = GameDefine.VECTOR2_MAX;
        private Vector2 mvCirclePoint1 = GameDefine.VECTOR2_MAX;


        public void SetHole(Vector2 vPoint, float fRadius)
        {
            mfWidth = 0;
            mvCirclePoint = vPoint;
            mfRadius = fRadius;
            // The 0.01 floor keeps mfRadius above zero, so raycasts stay in circle mode.
            if (mfRadius <= 0.01f)
            {
                mfRadius = 0.01f;
            }
            Vector2 size = this.rectTransform.sizeDelta;
            float ratio = 1f;
            if (size.x != 0 && size.y != 0)
            {
                ratio = this.rectTransform.sizeDelta.y / this.rectTransform.sizeDelta.x;
            }
            Vector4 circle = Vector4.zero;
            circle.x = vPoint.x / size.x + 0.5f;
            circle.y = vPoint.y / size.y + 0.5f;
            // The radius is scaled by the shorter side. For example, on a 200x100 rect, ratio is
            // 0.5, a radius of 25 gives z 0.25, and a point at (50, 0) gives x 0.75 and y 0.5.
            if (ratio < 1f)
            {
                circle.z = fRadius / this.rectTransform.sizeDelta.y;
            }
            else
            {
                circle.z = fRadius / this.rectTransform.sizeDelta.x;
            }
            circle.w = ratio;

            if (material == null)
            {
                return;
            }
            this.material.SetVector("_Circle", circle);
            // This keyword selects the circle path in the material; the rectangle methods disable
            // it.
            this.material.EnableKeyword("UI_CIRCLEORRECT");
        }

        public void SetHoleRect(Vector2 vPoint, float fw, float fh)
        {
            mfRadius = 0;
            mvCirclePoint = vPoint;
            // Resetting the second point makes raycasts test only one rectangle.
            mvCirclePoint1 = GameDefine.VECTOR2_MAX;
            mfWidth = fw;
            mfHeight = fh;

            Vector4 circle = Vector4.one;
            // The vector holds the min and max corners. For example, on a 200x100 rect, a 50x20
            // hole at (0, 0) gives hx 0.25 and hy 0.2, so x 0.375, y 0.4, z 0.625 and w 0.6.
            float hx = fw / this.rectTransform.sizeDelta.x;
            float hy = fh / this.rectTransform.sizeDelta.y;

            circle.x = 0.5f + vPoint.x / this.rectTransform.sizeDelta.x - hx * 0.5f;
            circle.y = 0.5f + vPoint.y / this.rectTransform.sizeDelta.y - hy * 0.5f;
            circle.z = circle.x + hx;
            circle.w = circle.y + hy;

            this.material.DisableKeyword("UI_CIRCLEORRECT");
            this.material.SetVector("_Circle", circle);
        }

        public void SetHoleRect(Vector2 vPoint, float fw, float fh, Vector2 vPoint1, float fw1, float fh1)
        {
            // Both rectangles are converted by the same arithmetic as the single-rectangle
            // overload.
            Vector4 circle = GetCircle(ref vPoint, fw, fh);
            Vector4 circle1 = GetCircle(ref vPoint1, fw1, fh1);
            mfRadius = 0;
            mvCirclePoint = vPoint;
            mvCirclePoint1 = vPoint1;
            mfWidth = fw;
            mfHeight = fh;
            mfWidth1 = fw1;
            mfHeight1 = fh1;
            this.material.DisableKeyword("UI_CIRCLEORRECT");
            this.material.SetVector("_Circle", circle);
            this.material.SetVector("_Circle1", circle1);
        }

        Vector4 GetCircle(ref Vector2 vPoint, float fw, float fh)
        {

            Vector4 circle = Vector4.one;
            float hx = fw / this.rectTransform.sizeDelta.x;
            float hy = fh / this.rectTransform.sizeDelta.y;

            circle.x = 0.5f + vPoint.x / this.rectTransform.sizeDelta.x - hx * 0.5f;
            circle.y = 0.5f + vPoint.y / this.rectTransform.sizeDelta.y - hy * 0.5f;
            circle.z = circle.x + hx;
            circle.w = circle.y + hy;
            return circle;
        }

        public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
        {
            if (mfRadius > 0)
            {
                Vector2 localPos;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(this.rectTransform, screenPoint, eventCamera, out localPos);
                // The test is strict, so a point exactly on the rim counts as outside the hole and
                // still receives the event.
                if (Vector2.Distance(localPos, mvCirclePoint) < mfRadius)
                {
                    return false;
                }
            }
            else if (mfWidth > 0)
            {
                Vector2 localPos;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(this.rectTransform, screenPoint, eventCamera, out localPos);
                if (mvCirclePoint1 != GameDefine.VECTOR2_MAX)
                {
                    // Edges count as inside because FloatEquals uses <=. For example, with centre
                    // (0, 0) and width 50, x 25 is in the hole and x 25.1 is not.
                    if (FloatEquals(localPos.x, mvCirclePoint.x, mfWidth * 0.5f) && FloatEquals(localPos.y, mvCirclePoint.y, mfHeight * 0.5f)
                        || FloatEquals(localPos.x, mvCirclePoint1.x, mfWidth1 * 0.5f) && FloatEquals(localPos.y, mvCirclePoint1.y, mfHeight1 * 0.5f))
                    {
                        return false;
                    }
                }
                else if (FloatEquals(localPos.x, mvCirclePoint.x, mfWidth * 0.5f) && FloatEquals(localPos.y, mvCirclePoint.y, mfHeight * 0.5f))
                {
                    return false;
                }
            }
            return true;
        }

        bool FloatEquals(float a, float b, float offest)
        {
            if (Mathf.Abs(a - b) <= offest)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override Material defaultMaterial
        {
            get
            {
                return UIGraphicExtension.s_defaultHoleMaterial;
            }
        }
    }
}
