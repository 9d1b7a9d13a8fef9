/*
 * Flies its object toward targetPos along an arc. Each frame it faces the target, pitches the nose
 * up by an angle that shrinks with the share of the starting distance still left, steps forward
 * without overshooting, and destroys itself once within 0.5 units.
 */
using UnityEngine;

namespace Civilization.Lanuch.Utils
{
    public class ShootArrow : MonoBehaviour
    {

        public Vector3 targetPos;

        public float speed = 10; // 箭的飞行速度
        private float distanceToTarget;

        public float Angle = 45f; // 箭的初始角度

        private void Start()
        {
            distanceToTarget = Vector3.Distance(transform.position, targetPos); // 计算初始点与目标点之间的距离
        }

        private void Update()
        {
            Quaternion arrowRot = transform.rotation; // 记录箭的原始旋转角度
            transform.LookAt(targetPos); // 将箭面朝目标点

            // With a 20-unit start distance and 10 units left, the ratio 0.5 times Angle 45 gives
            // 22.5, which is negated to a 22.5-degree upward pitch.
            float angleOffset = Mathf.Min(1f, Vector3.Distance(transform.position, targetPos) / distanceToTarget) * Angle; // 计算箭的角度偏移量
            angleOffset = Mathf.Clamp(-angleOffset, -Angle, Angle); // 限制角度偏移量不超过最大角度

            Quaternion additionalRot = Quaternion.Euler(angleOffset, 0, 0); // 创建一个额外的角度偏移
            Quaternion finalRot = transform.rotation * additionalRot; // 计算箭的最终旋转角度
            transform.rotation = finalRot; // 应用旋转角度

            float distanceLeft = Vector3.Distance(transform.position, targetPos); // 计算箭与目标点之间剩余的距离
            transform.Translate(Vector3.forward * Mathf.Min(speed * Time.deltaTime, distanceLeft)); // 移动箭，确保不超过目标点

            if (distanceLeft < 0.5f)
            {
                Destroy(gameObject);
            }
        }
    }
}
