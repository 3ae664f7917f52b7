/*
 * Builds GraphicsPath outlines shifted by a pixel offset: an ellipse whose top-left corner moves
 * in, or a polygon whose vertices move sideways off their edges. GetOffSetGraphicsPath passes its
 * points to GetOffSetPolygonPtArray, which does the vector math through VectorMatch, and wraps the
 * result in a new path.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace ElreNor
{
    /// <summary>
    /// 算法接口类
    /// </summary>
    public class CalculateShape
    {
        /// <summary>
        /// 根据图形当前点拉伸一个空的图形，通常用来配合动画效果得到一个扩展矩形
        /// </summary>
        /// <param name="offSet"></param>
        /// <returns></returns>
        public static GraphicsPath GetCircleOffSetGraphicsPath(int offSet, int x, int y, int circleWidth, int circleHeight)
        {
            GraphicsPath core = new GraphicsPath();
            // Only the top-left edge moves, because the right edge stays at x + circleWidth: x =
            // 0, width 100, offSet 10 spans 10 to 100.
            core.AddEllipse(x + offSet, y + offSet, circleWidth - offSet, circleHeight - offSet);
            return core;
        }
        /// <summary>
        /// 根据图形当前点拉伸一个空的图形，通常用来配合动画效果得到一个扩展矩形
        /// </summary>
        /// <param name="offSet"></param>
        /// <param name="ptArray"></param>
        /// <returns></returns>
        public static GraphicsPath GetOffSetGraphicsPath(int offSet, Point[] ptArray)
        {
            GraphicsPath core = new GraphicsPath();
            Point[] corePtArray = GetOffSetPolygonPtArray(offSet, ptArray);
            core.AddPolygon(corePtArray);
            return core;
        }

        /// <summary>
        /// 根据图形当前点拉伸一个空的图形，通常用来配合动画效果得到一个扩展矩形
        /// </summary>
        /// <param name="offSet"></param>
        /// <param name="ptArray"></param>
        /// <returns></returns>
        public static System.Drawing.Point[] GetOffSetPolygonPtArray(int offSet, Point[] ptArray)
        {
            System.Drawing.Point[] revPositivePtArray = new Point[ptArray.Length];
            for (int i = 0; i < ptArray.Length; i++)
            {
                // Reversing the order swaps which side the loop below pushes points toward, and
                // the returned array keeps this reversed order.
                revPositivePtArray[ptArray.Length - 1 - i] = ptArray[i];
            }
            System.Drawing.Point[] newOffSetPtArray = new Point[ptArray.Length];
            int num = revPositivePtArray.Length;
            for (int i = 0; i < revPositivePtArray.Length; i++)
            {

                PointF v1 = VectorMatch.ccpSub(revPositivePtArray[i], revPositivePtArray[(i - 1 + num) % num]);
                PointF v2 = VectorMatch.ccpSub(revPositivePtArray[(i + 1) % num], revPositivePtArray[i]);

                //将两个边的向量正则化
                v1 = VectorMatch.ccpNormalize(v1);
                v2 = VectorMatch.ccpNormalize(v2);

                PointF v = VectorMatch.ccpMult(VectorMatch.ccpAdd(v1, v2), 0.5f);//得到点的角平分线方向的向量：(v1+v2)/2
                PointF px = VectorMatch.ccpSub(v2, v);
                px = VectorMatch.ccpNormalize(px);
                // A positive cross product marks a left turn, and flipping px here makes vertices
                // on left and right turns alike move to the right of the travel direction.
                if ((v1.X * v2.Y - v1.Y * v2.X) > 0)
                {
                    px = VectorMatch.ccpMult(px, -1);
                }
                // Dividing by |v|, the cosine of half the turn, keeps both adjoining edges offSet
                // away: at a square corner |v| is about 0.707, so the vertex moves about 1.41 ×
                // offSet.
                PointF newPoint = VectorMatch.ccpAdd(revPositivePtArray[i], VectorMatch.ccpMult(px, offSet / VectorMatch.ccpLength(v)));

                newOffSetPtArray[i] = new Point((int)newPoint.X, (int)newPoint.Y);
            }
            return newOffSetPtArray;
        }
    }
}
