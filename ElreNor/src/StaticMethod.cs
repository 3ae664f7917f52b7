/*
 * Text and edge drawing helpers shared by the custom buttons. DrawComboBoxText and
 * DrawBarrePanelText forward to DrawText, which measures the string, insets the caller's
 * rectangle, aligns a box of the measured size inside it and draws the string there.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;


namespace ElreNor
{
    public class StaticMethod
    {
        #region 重绘ComBoBox的Text的内容
        public static void DrawComboBoxText(string text, Font font, ref Graphics _graphics, ref Rectangle rect, Color foreColor, RightToLeft rightToLeft)
        {
            DrawText(text, font, ref _graphics, ref rect, foreColor, rightToLeft, System.Drawing.ContentAlignment.MiddleCenter);
        }
        #endregion
        //针对调整大小条上刷text
        public static void DrawBarrePanelText(string text, Font font, ref Graphics _graphics, ref Rectangle rect, Color foreColor, RightToLeft rightToLeft, ContentAlignment textAlign)
        {
            DrawText(text, font, ref _graphics, ref rect, foreColor, rightToLeft, textAlign);
        }

        /// <summary>
        /// Measures within the full rect, then shrinks the caller's rect by 4 pixels per side
        /// through ref, so a 117 by 41 rect at (0,0) becomes 109 by 33 at (4,4). HotkeyPrefix.Show
        /// hides each '&amp;' and underlines the next character, both when measuring and when
        /// drawing.
        /// </summary>
        public static void DrawText(string text, Font font, ref Graphics _graphics, ref Rectangle rect, Color foreColor, RightToLeft rightToLeft, System.Drawing.ContentAlignment textAlign)
        {
            Brush brush;
            Size sz;
            StringFormat strFormat;
            using (strFormat = new StringFormat())
            {
                strFormat.HotkeyPrefix = HotkeyPrefix.Show;
                var outSize  = _graphics.MeasureString(text, font,
                                                new SizeF(rect.Width, rect.Height),
                                                strFormat);
                // Rounds each dimension up, so 50.2 by 14.7 becomes 51 by 15.
                sz = Size.Ceiling(outSize);
            }
            rect.Inflate(-4, -4);
            var helpRect = ImageDrawRect.HAlignWithin(sz, rect, textAlign);
            helpRect = ImageDrawRect.VAlignWithin(sz, helpRect, textAlign);
            strFormat = new StringFormat();
            strFormat.HotkeyPrefix = HotkeyPrefix.Show;
            // Only RightToLeft.Yes sets right-to-left order; Inherit is treated like No.
            if (rightToLeft == System.Windows.Forms.RightToLeft.Yes)
            {
                strFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            }
            brush = new SolidBrush(foreColor);
            _graphics.DrawString(text, font, brush, helpRect, strFormat);
            brush.Dispose();
            strFormat.Dispose();
        }

        /// <summary>
        /// Draws a 3-pixel green-yellow closed outline through the points and leaves the Graphics
        /// in AntiAlias smoothing after returning.
        /// </summary>
        public static void DrawEdge(Graphics _graphics, Point[] _ptArray)
        {
            Pen pen = new Pen(Color.GreenYellow, 3);
            _graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            _graphics.DrawPolygon(pen, _ptArray);
            pen.Dispose();
        }
    }
}
