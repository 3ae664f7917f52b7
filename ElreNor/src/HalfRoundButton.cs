/*
 * Draws a Windows Forms button as a slanted four-corner shape, switching between a dark and a
 * light embedded bitmap according to mouse and enabled state. The mouse overrides store the new
 * look in the shared _state field and call Invalidate. OnInvalidated then reapplies the window
 * region through SetReion, and OnPaint draws the bitmap, the text and an optional overlay for that
 * state. SetReion computes the corners and _path on its first run, and OnSizeChanged recomputes
 * the corners on every resize. The corners come from fixed coordinates in the background bitmap's
 * pixel space, multiplied by the ratio of control size to bitmap size.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace ElreNor
{
    public class HalfRoundButton : Button
    {
        /// <summary>
        /// Passed as the polygon fill-mode argument to CreatePolygonRgn when SetReion builds the
        /// window region.
        /// </summary>
        private const int Winding = 2;
        public const int FormWidth = 130;
        public const int FormHeight = 36;
        /// <summary>
        /// Four region corners in control pixels. They are written by OnSizeChanged and by the
        /// first SetReion call, and both SetReion and OnPaint read them, so one of those writers
        /// must run before either reader.
        /// </summary>
        private Point[] _ptArray;
        /// <summary>
        /// Control width divided by bitmap width. For example, a 130-pixel control over a bitmap
        /// 260 pixels wide would give 0.5.
        /// </summary>
        private float _widthScale;
        private float _heightScale;
        /// <summary>
        /// Starting at MouseLeave makes the first paint use the dark bitmap.
        /// </summary>
        private State _state = State.MouseLeave;
        /// <summary>
        /// Resource names used to reload both bitmaps whenever either public bitmap field is found
        /// null.
        /// </summary>
        private string strDarkImg = "ElreNor.Image.FormCtrlImg.BtnHalf_RoundDark.png";
        private string strLightImg = "ElreNor.Image.FormCtrlImg.BtnHalf_RoundLight.png";

        /// <summary>
        /// Public and writable, so callers may replace the images. SetReion and OnSizeChanged
        /// reload from the resource names if either one is null.
        /// </summary>
        public Bitmap BtnNormalStateBgImg = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BtnHalf_RoundDark.png");
        public Bitmap BtnLightStateBgImg = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BtnHalf_RoundLight.png");

        /// <summary>
        /// Gets the polygon once in SetReion and is disposed with the control. OnPaint works from
        /// _ptArray instead.
        /// </summary>
        private readonly GraphicsPath _path = new GraphicsPath();
        /// <summary>
        /// Stays true until SetReion has built the corners and _path once. Later calls go straight
        /// to applying the region.
        /// </summary>
        private bool _mBIsFirstSetReion = true;
        public HalfRoundButton()
        {
            try
            {
                // UserPaint routes all drawing through OnPaint, and the double-buffer flags keep
                // state switches from flickering. Any exception from SetStyle is swallowed.
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            }
            catch
            {
                // ignored
            }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            // Each mouse handler records the state and invalidates before raising the base event,
            // so the next paint shows the new look.
            _state = State.MouseEnter;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            _state = State.MouseLeave;
            Invalidate();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Non-left presses only raise MouseDown.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The Left flag is tested with a mask, so a press that includes the left button
            // together with others still counts as a left press.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                base.OnMouseDown(e);
                return;
            }
            _state = State.MouseDown;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Every release repaints, but only a left release changes the state. After a right
            // click, _state keeps its earlier value.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                _state = State.MouseUp;
            }
            Invalidate();
            base.OnMouseUp(e);
        }


        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // Runs on every invalidation, so the window region is rebuilt from the current
            // _ptArray after each state change or resize.
            SetReion();
            base.OnInvalidated(e);
        }

        public void SetReion()
        {
            if (_mBIsFirstSetReion)
            {
                // For example, with _widthScale 0.5 the corner at image x 280 lands at control x
                // 140. The int casts truncate any fraction.
                var tmpWidth = Width;
                var tmpHeight = Height;
                if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null)
                {
                    BtnNormalStateBgImg = ImageObject.GetResBitmap(strDarkImg);
                    BtnLightStateBgImg = ImageObject.GetResBitmap(strLightImg);
                }
                var bgWidth = BtnNormalStateBgImg.Width;
                var bgHeight = BtnNormalStateBgImg.Height;
                _widthScale = (float)tmpWidth / bgWidth;
                _heightScale = (float)tmpHeight / bgHeight;
               _ptArray = new[]{new Point((int)(61 * _widthScale), (int)(0 * _heightScale)),
                                 new Point((int)(280 * _widthScale), (int)(0 * _heightScale)),
                                 new Point((int)(217 * _widthScale), (int)(65 * _heightScale)),
                                 new Point((int)(0 * _widthScale), (int)(65 * _heightScale)),
                                 };
              
                // The polygon goes into _path only on this first pass, because clearing the flag
                // keeps it from being added again.
                _path.AddPolygon(_ptArray);
                _mBIsFirstSetReion = false;
            }

            // Turns the current corners into a GDI region and gives it to the window. With the
            // redraw argument true, the window is repainted after the change.
            var hRgn = Win32.CreatePolygonRgn(_ptArray, _ptArray.Length, Winding);
            Win32.SetWindowRgn(Handle, hRgn, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            SuspendLayout();
            try
            {
                // If either bitmap is null, the base painting runs instead of the custom look.
                if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null)
                {
                    base.OnPaint(e);
                    return;
                }
                // Disable gives way to Enable once the control is enabled again.
                if (!Enabled)
                {
                    _state = State.Disable;
                }
                else if (_state == State.Disable)
                {
                    _state = State.Enable;
                }
                var g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                var rect = new Rectangle(0, 0, Width, Height);
                // The background is painted before the bitmap so that a transparent back colour
                // shows beneath it.
                InvokePaintBackground(this, new PaintEventArgs(g, rect));
                // Because the rectangle's location is always 0,0, it equals Rectangle.Empty only
                // when both Width and Height are 0.
                if (rect == Rectangle.Empty)
                {
                    return;
                }

                // Both paths come from CalculateShape.GetOffSetGraphicsPath on the current
                // corners, with 3 and 2 as the first argument. They are rebuilt on each paint so
                // they follow any resize.
                var gp = CalculateShape.GetOffSetGraphicsPath(3, _ptArray);
                // Fades vertically across the control from DodgerBlue at alpha 85 at the top to
                // fully transparent white at the bottom.
                var backLinearGradient = new LinearGradientBrush(rect, Color.FromArgb(85, Color.DodgerBlue), Color.FromArgb(0, Color.White), LinearGradientMode.Vertical);
                var areaPath2 = CalculateShape.GetOffSetGraphicsPath(2, _ptArray);
                // Radial fill with a dark red centre shading to gray, used only in the Enable and
                // Disable looks.
                var radialgrad = new PathGradientBrush(areaPath2) { CenterColor = ControlPaint.DarkDark(Color.Red), SurroundColors = new[] { Color.Gray } };
                // Hover and release draw the light bitmap with the blue gradient over the text,
                // and a press draws the light bitmap with no overlay. Leave draws the dark bitmap.
                // Enable and Disable fill the radial path first, so the dark bitmap covers it
                // wherever the bitmap is opaque.
                switch (_state)
                {
                    case State.MouseEnter: //鼠标移过
                        {
                            g.DrawImage(BtnLightStateBgImg, rect);
                            StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                            g.FillPath(backLinearGradient, gp);
                            break;
                        }
                    case State.MouseDown: //按下
                        {
                            g.DrawImage(BtnLightStateBgImg, rect);
                            StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                            break;
                        }
                    case State.MouseLeave: //未选中
                        {
                            g.DrawImage(BtnNormalStateBgImg, rect);
                            StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                            break;
                        }
                    case State.MouseUp: //弹起
                        {
                            g.DrawImage(BtnLightStateBgImg, rect);
                            StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                            g.FillPath(backLinearGradient, gp);
                            break;
                        }
                    case State.Enable: //可用
                        {
                            g.FillPath(radialgrad, areaPath2);
                            g.DrawImage(BtnNormalStateBgImg, rect);
                            StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                            break;
                        }
                    case State.Disable: //禁用
                        {
                            g.FillPath(radialgrad, areaPath2);
                            g.DrawImage(BtnNormalStateBgImg, rect);
                            StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                            break;
                        }
                }
                // The brushes and paths are created on every paint and released here once drawing
                // ends.
                gp.Dispose();
                backLinearGradient.Dispose();
                areaPath2.Dispose();
                radialgrad.Dispose();
            }
            catch
            {
                // ignored
            }
            finally
            {
                // Runs in finally, so the SuspendLayout at the top is balanced even after an early
                // return. Passing false skips an immediate layout pass.
                ResumeLayout(false);
            }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            // Repeats the corner math of SetReion's first pass with the new size. Invalidate then
            // triggers OnInvalidated, which applies the rescaled region.
            var tmpWidth = Width;
            var tmpHeight = Height;
            if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null)
            {
                BtnNormalStateBgImg = ImageObject.GetResBitmap(strDarkImg);
                BtnLightStateBgImg = ImageObject.GetResBitmap(strLightImg);
            }

            var bgWidth = BtnNormalStateBgImg.Width;
            var bgHeight = BtnNormalStateBgImg.Height;
            _widthScale = (float)tmpWidth / bgWidth;
            _heightScale = (float)tmpHeight / bgHeight;
            _ptArray = new[]
            {
                new Point((int)(61 * _widthScale), (int)(0 * _heightScale)),
                new Point((int)(280 * _widthScale), (int)(0 * _heightScale)),
                new Point((int)(217 * _widthScale), (int)(65 * _heightScale)),
                new Point((int)(0 * _widthScale), (int)(65 * _heightScale)),
            };
            Invalidate();
            base.OnSizeChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
       
            if (disposing)
            {
                // Both bitmaps are disposed, including any that callers assigned, along with
                // _path.
                BtnNormalStateBgImg.Dispose();
                BtnLightStateBgImg.Dispose();
                _path.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
