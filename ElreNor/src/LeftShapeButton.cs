/*
 * Draws a Button as a slanted four-sided shape, using two embedded background images that change
 * with the mouse. Mouse handlers set the shared _state and invalidate. Every invalidation runs
 * SetReion, which clips the window to the polygon in _ptArray, and OnPaint then draws an image,
 * text and overlays chosen by _state. _ptArray is scaled from a 234 by 41 design to the control
 * size, first by SetReion on its first run and again by OnSizeChanged on each resize, but only
 * SetReion applies it to the window. The paths filled in OnPaint are also built from _ptArray.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;


namespace ElreNor
{
    public class LeftShapeButton : Button
    {
        /// <summary>
        /// Passed unchanged as the last argument to Win32.CreatePolygonRgn each time SetReion
        /// rebuilds the window region.
        /// </summary>
        private const int Winding = 2; //此处为转角尖角值:0齿轮 1圆角 2直角

        public const int FormWidth = 130;    //设置窗体的初始显示大小
        public const int FormHeight = 36;

        private Point[] _ptArray;

        /// <summary>
        /// Control size divided by design size; both scales are recomputed together whenever
        /// _ptArray is rebuilt.
        /// </summary>
        private float _widthScale; //横坐标缩放比
        private float _heightScale;//纵坐标缩放比

        /// <summary>
        /// The mouse handlers write this and OnPaint reads it and remaps Disable and Enable; a new
        /// button starts as MouseLeave, so it first paints the dark image.
        /// </summary>
        private State _state = State.MouseLeave;

        /// <summary>
        /// These hold the same names as the initializers below; SetReion and OnSizeChanged use them
        /// to reload both images if either field is null.
        /// </summary>
        string strDarkImg = "ElreNor.Image.FormCtrlImg.LeftShapeBtnDark.png";
        string strLightImg = "ElreNor.Image.FormCtrlImg.LeftShapeBtnLight.png";
        /// <summary>
        /// Loaded when each instance is constructed; null when the resource is absent, and while
        /// either image is null OnPaint draws nothing.
        /// </summary>
        public Bitmap BtnNormalStateBgImg = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.LeftShapeBtnDark.png");
        public Bitmap BtnLightStateBgImg = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.LeftShapeBtnLight.png");
        /// <summary>
        /// Receives the polygon once, on the first SetReion run, and is disposed with the control.
        /// </summary>
        private readonly GraphicsPath _path = new GraphicsPath();

        /// <summary>
        /// Any exception from the style setup or the BackColor assignment is swallowed, so
        /// construction goes on.
        /// </summary>
        public LeftShapeButton()
        {
            //paint
            try
            {
                // UserPaint makes OnPaint draw the whole control, and the double-buffer styles
                // paint off-screen so state changes do not flicker.
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                //各种重绘消息中改变正绘制的控件为双缓冲
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                // With StandardDoubleClick off, two quick clicks do not raise a DoubleClick event.
                SetStyle(ControlStyles.StandardDoubleClick, false);
                BackColor = System.Drawing.Color.Transparent;
            }
            catch
            { }
        }
        /// <summary>
        /// Only forwards to the base property; because it is sealed, no subclass override can run
        /// from the constructor's BackColor assignment.
        /// </summary>
        public sealed override System.Drawing.Color BackColor
        {
            set
            {
                base.BackColor = value;
            }
            get
            {
                return base.BackColor;
            }
        }

        /// <summary>
        /// Setting this does not invalidate, so the new state shows only at the next paint. While
        /// the control is disabled, OnPaint replaces it with Disable, and while enabled, Disable
        /// with Enable.
        /// </summary>
        public State LeftShapeButtonState
        {
            set { _state = value; }
            get { return _state; }
        }
        /// <summary>
        /// Each mouse handler updates _state before invalidating, so the repaint it queues already
        /// sees the new state.
        /// </summary>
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
        /// Presses of other buttons only raise the MouseDown event.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                base.OnMouseDown(e);
                return;
            }
            _state = State.MouseDown;
            Invalidate();
            base.OnMouseDown(e);
        }
        /// <summary>
        /// The repaint is queued for any button, but only a left-button release moves the state to
        /// MouseUp; a right-button release repaints the current state.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                _state = State.MouseUp;
            }
            Invalidate();
            base.OnMouseUp(e);
        }
        /// <summary>
        /// Runs SetReion on every invalidation, so the window region is re-created from the current
        /// _ptArray each time a repaint is requested.
        /// </summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            SetReion();
            base.OnInvalidated(e);
        }

        bool _mBIsFirstSetReion = true;
        /// <summary>
        /// Builds _ptArray and _path on the first call only, then on every call clips the window to
        /// _ptArray. With Width 117 and Height 41 the scales are 0.5 and 1, giving (0,1), (104,1),
        /// (117,41) and (11,41); truncation turns 1 * 0.5 into 0. Later calls reuse whatever
        /// _ptArray OnSizeChanged last set.
        /// </summary>
        public void SetReion()
        {
            if (_mBIsFirstSetReion)
            {
                var curWidth = Width;
                var curHeight = Height;
                if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null)
                {
                    BtnNormalStateBgImg = ImageObject.GetResBitmap(strDarkImg);
                    BtnLightStateBgImg = ImageObject.GetResBitmap(strLightImg);
                }
                // A fixed 234 by 41 design size, whereas OnSizeChanged divides by the dark image's
                // size; the two agree only when that image is 234 by 41.
                float oldWidth = 234;
                float oldHeight = 41;
                // An int divided by a float is float division, so the scales keep their fractions.
                _widthScale = curWidth / oldWidth;
                _heightScale = curHeight / oldHeight;
                _ptArray = new Point[]{
                              new Point((int)( 1 * _widthScale),  (int)( 1 * _heightScale)),
                              new Point((int)(208 * _widthScale), (int)( 1 * _heightScale)),
                              new Point((int)(234 * _widthScale), (int)(41 * _heightScale)),
                              new Point((int)( 22 * _widthScale), (int)(41 * _heightScale))
                };

                _path.AddPolygon(_ptArray);
                _mBIsFirstSetReion = false;
            }
            // Reading Handle creates the window handle here if it does not exist yet.
            var rn = Win32.CreatePolygonRgn(_ptArray, _ptArray.Length, Winding);
            Win32.SetWindowRgn(Handle, rn, true);
        }



        /// <summary>
        /// Chooses the image, text and overlay by _state, drawing over the whole control. Any
        /// exception inside is swallowed, and ResumeLayout still pairs with SuspendLayout on an
        /// early return.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            SuspendLayout();
            try
            {
                // Returns without drawing anything if either image failed to load.
                if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null)
                {
                    return;
                }
                //绘制控件变迁
                if (!Enabled)
                {
                    _state = State.Disable;
                }
                else if (_state == State.Disable)
                {
                    _state = State.Enable;
                }

                var graphics = e.Graphics;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;//高像素偏移质量,消除锯齿

                // Uses the whole control, not e.ClipRectangle, so a partial invalidation still
                // lays out the full image and text. Rectangle.Empty matches only a zero-size
                // rectangle at the origin.
                var clip = new Rectangle(0, 0, Width, Height);

                if (clip == Rectangle.Empty)
                {
                    return;
                }

                // Both paths come from _ptArray with offset argument 3; curPath takes the blue
                // tint and innerPath the dark radial fill.
                var curPath = CalculateShape.GetOffSetGraphicsPath(3, _ptArray);
                // Vertical blend from DodgerBlue at alpha 85 at the top of the control to fully
                // transparent white at the bottom.
                var bgBrush = new LinearGradientBrush(clip,
                    Color.FromArgb(85, Color.DodgerBlue),
                    Color.FromArgb(0, Color.White),
                    LinearGradientMode.Vertical);

                var innerPath = CalculateShape.GetOffSetGraphicsPath(3, _ptArray);
                // Shades from a very dark center to a white edge; filled only in the Enable and
                // Disable states.
                var pathGradBrush = new PathGradientBrush(innerPath)
                {
                    CenterColor = ControlPaint.DarkDark(Color.Black),
                    SurroundColors = new[] { Color.White }
                };


                // MouseEnter and MouseUp draw the light image with a blue tint painted after the
                // text, so the tint also covers the text. MouseDown shows the light image
                // untinted, and MouseLeave, Enable and Disable use the dark image.
                switch (_state)
                {
                    case State.MouseEnter:
                        graphics.DrawImage(BtnLightStateBgImg, clip);
                        // DrawText shrinks clip by 4 pixels per side through ref; nothing after it
                        // in these cases reads clip, so the later fills are unaffected.
                        StaticMethod.DrawText(
                              Text,
                              Font,
                              ref graphics,
                              ref clip,
                              ForeColor,
                              RightToLeft,
                              TextAlign
                              );
                        //focus region
                        graphics.FillPath(bgBrush, curPath); //主要是curpath这个画刷颜色发生变化
                        break;
                    case State.MouseDown:
                        graphics.DrawImage(BtnLightStateBgImg, clip);
                        StaticMethod.DrawText(
                            Text,
                            Font,
                            ref graphics,
                            ref clip,
                            ForeColor,
                            RightToLeft,
                            TextAlign
                            );
                        break;
                    case State.MouseLeave:
                        graphics.DrawImage(BtnNormalStateBgImg, clip);
                        StaticMethod.DrawText(
                            Text,
                            Font,
                            ref graphics,
                            ref clip,
                            ForeColor,
                            RightToLeft,
                            TextAlign
                            );
                        break;
                    case State.MouseUp:
                        graphics.DrawImage(BtnLightStateBgImg, clip);
                        StaticMethod.DrawText(
                            Text,
                            Font,
                            ref graphics,
                            ref clip,
                            ForeColor,
                            RightToLeft,
                            TextAlign
                            );
                        //focus region
                        graphics.FillPath(bgBrush, curPath); //主要是curpath这个画刷颜色发生变化
                        break;
                    case State.Enable:
                        graphics.DrawImage(BtnNormalStateBgImg, clip);
                        // The radial fill lies over the image but under the text.
                        graphics.FillPath(pathGradBrush, innerPath);

                        StaticMethod.DrawText(
                            Text,
                            Font,
                            ref graphics,
                            ref clip,
                            ForeColor,
                            RightToLeft,
                            TextAlign
                            );
                        break;
                    case State.Disable:
                        graphics.DrawImage(BtnNormalStateBgImg, clip);
                        graphics.FillPath(pathGradBrush, innerPath);
                        StaticMethod.DrawText(
                            Text,
                            Font,
                            ref graphics,
                            ref clip,
                            ForeColor,
                            RightToLeft,
                            TextAlign
                            );
                        break;
                    default:
                        break;
                }
                // Restores smoothing but leaves PixelOffsetMode as set above.
                graphics.SmoothingMode = SmoothingMode.Default;
                curPath.Dispose();
                bgBrush.Dispose();
                innerPath.Dispose();
                pathGradBrush.Dispose();
            }
            catch { }
            finally
            {
                ResumeLayout(false);
            }
        }

        /// <summary>
        /// Rescales _ptArray from the dark image's pixel size rather than 234 by 41, reloading both
        /// images first if either is null. The dark image must load, since its Width is read here.
        /// The new points reach the window only at the next invalidation.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            var curWidth = Width;
            var curHeight = Height;
            if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null)
            {
                BtnNormalStateBgImg = ImageObject.GetResBitmap(strDarkImg);
                BtnLightStateBgImg = ImageObject.GetResBitmap(strLightImg);
            }
            float oldWidth = BtnNormalStateBgImg.Width;
            float oldHeight = BtnNormalStateBgImg.Height;
            _widthScale = curWidth / oldWidth;
            _heightScale = curHeight / oldHeight;
            _ptArray = new Point[]{
                              new Point((int)( 1 * _widthScale),  (int)( 1 * _heightScale)),
                              new Point((int)(208 * _widthScale), (int)( 1 * _heightScale)),
                              new Point((int)(234 * _widthScale), (int)(41 * _heightScale)),
                              new Point((int)( 22 * _widthScale), (int)(41 * _heightScale))
                };
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Disposes both images and _path only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //释出
                BtnNormalStateBgImg.Dispose();
                BtnLightStateBgImg.Dispose();
                _path.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            SuspendLayout();
            BackColor = System.Drawing.Color.Transparent;
            ForeColor = System.Drawing.Color.White;
            UseVisualStyleBackColor = false;
            ResumeLayout(false);
        }

    }
}
