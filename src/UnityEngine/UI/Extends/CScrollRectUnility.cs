/*
 * Places horizontal scroll items and works out each item's curve-scaled width from how far it sits
 * from the viewport centre. Init must run first: it stores the viewport, curve and base element
 * size in static fields that every later call shares, so only one viewport is tracked at a time.
 * SetPostion moves an Element, records its coordinates, lets it show or hide its display copy, and
 * stores a curve value and a draw depth on it. GetPosition runs the same maths on a helper
 * transform without touching any Element. Both return the x where the next item starts.
 */
using UnityEngine;
using Civilization.Launch.Event;
using Civilization.Launch.Delegate;
using Civilization.Launch.Helpers;

namespace UnityEngine.UI.Extends
{
    public class CScrollRectUnility
    {
        static float viewPortWidth; // 显示区域宽度
        static float viewPortHalfWidth; // 显示区域半宽
        static AnimationCurve animationCurve; // 动画曲线
        static float originalWidth; // 宽度
        static float originalHeight; // 高度
        static RectTransform viewPortTrans = null;

        public static void Init(RectTransform viewport, AnimationCurve Curve, Vector2 elementSize)
        {
            animationCurve = Curve;
            viewPortTrans = viewport;
            viewPortWidth = viewPortTrans.rect.width;
            viewPortHalfWidth = viewPortWidth / 2;
            originalWidth = elementSize.x;
            originalHeight = elementSize.y;
        }

        public static float SetPostion(Element element, float x)
        {
            var pos_scale = new Vector2(x, element.anchoredPosition.y);
            element.anchoredPosition = pos_scale;

            element.worldPos = element.transform.position;
            var viewPos = viewPortTrans.InverseTransformPoint(element.transform.position);
            element.viewPortCoord = viewPos;
            element.viewPos = viewPortTrans.anchoredPosition;
            element.distance = viewPortTrans.anchoredPosition.x - element.viewPortCoord.x; // 相对ViewPort的坐标
            element.CheckVisible();

            // Maps the offset to 0..1. With a viewport 800 wide (half 400), distance 0 gives
            // (400-0)/800 = 0.5, distance 400 gives 0 and distance -400 gives 1; anything further
            // out is clamped to the ends.
            float val = Mathf.Clamp01((viewPortHalfWidth - element.distance) / viewPortWidth);
            float parabola = animationCurve.Evaluate(val);
            element.parabola = parabola;

            var scale = new Vector2(originalWidth * parabola, originalHeight);

            // Higher curve values give a larger depth, so a curve value of 0.5 becomes 5000.
            element.depth = Mathf.RoundToInt(parabola * 10000);
            // Only the x of scale is used: the next item starts after this item's curve-scaled
            // width.
            return pos_scale.x + scale.x;
        }

        public static float GetPosition(RectTransform transformTool, float x)
        {
            if (transformTool != null)
            {
                transformTool.anchoredPosition = new Vector2(x, 0);
                var viewPos = viewPortTrans.InverseTransformPoint(transformTool.position);
                float distance = viewPortTrans.anchoredPosition.x - viewPos.x; // 相对ViewPort的坐标
                float val = Mathf.Clamp01((viewPortHalfWidth - distance) / viewPortWidth);
                float parabola = animationCurve.Evaluate(val);
                return x + originalWidth * parabola;
            }

            return 0;
        }
    }
}
