/*
 * Draws a button clipped to a four-point trapezoid, with corner coordinates given in the
 * background image's pixel space and scaled to the control's size. Mouse events set a visual state
 * and invalidate. Each invalidation applies the trapezoid as the window region via Win32, and
 * OnPaint chooses the dark or light embedded image and its overlays by that state. OnSizeChanged
 * recomputes the corners, so the region and overlays follow at the next repaint. Two read-only
 * properties report the current width and height scales against the dark image.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElreNor
{
    [ToolboxBitmap(typeof(System.Windows.Forms.Button))]
    public class ToolIconButton : Button
    {
        /// <summary>
        /// Win32 WINDING fill mode for CreatePolygonRgn.
        /// </summary>
        const int Winding = 2;

        /// <summary>
        /// Plain pass-through to the base BackColor; sealing stops subclasses from overriding it.
        /// </summary>
        public sealed override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// Corner points in control pixels, set by SetReion's first call and replaced on every size
        /// change; both region creation and the paint overlays read them.
        /// </summary>
        System.Drawing.Point[] _ptArray;

        public const int FormWidth = 130;
        public const int FormHeight = 36;

        private string strDarkImg = "ElreNor.Image.FormCtrlImg.BtnToolIconDark.png";
        private string strLightImg = "ElreNor.Image.FormCtrlImg.BtnToolIconLight.png";

        /// <summary>
        /// Hold the last values returned by FWidthScale and HeightScale.
        /// </summary>
        private float _mFWidthScale;
        private float _mFHeightScale;
        /// <summary>
        /// Scales used to place the corners, set by SetReion and OnSizeChanged.
        /// </summary>
        private float _widthScale;
        private float _heightScale;

        /// <summary>
        /// Starts at MouseLeave, which fills the area overlay behind the dark image.
        /// </summary>
        private State _state = State.MouseLeave;
        /// <summary>
        /// Public and replaceable; its size sets the scales, it is drawn in the Leave, Enable and
        /// Disable states, and Dispose disposes whatever bitmap it holds then.
        /// </summary>
        public Bitmap BtnNormalStateBgImg
            = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BtnToolIconDark.png");
        /// <summary>
        /// Drawn in the Enter, Down and Up states; it must stay non-null for anything to paint.
        /// </summary>
        public Bitmap BtnLightStateBgImg
            = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BtnToolIconLight.png");
        private readonly GraphicsPath _path = new GraphicsPath();

        /// <summary>
        /// True until SetReion first builds the corners; size changes rebuild them without
        /// resetting this flag.
        /// </summary>
        private bool _mBIsFirstSetReion = true;

        public ToolIconButton()
        {
            try
            {
                // UserPaint sends all drawing to OnPaint, and ResizeRedraw invalidates on resize
                // so the region is reapplied with the recomputed corners.
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.ResizeRedraw, true);

                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            }
            catch
            { }
        }

        #region ---OnMouse_Enter/Leave/Down/Up_---
        protected override void OnMouseEnter(EventArgs e)
        {
            _state = State.MouseEnter;
            Invalidate();

            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            _state = State.MouseLeave;
            Invalidate();

            base.OnMouseLeave(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Non-left presses only raise MouseDown.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                base.OnMouseDown(e);
                return;
            }

            // Only a press that includes the left button reaches here, because of the bitwise test
            // above.
            _state = State.MouseDown;
            Invalidate();

            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Any release repaints, but only a left release moves to MouseUp, which draws the glow
            // over the light image.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                _state = State.MouseUp;

            Invalidate();
            base.OnMouseUp(e);
        }
        #endregion

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // Setting the region on each invalidation keeps the clip matched to the latest
            // corners.
            SetReion();
            base.OnInvalidated(e);
        }

        /// <summary>
        /// Recomputed on every read from the current width over the dark image width; for example,
        /// 130 over 260 gives 0.5. It needs a non-null dark image, because unlike SetReion it does
        /// not reload one.
        /// </summary>
        public float FWidthScale
        {
            get
            {
                float tfWidth = this.Width;
                float tfSizeWidth = BtnNormalStateBgImg.Width;
                _mFWidthScale = tfWidth / tfSizeWidth;
                return _mFWidthScale;
            }
        }

        /// <summary>
        /// Same as FWidthScale but for height; a 36-high control over a 72-high image gives 0.5.
        /// </summary>
        public float HeightScale
        {
            get
            {
                float tfHeight = this.Height;
                float tfSizeHeight = BtnNormalStateBgImg.Height;
                _mFHeightScale = tfHeight / tfSizeHeight;
                return _mFHeightScale;
            }
        }

        /// <summary>
        /// Builds the scaled trapezoid only on the first call, then on every call creates a polygon
        /// region from the current corners and sets it as the window region with a redraw. For
        /// example, a 130 by 36 control over a 260 by 72 image gives both scales 0.5, so corner
        /// (405, 72) maps to (202, 36) because the int cast truncates 202.5.
        /// </summary>
        public void SetReion()
        {
            if (_mBIsFirstSetReion)
            {
                float tfWidth = this.Width;
                float tfHeight = this.Height;

                // Reload both images if either is null, since the dark image's size supplies the
                // divisors below.
                if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null)
                {
                    BtnNormalStateBgImg = ImageObject.GetResBitmap(strDarkImg);
                    BtnLightStateBgImg = ImageObject.GetResBitmap(strLightImg);
                }
                float tfSizeWidth = BtnNormalStateBgImg.Width;
                float tfSizeHeight = BtnNormalStateBgImg.Height;
                _widthScale = tfWidth / tfSizeWidth;
                _heightScale = tfHeight / tfSizeHeight;

                _ptArray = new[]
                               {
                                   new Point((int)(1 * _widthScale), (int)(1 * _heightScale)),
                                   new Point((int)(325 * _widthScale), (int) (1 * _heightScale)),
                                   new Point((int)(405 * _widthScale), (int) (72 * _heightScale)),
                                   new Point((int)(78 * _widthScale), (int) (72 * _heightScale))
                               };
                
                _path.AddPolygon(_ptArray);
                _mBIsFirstSetReion = false;
            }
            var hr = Win32.CreatePolygonRgn(_ptArray, _ptArray.Length, Winding);
            // Reading Handle creates the window handle if needed; after SetWindowRgn succeeds the
            // system owns the region, so it is not deleted here.
            Win32.SetWindowRgn(this.Handle, hr, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Paired with ResumeLayout(false) in the finally block, which also runs after an early
            // return.
            SuspendLayout();
            try
            {
                // Without both images nothing is drawn.
                if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null) return;
                // Disabled shows Disable; enabled again, the button shows Enable.
                if (!this.Enabled) _state = State.Disable;
                else if (_state == State.Disable) _state = State.Enable;

                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                // The images are stretched over the whole client area; no background is painted
                // first.
                var rect = new Rectangle(0, 0, Width, Height);

                // Only a zero-by-zero control equals Rectangle.Empty and skips drawing.
                if (rect == Rectangle.Empty) return;

                // Glow overlay: a vertical fade from translucent blue to fully transparent over
                // the path CalculateShape derives from the corners with argument 3.
                GraphicsPath tokGraphicsPathShadowOfLight = CalculateShape.GetOffSetGraphicsPath(3, _ptArray);
                LinearGradientBrush toolShadowOfLight = new LinearGradientBrush(rect,
                                                                        Color.FromArgb(85, Color.DodgerBlue),
                                                                        Color.FromArgb(0, Color.White),
                                                                        LinearGradientMode.Vertical);
                // Area overlay also uses argument 3, with a radial brush from a near-black centre
                // to white edges.
                GraphicsPath tokGraphicsPathOfArea = CalculateShape.GetOffSetGraphicsPath(3, _ptArray);
                var toolOfAreaBrush = new PathGradientBrush(tokGraphicsPathOfArea)
                {
                    CenterColor = ControlPaint.DarkDark(Color.Black),
                    SurroundColors = new[] { Color.White }
                };

                // Leave fills the area overlay and then draws the dark image over it, while Enable
                // and Disable draw the dark image first and fill the overlay on top before the
                // text; Enter and Up add the glow after the light image and text, and Down has no
                // overlay.
                switch (_state)
                {
                    case State.MouseEnter:
                        g.DrawImage(BtnLightStateBgImg, rect);
                        StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                        g.FillPath(toolShadowOfLight, tokGraphicsPathShadowOfLight);
                        break;
                    case State.MouseDown:
                        g.DrawImage(BtnLightStateBgImg, rect);
                        StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                        break;
                    case State.MouseLeave:
                        g.FillPath(toolOfAreaBrush, tokGraphicsPathOfArea);
                        g.DrawImage(BtnNormalStateBgImg, rect);
                        StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                        break;
                    case State.MouseUp:
                        g.DrawImage(BtnLightStateBgImg, rect);
                        StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                        g.FillPath(toolShadowOfLight, tokGraphicsPathShadowOfLight);
                        break;
                    case State.Enable:
                        g.DrawImage(BtnNormalStateBgImg, rect);
                        g.FillPath(toolOfAreaBrush, tokGraphicsPathOfArea);
                        StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                        break;
                    case State.Disable:
                        g.DrawImage(BtnNormalStateBgImg, rect);
                        g.FillPath(toolOfAreaBrush, tokGraphicsPathOfArea);
                        StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                        break;
                }
                // The paths and brushes are rebuilt on every paint and released after the chosen
                // state is drawn.
                tokGraphicsPathShadowOfLight.Dispose();
                toolShadowOfLight.Dispose();
                tokGraphicsPathOfArea.Dispose();
                toolOfAreaBrush.Dispose();
            }
            catch
            {
            }
            finally
            {
                // Runs even after an early return or when drawing throws.
                ResumeLayout(false);
            }
        }

        /// <summary>
        /// Recomputes the scales and corners before calling base, whose size handling triggers the
        /// resize invalidation, so SetReion then applies the new points.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            float tfWidth = this.Width;
            float tfHeight = this.Height;
            if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null)
            {
                BtnNormalStateBgImg = ImageObject.GetResBitmap(strDarkImg);
                BtnLightStateBgImg = ImageObject.GetResBitmap(strLightImg);
            }
            float tfSizeWidth = BtnNormalStateBgImg.Width;
            float tfSizeHeight = BtnNormalStateBgImg.Height;
            _widthScale = tfWidth / tfSizeWidth;
            _heightScale = tfHeight / tfSizeHeight;
            _ptArray = new[]
                               {
                                   new Point((int)(1 * _widthScale), (int)(1 * _heightScale)),
                                   new Point((int)(325 * _widthScale), (int) (1 * _heightScale)),
                                   new Point((int)(405 * _widthScale), (int) (72 * _heightScale)),
                                   new Point((int)(78 * _widthScale), (int) (72 * _heightScale))
                               };
            base.OnSizeChanged(e);
        }
        /// <summary>
        /// Disposes the bitmaps the public fields hold at this point, including ones assigned from
        /// outside, so such bitmaps must not be shared with other controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BtnNormalStateBgImg.Dispose();
                BtnLightStateBgImg.Dispose();
                _path.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
