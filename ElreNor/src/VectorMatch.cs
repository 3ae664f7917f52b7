/*
 * Two-dimensional vector helpers on PointF: sum, difference, scaling, dot product, squared and
 * true length, and unit vector, each returning a new value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;

namespace ElreNor
{
    #region VectorMatch
    public class VectorMatch
    {
        public static PointF ccpAdd(PointF v1, PointF v2)
        {
            return new PointF(v1.X + v2.X, v1.Y + v2.Y);
        }
        public static PointF ccpSub(PointF v1, PointF v2)
        {
            return new PointF(v1.X - v2.X, v1.Y - v2.Y);
        }
        public static PointF ccpMult(PointF v, float s)
        {
            return new PointF(v.X * s, v.Y * s);
        }
        public static float ccpDot(PointF v1, PointF v2)
        {
            return v1.X * v2.X + v1.Y * v2.Y;
        }
        public static float ccpLengthSQ(PointF v)
        {
            return ccpDot(v, v);
        }

        public static float ccpLength(PointF v)
        {
            return (float)(Math.Sqrt(ccpLengthSQ(v)));
        }
        /// <summary>
        /// Divides by the length, so (3,4), whose length is 5, becomes (0.6,0.8); a zero vector
        /// gives NaN components.
        /// </summary>
        public static PointF ccpNormalize(PointF v)
        {
            return ccpMult(v, 1 / ccpLength(v));
        }
    }
    #endregion
}
