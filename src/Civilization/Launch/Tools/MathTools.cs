/*
 * Static helpers for a Unity game: they turn the angle between two points into a
 * GameDefine.Direction value, measure planar distances, step along a line, compare floats within a
 * tolerance, convert and normalize angles, pack bytes or shorts into a uint and unpack them, and
 * format small numbers. Most direction pickers start from GetAngle(Vector3, Vector3), an Atan2 in
 * the X-Y plane given in degrees counter-clockwise from +X. They then test sector windows with
 * GetRunAngle or GetAngle(float, float), or fold the angle into [0, 360) and test ranges. The
 * distance, collision and server-angle helpers read X and Z instead. Every member is static and
 * shares no state, so the order of calls does not matter.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Civilization.Launch.Define;

namespace Civilization.Launch.Tools
{
    public class MathTools
    {
        /// <summary>
        /// Picks one of 16 directions, each a 22.5° sector centred on a multiple of 22.5°; for
        /// example, an angle of 30° passes GetRunAngle(30, 22.5) because 11.25 ≤ 30 &lt; 33.75,
        /// which gives Right_UP_Right.
        /// </summary>
        static public GameDefine.Direction GetAnimationRunByPos(Vector2 sPos, Vector2 ePos)
        {
            // The Vector2 arguments widen to Vector3 with z = 0, so this calls the Atan2 overload
            // and returns degrees in [-180, 180].
            float rotationAngle = GetAngle(sPos, ePos);

            // An angle of exactly 0 goes to the else branch, where the 0° window still returns
            // Right; -170 falls in the -180 window [-191.25, -168.75) and gives Left.
            if (rotationAngle > 0)
            {
                if (GetRunAngle(rotationAngle, 0))
                {
                    return GameDefine.Direction.Right;
                }
                if (GetRunAngle(rotationAngle, 22.5f))
                {
                    return GameDefine.Direction.Right_UP_Right;
                }
                if (GetRunAngle(rotationAngle, 45))
                {
                    return GameDefine.Direction.Up_Right;
                }
                if (GetRunAngle(rotationAngle, 67.5f))
                {
                    return GameDefine.Direction.Up_Up_Right;
                }

                if (GetRunAngle(rotationAngle, 90))
                {
                    return GameDefine.Direction.Up;
                }
                if (GetRunAngle(rotationAngle, 112.5f))
                {
                    return GameDefine.Direction.Up_Up_Left;
                }
                if (GetRunAngle(rotationAngle, 135))
                {
                    return GameDefine.Direction.Up_Left;
                }
                if (GetRunAngle(rotationAngle, 157.5f))
                {
                    return GameDefine.Direction.Left_Up_Left;
                }
                if (GetRunAngle(rotationAngle, 180))
                {
                    return GameDefine.Direction.Left;
                }
            }
            else
            {
                if (GetRunAngle(rotationAngle, 0))
                {
                    return GameDefine.Direction.Right;
                }
                if (GetRunAngle(rotationAngle, -22.5f))
                {
                    return GameDefine.Direction.Right_Down_Right;
                }
                if (GetRunAngle(rotationAngle, -45))
                {
                    return GameDefine.Direction.Down_Right;
                }
                if (GetRunAngle(rotationAngle, -67.5f))
                {
                    return GameDefine.Direction.Down_Down_Right;
                }

                if (GetRunAngle(rotationAngle, -90))
                {
                    return GameDefine.Direction.Down;
                }
                if (GetRunAngle(rotationAngle, -112.5f))
                {
                    return GameDefine.Direction.Down_Down_Left;
                }
                if (GetRunAngle(rotationAngle, -135))
                {
                    return GameDefine.Direction.Down_Left;
                }
                if (GetRunAngle(rotationAngle, -157.5f))
                {
                    return GameDefine.Direction.Left_Down_Left;
                }
                if (GetRunAngle(rotationAngle, -180))
                {
                    return GameDefine.Direction.Left;
                }
            }
            // Every real angle in [-180, 180] is caught above, so this is reached only when no
            // window test passes, as with a NaN angle.
            return GameDefine.Direction.Right;
        }

        /// <summary>
        /// Half-open window of ±11.25° around angle: the lower edge belongs to this sector and the
        /// upper edge to the next, so no value matches two neighbouring sectors.
        /// </summary>
        static public bool GetRunAngle(float value, float angle)
        {
            float start = angle - 11.25f;
            float end = angle + 11.25f;
            return value >= start && value < end;
        }

        static public GameDefine.Direction GetAnimationNormalByPos(Vector2 sPos, Vector2 ePos)
        {
            return GetAnimationNormalByPos(sPos, ePos, 0);
        }

        /// <summary>
        /// Picks one of 8 directions using 45° sectors, after subtracting offset from the raw
        /// angle.
        /// </summary>
        static public GameDefine.Direction GetAnimationNormalByPos(Vector2 sPos, Vector2 ePos, float offset)
        {
            GameDefine.Direction animationType;
            // The result is not wrapped back into [-180, 180], so with offset -30 an angle of 170
            // becomes 200, which still lands in the 180 window [157.5, 202.5).
            float rotationAngle = GetAngle(sPos, ePos) - offset;

            if (rotationAngle > 0)
            {
                if (GetAngle(rotationAngle, 0))
                {
                    animationType = GameDefine.Direction.Right;
                }
                else if (GetAngle(rotationAngle, 45))
                {
                    animationType = GameDefine.Direction.Up_Right;
                }
                else if (GetAngle(rotationAngle, 90))
                {
                    animationType = GameDefine.Direction.Up;
                }
                else if (GetAngle(rotationAngle, 135))
                {
                    animationType = GameDefine.Direction.Up_Left;
                }
                else if (GetAngle(rotationAngle, 180))
                {
                    animationType = GameDefine.Direction.Left;
                }
                else
                {
                    // Shifted angles of 202.5 or more match no window and fall back to Left; the
                    // negative branch does the same below -202.5.
                    animationType = GameDefine.Direction.Left;
                }
            }
            else
            {
                if (GetAngle(rotationAngle, 0))
                {
                    animationType = GameDefine.Direction.Right;
                }
                else if (GetAngle(rotationAngle, -45))
                {
                    animationType = GameDefine.Direction.Down_Right;
                }
                else if (GetAngle(rotationAngle, -90))
                {
                    animationType = GameDefine.Direction.Down;
                }
                else if (GetAngle(rotationAngle, -135))
                {
                    animationType = GameDefine.Direction.Down_Left;
                }
                else if (GetAngle(rotationAngle, -180))
                {
                    animationType = GameDefine.Direction.Left;
                }
                else
                {
                    animationType = GameDefine.Direction.Left;
                }
            }

            return animationType;
        }

        /// <summary>
        /// Half-open 45° window, [angle - 22.5, angle + 22.5).
        /// </summary>
        static public bool GetAngle(float value, float angle)
        {
            return value >= angle - 22.5f && value < angle + 22.5f;
        }

        /// <summary>
        /// Compares X only: a target level with or left of the current position gives Left, so
        /// equal X yields Left.
        /// </summary>
        static public GameDefine.Direction Get2Direction(Vector3 cPos, Vector3 tPos)
        {
            if (cPos.x - tPos.x >= 0)
            {
                return GameDefine.Direction.Left;
            }
            else
            {
                return GameDefine.Direction.Right;
            }
        }

        /// <summary>
        /// 朝四个方向
        /// </summary>
        /// <param name="cPos"></param>
        /// <param name="tPos"></param>
        /// <returns></returns>
        static public GameDefine.Direction Get4Direction(Vector3 cPos, Vector3 tPos)
        {
            var rotationAngle = GetAngle(cPos, tPos);
            // Folds Atan2's [-180, 180] range into [0, 360), so -90 becomes 270, which falls in
            // the Down range.
            if (rotationAngle < 0)
            {
                rotationAngle += 360;
            }

            if (rotationAngle - 360 >= -45 && rotationAngle < 45)
            {
                return GameDefine.Direction.Right;
            }
            else if (rotationAngle >= 45 && rotationAngle < 135)
            {
                return GameDefine.Direction.Up;
            }
            else if (rotationAngle >= 135 && rotationAngle < 225)
            {
                return GameDefine.Direction.Left;
            }
            else if (rotationAngle >= 225 && rotationAngle < 315)
            {
                return GameDefine.Direction.Down;
            }

            // Angles in [0, 45) and [315, 360) match none of the tests above and return Right
            // here.
            return GameDefine.Direction.Right;
        }
        /// <summary>
        /// 朝8个方向
        /// </summary>
        /// <param name="cPos"></param>
        /// <param name="tPos"></param>
        /// <returns></returns>
        static public GameDefine.Direction Get8Direction(Vector3 cPos, Vector3 tPos)
        {
            var rotationAngle = GetAngle(cPos, tPos);
            if (rotationAngle < 0)
            {
                rotationAngle += 360;
            }
            if (rotationAngle - 360 >= -22.5 && rotationAngle < 22.5)
            {
                return GameDefine.Direction.Right;
            }
            else if (rotationAngle >= 22.5 && rotationAngle < 67.5)
            {
                return GameDefine.Direction.Up_Right;
            }
            else if (rotationAngle >= 67.5 && rotationAngle <= 112.5)
            {
                // This upper bound is inclusive, so exactly 112.5 gives Up, and the next test's
                // lower bound never sees it.
                return GameDefine.Direction.Up;
            }
            else if (rotationAngle >= 112.5 && rotationAngle < 157.5)
            {
                return GameDefine.Direction.Up_Left;
            }
            else if (rotationAngle >= 157.5 && rotationAngle < 202.5)
            {
                return GameDefine.Direction.Left;
            }
            else if (rotationAngle >= 202.5 && rotationAngle < 247.5)
            {
                return GameDefine.Direction.Down_Left;
            }
            else if (rotationAngle >= 247.5 && rotationAngle < 292.5)
            {
                return GameDefine.Direction.Down;
            }
            else if (rotationAngle >= 292.5 && rotationAngle < 337.5)
            {
                return GameDefine.Direction.Down_Right;
            }

            // Angles in [0, 22.5) and [337.5, 360) return Right here.
            return GameDefine.Direction.Right;
        }
        /// <summary>
        /// 返回两点之间的方向（以X轴为0度）
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        static public float GetAngle(Vector3 from, Vector3 to)
        {
            float YY = to.y - from.y;
            float XX = to.x - from.x;
            // Reads only x and y and ignores z; from (0,0) to (0,1) gives Atan2(1, 0) = 90°, and
            // identical points give 0.
            float sita = Mathf.Atan2(YY, XX);
            float rotationAngle = sita * Mathf.Rad2Deg;

            return rotationAngle;
        }

        /// <summary>
        /// Returns the points passed when walking from start to end in steps of distance; start is
        /// left out and end is always the last point added unless the cap stops the loop first.
        /// From (0,0) to (10,0) with step 3, the result is (3,0), (6,0), (9,0), (10,0).
        /// </summary>
        static public List<Vector3> GetBetweenPoints(Vector2 start, Vector2 end, float distance)
        {
            int index = 0;
            // Caps the loop at 1001 added points, which bounds it when distance is 0 or negative
            // and targetPos never gets closer to end.
            int maxIndex = 1000;
            List<Vector3> list = new List<Vector3>();
            Vector3 targetPos = start;
            while (true)
            {
                // The remaining gap is compared with the step; once it is no larger, end itself is
                // appended, so the last step may be shorter.
                if (Vector3.Distance(targetPos, end) > distance)
                {
                    targetPos = GetBetweenPoint(targetPos, end, distance);
                    list.Add(targetPos);
                }
                else
                {
                    targetPos = end;
                    list.Add(targetPos);
                    break;
                }
                index++;

                if (index > maxIndex)
                {
                    break;
                }
            }
            return list;
        }

        /// <summary>
        /// 获取经过的某个距离点
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        static public Vector2 GetBetweenPoint(Vector2 start, Vector2 end, float distance)
        {
            // Unity's normalized yields a zero vector for a near-zero length, so start == end
            // returns start; nothing clamps at end, so (0,0) to (3,4) with distance 10 returns
            // (6,8).
            var velocity = (end - start).normalized;

            return velocity * distance + start;
        }

        /// <summary>
        /// Absolute tolerance of 1e-6, inclusive, with no scaling by magnitude.
        /// </summary>
        static public bool FloatEquals(float a, float b)
        {
            if (Math.Abs(a - b) <= 0.000001)
            {
                return true;
            }
            return false;
        }

        static public bool FloatEquals(float a, float b, float offest)
        {
            if (Math.Abs(a - b) <= offest)
            {
                return true;
            }

            return false;
        }

        static public bool FloatZero(float a)
        {
            if (Math.Abs(a) <= 0.000001)
            {
                return true;
            }

            return false;
        }

        #region 方向朝向
        /// <summary>
        /// Heading in the X-Z plane measured clockwise from +Z: a target straight along +Z gives
        /// -90 + 90 = 0, and one along +X gives 0 + 90 = 90. The result lies in [-90, 270] and is
        /// not normalized.
        /// </summary>
        static public float GetServerDegree(Vector3 target, Vector3 position)
        {
            var offsetAngle = 90;
            var angle = -1 * Mathf.Rad2Deg * Mathf.Atan2(target.z - position.z, target.x - position.x);
            angle += offsetAngle;
            return angle;
        }
        #endregion
        #region 距离公式 计算距离
        static public float Distance2D(float x1, float y1, float x2, float y2)
        {
            float x = x2 - x1;
            float y = y2 - y1;
            return Mathf.Sqrt((x * x) + (y * y));
        }
        /// <summary>
        /// Squared distance with no square root, the same value as SqrMagnitude2D.
        /// </summary>
        static public float Distance2D2(float x1, float y1, float x2, float y2)
        {
            float x = x2 - x1;
            float y = y2 - y1;
            return (x * x) + (y * y);
        }
        static public float SqrMagnitude2D(float x1, float y1, float x2, float y2)
        {
            float x = x2 - x1;
            float y = y2 - y1;
            return  (x * x) + (y * y);
        }
        static public float Distance2D(Vector3 v1, Vector3 v2)
        {
            // v1 is a struct copy, so this only changes the local copy; giving both the same Y
            // makes the distance horizontal, in X and Z.
            v1.y = v2.y;
            return Vector3.Distance(v1, v2);
        }

        static public bool Distance2DLessEqual(float x1, float y1, float x2, float y2, float distance)
        {
            float x = x2 - x1;
            float y = y2 - y1;

            // Compares squared lengths to avoid Sqrt; since distance is squared, a negative
            // distance acts like its absolute value.
            float dis = x * x + y * y;
            float max = distance * distance;
            if (dis <= max)
            {
                return true;
            }
            return false;
        }


        static public bool Distance2DLessEqual(Vector3 pos1, Vector3 pos2, float distance)
        {
            float x = pos2.x - pos1.x;
            // This overload reads z as the second axis, so it measures in the ground plane.
            float y = pos2.z - pos1.z;

            float dis = x * x + y * y;
            float max = distance * distance;
            if (dis <= max)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 方格与圆是否碰撞  
        static public bool Cube2CirIntersect(float gridX, float gridZ, float halfSideLen, Vector3 cirPosition, float radius)
        {
            float dist = Distance2D(gridX, gridZ, cirPosition.x, cirPosition.z);
            // Treats the grid cell as a circle of radius halfSideLen; the test is strict, so
            // touching counts as no hit. Cell (0,0) with halfSideLen 0.5 and a circle at (1,0)
            // with radius 0.6 gives 1 < 1.1, so true.
            if (dist < radius + halfSideLen)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region  ###### 角度计算 ##############
        // 弧度 到 角度
        static public float Rad2Deg(float rad)
        {
            // Dividing by π/180 is the same as multiplying by 180/π.
            return rad / (Mathf.PI / 180);
        }

        // 角度 到 弧度
        static public float Rad3Deg(float angle)
        {
            // Despite the name, this converts degrees to radians.
            return angle * (Mathf.PI / 180);// 0.017453292 == Mathf.PI / 180
        }

        // 计算角度
        static public float Deg(float deg)
        {
            if (deg < 0)
            {
                deg *= -1f;

                // Mirrors a negative angle into [0, 360]: -90 gives 360 - 90 = 270, but any
                // negative multiple of 360 gives 360 rather than 0. Positive input just takes the
                // remainder, so 450 gives 90.
                return 360f - deg % 360f;
            }
            return deg % 360f;
        }
        #endregion
        #region 编解码
        // 编码4个byte 为一个uint
        // sbyte byteA 存储在 uint 里的24~31bit
        // sbyte byteB 存储在 uint 里的16~23bit
        // sbyte byteC 存储在 uint 里的8~15bit
        // sbyte byteD 存储在 uint 里的0~7bit
        static public uint SpellInt(sbyte byteA, sbyte byteB, sbyte byteC, sbyte byteD)
        {
            uint uCode = 0;
            // Each sbyte is sign-extended when promoted to int, so the masks keep only its own 8
            // bits; SpellInt(1, 2, 3, -1) gives 0x010203FF rather than having -1 flood the upper
            // bits.
            uCode = (uint)(((byteA << 24) & 0XFF000000) | ((byteB << 16) & 0X00FF0000) | ((byteC << 8) & 0X0000FF00) | ((byteD << 0) & 0X000000FF));
            return uCode;
        }

        // 编码2个short 为一个uint
        // ushort byteA 存储在 uint 里的高16bit
        // ushort byteB 存储在 uint 里的低16bit
        static public uint SpellInt(ushort ushortA, ushort ushortB)
        {
            uint uCode = 0;
            // Masking keeps each ushort in its half even when the shifted int is negative;
            // (0x1234, 0xABCD) gives 0x1234ABCD.
            uCode = (uint)(((ushortA << 16) & 0XFFFF0000) | ((ushortB << 0) & 0X0000FFFF));
            return uCode;
        }

        // 解码1个uint为4个byte
        // sbyte byteA 存储在 uint 里的24~31bit
        // sbyte byteB 存储在 uint 里的16~23bit
        // sbyte byteC 存储在 uint 里的8~15bit
        // sbyte byteD 存储在 uint 里的0~7bit
        static public void SplitByte(uint uCode, ref sbyte sCodeA, ref sbyte sCodeB, ref sbyte sCodeC, ref sbyte sCodeD)
        {
            // A
            UInt16 tSplit16_A = (UInt16)((uCode >> 24) & 0X000000FF);

            // B
            UInt16 tSplit16_B = (UInt16)((uCode >> 16) & 0X000000FF);

            // C
            UInt16 tSplit16_C = (UInt16)((uCode >> 8) & 0X000000FF);

            // D
            UInt16 tSplit16_D = (UInt16)((uCode >> 0) & 0X000000FF);


            // In an unchecked context, field values from 128 to 255 wrap to negative sbytes, so
            // 0xFF comes back as -1. This makes the method the inverse of the sbyte SpellInt.
            sCodeA = (sbyte)tSplit16_A;
            sCodeB = (sbyte)tSplit16_B;
            sCodeC = (sbyte)tSplit16_C;
            sCodeD = (sbyte)tSplit16_D;
        }

        // 解码1个uint为4个byte
        // byte byteA 存储在 uint 里的24~31bit
        // byte byteB 存储在 uint 里的16~23bit
        // byte byteC 存储在 uint 里的8~15bit
        // byte byteD 存储在 uint 里的0~7bit
        static public void SplitByte(uint uCode, ref Byte sCodeA, ref Byte sCodeB, ref Byte sCodeC, ref Byte sCodeD)
        {
            // A
            UInt16 tSplit16_A = (UInt16)((uCode >> 24) & 0X000000FF);

            // B
            UInt16 tSplit16_B = (UInt16)((uCode >> 16) & 0X000000FF);

            // C
            UInt16 tSplit16_C = (UInt16)((uCode >> 8) & 0X000000FF);

            // D
            UInt16 tSplit16_D = (UInt16)((uCode >> 0) & 0X000000FF);


            // Same field extraction as the sbyte overload, but the values stay in 0–255.
            sCodeA = (byte)tSplit16_A;
            sCodeB = (byte)tSplit16_B;
            sCodeC = (byte)tSplit16_C;
            sCodeD = (byte)tSplit16_D;
        }

        // 解码1个uint为2个short
        // ushort byteA 存储在 uint 里的高16bit
        // ushort byteB 存储在 uint 里的低16bit
        static public void SplitShort(uint uCode, ref UInt16 sHighCode, ref UInt16 sLowCode)
        {
            // Inverse of SpellInt(ushort, ushort): the high half returns the first argument and
            // the low half the second.
            sHighCode = (UInt16)((uCode >> 16) & 0X0000FFFF);
            sLowCode = (UInt16)((uCode >> 0) & 0X0000FFFF);
        }
        #endregion

        /// <summary>
        /// 时间格式化
        /// </summary>
        static public String GetIntTime(Int32 iNum, String strFormat = "#0")
        {
            // Values from 0 to 99 are zero-padded to two digits, so 5 gives "05", and strFormat is
            // ignored for them; other values, including negatives, use strFormat, so 123 with "#0"
            // gives "123".
            if (iNum >= 0 && iNum < 100)
                return String.Format("{0:D2}", iNum);

            return iNum.ToString(strFormat);
        }
    }
}
