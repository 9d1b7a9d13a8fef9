/*
 * Converts points between world, screen and RectTransform-local space for UI placement by wrapping
 * RectTransformUtility. The world-to-local method works in two steps through screen space:
 * UIPostionToScreenPoint projects with the canvas camera, then the Canvas overload of
 * ScreenPointToLocalPointInRectangle maps that screen point into the target rect. The guarded
 * helpers return Vector2.zero without converting when a required argument is null, so a zero
 * result can mean a real origin or a skipped call.
 */
using UnityEngine.UI;
using UnityEngine;

namespace UnityEngine.UI.Extends
{
    public class CoordinateHelp
    {
        /// <summary>
        /// 世界坐标到主相机画布坐标
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="worldPos"></param>
        /// <returns></returns>
        public static Vector2 WorldToCanvasPoint(Canvas canvas, Vector3 worldPos)
        {
            Vector2 uiPos;
            // The world point is projected to the screen with Camera.main, but the screen point is
            // mapped into the canvas rect with the canvas's own worldCamera, so two different
            // cameras can take part; the result is relative to the canvas RectTransform's pivot.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Camera.main.WorldToScreenPoint(worldPos), canvas.worldCamera, out uiPos);
            return uiPos;
        }


        /// <summary>
        /// 将屏幕坐标转换为RectTransform下的局部坐标
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="canves">所在的Canvas，为null时返回Vector2.zero</param>
        /// <param name="sPosition">屏幕坐标</param>
        /// <returns></returns>
        public static Vector2 ScreenPointToLocalPointInRectangle(RectTransform rect,Canvas canves,Vector3 sPosition)
        {
            Vector2 localPoint = Vector2.zero;
            if (rect != null && canves != null)
            {
                // The camera comes from the canvas, so a canvas whose worldCamera is null still
                // converts, because RectTransformUtility treats a null camera as overlay mode.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, sPosition, canves.worldCamera, out localPoint);
            }
            return localPoint;
        }

        /// <summary>
        /// 将屏幕坐标转换为RectTransform下的局部坐标
        /// </summary>
        /// <param name="rect">求解的RectTransform</param>
        /// <param name="camera">用于转换的相机，为null时返回Vector2.zero</param>
        /// <param name="sPosition">屏幕坐标</param>
        /// <returns></returns>
        public static Vector2 ScreenPointToLocalPointInRectangle(RectTransform rect, Camera camera, Vector3 sPosition)
        {
            Vector2 localPoint = Vector2.zero;
            // Unlike the Canvas overload, a null camera yields zero here rather than an
            // overlay-mode conversion.
            if (rect != null && camera != null)
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, sPosition, camera, out localPoint);
            }
            return localPoint;
        }

        /// <summary>
        /// UI在世界坐标系的点转换为相对于子对象RectTransform的局部坐标
        /// </summary>
        /// <param name="rect">子对象RectTransform</param>
        /// <param name="canves">父级的Canvas</param>
        /// <param name="wPoint">UI物体transform.position</param>
        /// <returns></returns>
        public static Vector2 UIPostionToLocalPointInRectangle(RectTransform rect, Canvas canves, Vector3 wPoint)
        {
            Vector2 sPosition = UIPostionToScreenPoint(canves, wPoint);
            return ScreenPointToLocalPointInRectangle(rect, canves, sPosition);
        }

        /// <summary>
        /// UI在世界坐标系的点转换为屏幕坐标
        /// </summary>
        /// <param name="canves">父级的Canvas</param>
        /// <param name="wPoint">UI物体transform.position</param>
        /// <returns></returns>
        public static Vector2 UIPostionToScreenPoint(Canvas canves, Vector3 wPoint)
        {
            Vector2 sPosition = Vector2.zero;
            if (canves != null)
            {

                // With a null worldCamera, RectTransformUtility takes the world point's x and y
                // directly as the screen point.
                sPosition = RectTransformUtility.WorldToScreenPoint(canves.worldCamera, wPoint);
            }
            return sPosition;
        }


    }
}
