/*
 * Draws a button clipped to a four-point trapezoid whose corners are fixed coordinates in the
 * background image's pixel space, scaled to the control's current size. Mouse overrides record a
 * hover or press state and invalidate. Every invalidation reapplies the trapezoid as the window
 * region through Win32, and OnPaint picks the dark or light image plus overlays from that state.
 * OnSizeChanged rebuilds the corner points so the next invalidation clips to the new size. Both
 * bitmaps come from embedded resources and are reloaded whenever either is found null.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElreNor
{
    [ToolboxBitmap(typeof(System.Windows.Forms.Button))]
    public class HookButton : Button
    {
        /// <summary>
        /// Win32 WINDING fill mode for CreatePolygonRgn.
        /// </summary>
        const int Winding = 2;

        /// <summary>
        /// Trapezoid corners in control pixels, built by SetReion's first call and rebuilt by
        /// OnSizeChanged; OnPaint derives its overlay paths from them and SetReion its window
        /// region.
        /// </summary>
        System.Drawing.Point[] _ptArray;
        /// <summary>
        /// Control size divided by the dark image size; for example, a 130-wide control over a
        /// 260-wide image gives 0.5.
        /// </summary>
        private float _widthScale;
        private float _heightScale;

        private string strDarkImg = "ElreNor.Image.FormCtrlImg.BtnHookDark.png";
        private string strLightImg = "ElreNor.Image.FormCtrlImg.BtnHookLight.png";
        /// <summary>
        /// Public and replaceable; its size sets the scales, OnPaint draws it in the Leave, Enable
        /// and Disable states, and Dispose disposes whatever bitmap it holds then.
        /// </summary>
        public Bitmap BtnNormalStateBgImg
            = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BtnHookDark.png");
        /// <summary>
        /// Drawn in the Enter, Down and Up states; it must stay non-null for anything to paint.
        /// </summary>
        public Bitmap BtnLightStateBgImg
            = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BtnHookLight.png");
        private readonly GraphicsPath _path = new GraphicsPath();

        /// <summary>
        /// True until SetReion first builds the corner points; OnSizeChanged rebuilds them without
        /// touching this flag.
        /// </summary>
        private bool _mBIsFirstSetReion = true;

        /// <summary>
        /// Starts as MouseLeave so the dark image shows until the pointer enters.
        /// </summary>
        State _state = State.MouseLeave;

        public const int FormWidth = 130;
        public const int FormHeight = 36;
        private const int ConstValue = 0;

        public HookButton()
        {
            try
            {
                // UserPaint routes all drawing through OnPaint, ResizeRedraw invalidates on every
                // resize so the region and overlays follow the new corners, and
                // SupportsTransparentBackColor permits a transparent BackColor.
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

        #region ---OnMouse(Enter/Leave/Down/Up)---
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
        /// <summary>
        /// Only the left button presses the button. Other buttons only raise MouseDown.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Bitwise test, so a press that includes the left button counts; a right or middle
            // press alone leaves the state and drawing unchanged.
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
            // Any release repaints, but only a left release moves to MouseUp, which draws like a
            // hover with the glow.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                _state = State.MouseUp;

            Invalidate();
            base.OnMouseUp(e);
        }
        #endregion

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // Reapplying the region on each invalidation keeps the clip in step with the points
            // OnSizeChanged rebuilt.
            SetReion();
            base.OnInvalidated(e);
        }

        /// <summary>
        /// Scales the image-space trapezoid to the control once, then on every call turns the
        /// current points into a polygon region and sets it as the window region with a redraw. For
        /// example, a 130 by 36 control over a 260 by 72 image gives both scales 0.5, so corner
        /// (277, 65) maps to (138, 32) because the int casts truncate 138.5 and 32.5.
        /// </summary>
        public void SetReion()
        {
            if (_mBIsFirstSetReion)
            {
                float tfWidth = this.Width;
                float tfHeight = this.Height;

                // Reload both images if either is null, since the dark image's width and height
                // are the divisors below.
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
                                   new Point((int)(1*_widthScale), (int)(1 * _heightScale)),
                                   new Point((int)(337 * _widthScale), (int)(1 * _heightScale)),
                                   new Point((int)(277 * _widthScale), (int)(65*_heightScale)),
                                   new Point((int)(60*_widthScale), (int)(65*_heightScale))
                               };
                _path.AddPolygon(_ptArray);
                _mBIsFirstSetReion = false;
            }

            Point[] tcpOffsetArray = GetOffSetArray(_ptArray);

            var hr = Win32.CreatePolygonRgn(tcpOffsetArray, tcpOffsetArray.Length, Winding);
            // Reading Handle creates the window handle if none exists yet; once SetWindowRgn
            // succeeds the system owns the region, so it is not deleted here.
            Win32.SetWindowRgn(this.Handle, hr, true);
        }

        public Point[] GetOffSetArray(Point[] ptArray)
        {
            Point[] tcpArray = new Point[ptArray.Length];
            tcpArray[0] = new Point(ptArray[0].X , ptArray[0].Y );
            tcpArray[1] = new Point(ptArray[1].X , ptArray[1].Y );
            tcpArray[2] = new Point(ptArray[2].X , ptArray[2].Y );
            tcpArray[3] = new Point(ptArray[3].X , ptArray[3].Y );

            return ptArray;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Layout stays suspended for the whole paint and is resumed without a layout pass in
            // the finally block.
            SuspendLayout();
            try
            {
                // Without both images nothing is drawn, not even the background.
                if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null) return;
                // Disabled shows Disable; enabled again, the button shows Enable.
                if (!this.Enabled) _state = State.Disable;
                else if (_state == State.Disable) _state = State.Enable;

                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                var rect = new Rectangle(ConstValue, ConstValue, this.Width, this.Height);

                // Runs this control's background painting over the full client rectangle before
                // any image, so transparent image pixels show that background.
                InvokePaintBackground(this, new PaintEventArgs(g, rect));

                // Only a zero-by-zero control equals Rectangle.Empty and skips drawing.
                if (rect == Rectangle.Empty) return;

                // Glow overlay: a top-to-bottom fade from translucent blue to fully transparent,
                // filled over the path CalculateShape derives from the corners with argument 3.
                GraphicsPath tokGraphicsPathShadowOfLight = CalculateShape.GetOffSetGraphicsPath(3, _ptArray);
                LinearGradientBrush toolShadowOfLight = new LinearGradientBrush(rect,
                                                                        Color.FromArgb(85, Color.DodgerBlue),
                                                                        Color.FromArgb(0, Color.White),
                                                                        LinearGradientMode.Vertical);
                // Area overlay uses argument 2 and a radial brush from a dark red centre to gray
                // edges; only Enable and Disable fill it, beneath the image.
                GraphicsPath tokGraphicsPathOfArea = CalculateShape.GetOffSetGraphicsPath(2, _ptArray);
                var toolOfAreaBrush = new PathGradientBrush(tokGraphicsPathOfArea)
                {
                    CenterColor = ControlPaint.DarkDark(Color.Red),
                    SurroundColors = new[] { Color.Gray }
                };

                // Enter and Up draw the light image, the text, then the glow on top; Down draws
                // the light image and text only; Leave draws the dark image and text.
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
                        g.DrawImage(BtnNormalStateBgImg, rect);
                        StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                        break;
                    case State.MouseUp:
                        g.DrawImage(BtnLightStateBgImg, rect);
                        StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                        g.FillPath(toolShadowOfLight, tokGraphicsPathShadowOfLight);
                        break;
                    case State.Enable:
                        g.FillPath(toolOfAreaBrush, tokGraphicsPathOfArea);
                        g.DrawImage(BtnNormalStateBgImg, rect);
                        StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                        break;
                    case State.Disable:
                        g.FillPath(toolOfAreaBrush, tokGraphicsPathOfArea);
                        g.DrawImage(BtnNormalStateBgImg, rect);
                        StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                        break;
                }
                // These GDI+ objects are created on every paint and released once the chosen state
                // has been drawn.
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
                // Also runs after an early return, so it always pairs with SuspendLayout.
                ResumeLayout(false);
            }
        }

        /// <summary>
        /// Recomputes the scales and corners before calling base, because the base size handling
        /// triggers the resize invalidation, whose SetReion call then clips to the new points.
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
                                   new Point((int)(1*_widthScale), (int)(1 * _heightScale)),
                                   new Point((int)(337 * _widthScale), (int)(1 * _heightScale)),
                                   new Point((int)(277 * _widthScale), (int)(65*_heightScale)),
                                   new Point((int)(60*_widthScale), (int)(65*_heightScale))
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
