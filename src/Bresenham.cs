/*
 * Returns the integer grid points along a straight line between two points, endpoints included, by
 * stepping one unit along the longer axis and moving the other axis when an error term reaches
 * zero. All working values live in static fields that each call overwrites.
 */
using System.Collections.Generic;
using System;

public class Bresenham
{
    private static int y;
    private static int dx;
    private static int dy;
    private static int unitX;
    private static int unitY;
    private static int fabs_dx;
    private static int fabs_dy;
    private static int e;
    private static int i;
    private static int x0;
    private static int y0;
    private static int x1;
    private static int y1;
    private static int x = 0;

    private static int Signum(int val)
    {
        if (val > 0)
        {
            return 1;
        }
        if (val < 0)
        {
            return -1;
        }
        return 0;
    }

    //从UnityEngine.Vector2转换
    public static List<IntVector2> Line(UnityEngine.Vector2 v1, UnityEngine.Vector2 v2)
    {
        return Line(new IntVector2(v1), new IntVector2(v2));
    }
    //输入是两点的整数坐标，输出是两点的直线的经过点的整数坐标
    public static List<IntVector2> Line(IntVector2 v1, IntVector2 v2)
    {
        List<IntVector2> lst = new List<IntVector2>();
        lst.Clear();
        //以下程序的意思很明显，分为斜率绝对值大于1和小于1两种情况，每种情况下，都根据是否大于零来进行单位矢量的判断。
        x0 = v1.x;
        y0 = v1.y;
        x1 = v2.x;
        y1 = v2.y;
        dx = x1 - x0;
        dy = y1 - y0;
        fabs_dx = Math.Abs(dx);
        fabs_dy = Math.Abs(dy);
        //计算单位矢量
        if (fabs_dx != 0)
        {
            unitX = dx / fabs_dx;
        }
        else
        {
            unitX = 0;
        }
        if (fabs_dy != 0)
        {
            unitY = dy / fabs_dy;
        }
        else
        {
            unitY = 0;
        }
        //为画线进行初始化
        x = x0;
        y = y0;

        // Equal spans take the y branch. For (0,0) to (3,1), fabs_dx is 3 and fabs_dy is 1, so x
        // is the stepping axis.
        if (fabs_dx > fabs_dy)
        {
            //以x轴为递增画点
            e = -fabs_dx;
            // This makes fabs_dx+1 points. For (0,0) to (3,1), e goes -3, -1, 1 (y steps, e
            // becomes -5), -3, giving (0,0), (1,0), (2,1), (3,1).
            for (i = 0; i <= fabs_dx; i++)
            {
                lst.Add(new IntVector2(x, y));
                x = x + unitX;
                e = e + 2 * fabs_dy;
                if (e >= 0)
                {
                    y = y + unitY;
                    e = e - 2 * fabs_dx;
                }
            }
        }
        else
        {
            //以y轴为递增画点
            e = -fabs_dy;
            for (i = 0; i <= fabs_dy; i++)
            {
                //画点
                lst.Add(new IntVector2(x, y));
                y = y + unitY;
                e = e + 2 * fabs_dx;
                if (e >= 0)
                {
                    x = x + unitX;
                    e = e - 2 * fabs_dy;
                }
            }
        }
        return lst;
    }
}
