using System.Drawing;

namespace ElreNor
{
    /// <summary>
    /// 在矩形内按对齐方式放置给定大小的内容
    /// </summary>
    public class ImageDrawRect
    {
        private const ContentAlignment AnyRight = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
        private const ContentAlignment AnyCenter = ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;
        private const ContentAlignment AnyBottom = ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight;
        private const ContentAlignment AnyMiddle = ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight;

        /// <summary>
        /// 水平对齐：返回的矩形宽度为 size 的宽度，左、中、右放在 rect 内
        /// </summary>
        public static Rectangle HAlignWithin(Size size, Rectangle rect, ContentAlignment align)
        {
            if ((align & AnyRight) != 0)
            {
                rect.X += rect.Width - size.Width;
            }
            else if ((align & AnyCenter) != 0)
            {
                rect.X += (rect.Width - size.Width) / 2;
            }
            rect.Width = size.Width;
            return rect;
        }

        /// <summary>
        /// 垂直对齐：返回的矩形高度为 size 的高度，上、中、下放在 rect 内
        /// </summary>
        public static Rectangle VAlignWithin(Size size, Rectangle rect, ContentAlignment align)
        {
            if ((align & AnyBottom) != 0)
            {
                rect.Y += rect.Height - size.Height;
            }
            else if ((align & AnyMiddle) != 0)
            {
                rect.Y += (rect.Height - size.Height) / 2;
            }
            rect.Height = size.Height;
            return rect;
        }
    }
}
