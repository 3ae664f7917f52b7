/*
 * Draws a TextBox itself: each paint stretches an embedded bitmap over the control and writes the
 * text top-left through StaticMethod.DrawText. Each invalidation reapplies a rounded-rectangle
 * window region through Win32 calls. The inset and corner radius start at 0 and are not changed
 * here, so the region is the full client rectangle.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace ElreNor
{
    public class MyTextBox : TextBox
    {
        #region variable
        private int _RegionSpace = 0;
        private int _RgnRadius = 0;
        protected readonly Bitmap BgImg = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BtnListViewPanelDark.png");
        #endregion
        #region construct function
        public MyTextBox()
        {
            // A failure while setting styles or making the bitmap transparent is swallowed, and
            // the control is still created.
            try
            {
                //以下语句用来解决绘图是图形闪烁问题
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                BgImg.MakeTransparent(Color.Transparent);
            }
            catch { }
        }
        #endregion
        #region Override Function
        /// <summary>
        /// 重叠绘图事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // The region is rebuilt before the base call, so a resize, which invalidates under
            // ResizeRedraw, picks up the new size.
            SetReion();
            base.OnInvalidated(e);
        }
        /// <summary>
        /// 重绘事件，要绘出自己的控件图像
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            this.SuspendLayout();
            try
            {
                Graphics graphics = e.Graphics; // 获取Graphics对象
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                //
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                graphics.DrawImage(BgImg, rect);
                StaticMethod.DrawText(this.Text, this.Font, ref graphics, ref rect, this.ForeColor, this.RightToLeft, ContentAlignment.TopLeft);
            }
            catch { }
            // This line still runs when drawing throws, because the catch above is empty, and
            // false skips an immediate layout pass.
            this.ResumeLayout(false);
        }
        #endregion
        #region Public function

        /// <summary>
        /// 设置控件的窗口区域为圆角矩形
        /// </summary>
        public void SetReion()
        {
            int rgn = Win32.CreateRoundRectRgn(_RegionSpace, _RegionSpace, this.ClientRectangle.Width - _RegionSpace, this.ClientRectangle.Height - _RegionSpace, _RgnRadius, _RgnRadius);
            // Once SetWindowRgn succeeds the system owns the region, so the handle is not deleted
            // here, and each call creates a new one.
            Win32.SetWindowRgn(this.Handle, rgn, true); // 设定窗口区域
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BgImg.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
