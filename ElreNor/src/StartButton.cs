/*
 * Draws a Button inside a rounded-rectangle window region, using dark and light embedded images
 * that switch with the mouse. Mouse handlers set _state and invalidate. Each invalidation runs
 * SetReion, which sets the region from the client size, and OnPaint picks the image, text and
 * overlays by _state. _ptArray holds a rectangle scaled from a 173 by 66 design by the dark
 * image's size; it feeds only the paths drawn in OnPaint, not the region. SetReion builds it on
 * the first call and OnSizeChanged rebuilds it on every resize.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;

namespace ElreNor
{
    public class StartButton : Button
    {
        private const int Winding = 2; //此处为转角尖角值:0齿轮 1圆角 2直角
        public const int FormWidth = 130;    //设置窗体的初始显示大小
        public const int FormHeight = 36;

        /// <summary>
        /// Offset used by GetOffSetArray; plus 3, it also gives the 5-pixel width of the outline
        /// drawn on MouseDown.
        /// </summary>
        private const int ConstValue = 2;

        private Point[] _ptArray;
        /// <summary>
        /// Never assigned here, so it keeps its default of 0 and the region spans the whole client
        /// area.
        /// </summary>
        private int _RegionSpace;
        private float _widthScale; //横坐标缩放比
        private float _heightScale;//纵坐标缩放比
        /// <summary>
        /// Written by the mouse handlers and read by OnPaint; a new button starts as MouseLeave.
        /// </summary>
        private State _state = State.MouseLeave;

        string strDarkImg = "ElreNor.Image.FormCtrlImg.BtnStartDark.png";
        string strLightImg = "ElreNor.Image.FormCtrlImg.BtnStartLight.png";
        /// <summary>
        /// Loaded at construction; OnPaint draws nothing while the dark image is null.
        /// </summary>
        public Bitmap BtnNormalStateBgImg = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BtnStartDark.png");
        public Bitmap BtnLightStateBgImg = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BtnStartLight.png");
        private readonly GraphicsPath _path = new GraphicsPath();

        /// <summary>
        /// Set to false after the first SetReion, so _ptArray and _path are built there just once.
        /// </summary>
        bool _mBIsFirstSetReion = true;
        /// <summary>
        /// Passed as both corner arguments to Win32.CreateRoundRectRgn.
        /// </summary>
        private int _RgnRadius = 2;
        /// <summary>
        /// Errors from the style setup are swallowed. ResizeRedraw repaints the whole control on
        /// resize, and SupportsTransparentBackColor allows a transparent BackColor.
        /// </summary>
        public StartButton()
        {
            try
            {
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                //各种重绘消息中改变正绘制的控件为双缓冲
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            }
            catch
            { }
        }

        /// <summary>
        /// Each handler sets _state before Invalidate, so the queued repaint draws the new state.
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
        /// Presses other than the left button leave _state as it is and only raise MouseDown.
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
        /// Repaints after any button release, but only a left release sets MouseUp.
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
        /// Re-applies the region on each invalidation.
        /// </summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            SetReion();
            base.OnInvalidated(e);
        }


        /// <summary>
        /// On the first call, scales the rectangle corners (0,0) and (173,66) to the control. With
        /// a 173 by 66 dark image and a 346 by 33 control, the scales are 2 and 0.5, giving (0,0),
        /// (346,0), (346,33) and (0,33). Every call then sets a round-cornered region inset by
        /// _RegionSpace from the client rectangle, here (0,0) to (346,33).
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
                // The dark image must be loaded here, since its size is the design size.
                float oldWidth = BtnNormalStateBgImg.Width;
                float oldHeight = BtnNormalStateBgImg.Height;
                _widthScale = curWidth / oldWidth;
                _heightScale = curHeight / oldHeight;
                _ptArray = new Point[]{
                              new Point((int)(0 * _widthScale),   (int)( 0 * _heightScale)),
                              new Point((int)(173 * _widthScale), (int)(0  * _heightScale)),
                              new Point((int)(173 * _widthScale), (int)(66 * _heightScale)),
                              new Point((int)(0 * _widthScale),   (int)(66 * _heightScale))
                };

                _path.AddPolygon(_ptArray);
                _mBIsFirstSetReion = false;
            }
            var rn = Win32.CreateRoundRectRgn(_RegionSpace, _RegionSpace,
                ClientRectangle.Width - _RegionSpace,
                ClientRectangle.Height - _RegionSpace,
                _RgnRadius, _RgnRadius);
            Win32.SetWindowRgn(Handle, rn, true);
        }
        /// <summary>
        /// Returns a new array in which points 0 and 3 are copied, point 1 moves ConstValue right
        /// and up, and point 2 moves ConstValue right and down, so (173,0) becomes (175,-2). The
        /// input must hold at least four points; entries past index 3 stay at (0,0).
        /// </summary>
        public Point[] GetOffSetArray(Point[] ptArray)
        {
            Point[] trans = new Point[ptArray.Length];
            trans[0] = new Point(ptArray[0].X, ptArray[0].Y);
            trans[1] = new Point(ptArray[1].X + ConstValue, ptArray[1].Y - ConstValue);
            trans[2] = new Point(ptArray[2].X + ConstValue, ptArray[2].Y + ConstValue);
            trans[3] = new Point(ptArray[3].X, ptArray[3].Y);
            return trans;
        }
        /// <summary>
        /// Draws over the whole control according to _state; exceptions are swallowed and
        /// ResumeLayout still runs.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            SuspendLayout();
            try
            {
                if (BtnNormalStateBgImg == null)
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

                Rectangle clip = new Rectangle(0, 0, Width, Height);


                if (clip == Rectangle.Empty)
                {
                    return;
                }
                // curPath uses offset argument 3 and innerPath uses 2, both built from _ptArray.
                var curPath = CalculateShape.GetOffSetGraphicsPath(3, _ptArray);
                var bgBrush = new LinearGradientBrush(
                    clip,
                    Color.FromArgb(85, Color.DodgerBlue),
                    Color.FromArgb(0, Color.White),
                    LinearGradientMode.Vertical
                );
                var innerPath = CalculateShape.GetOffSetGraphicsPath(2, _ptArray);
                // Dark green-yellow center fading to gray at the edge; used only in Enable and
                // Disable.
                var pathGradBrush = new PathGradientBrush(innerPath)
                {
                    CenterColor = ControlPaint.DarkDark(Color.GreenYellow),
                    SurroundColors = new[] { Color.Gray }
                };
                // 5 pixels wide; outlines the control rectangle in the MouseDown state.
                var sonPen = new Pen(Color.GreenYellow, ConstValue + 3);


                // Only MouseDown shows the light image, with the green-yellow outline. MouseEnter
                // and MouseUp tint the dark image blue after drawing text. Enable and Disable fill
                // the radial gradient first, so the image is drawn over it.
                switch (_state)
                {
                    case State.MouseEnter:
                        graphics.DrawImage(BtnNormalStateBgImg, clip);
                        // DrawText shrinks clip by 4 pixels per side through ref; no later step in
                        // these cases reads it.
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
                        graphics.FillPath(bgBrush, curPath);
                        break;
                    case State.MouseDown:
                        graphics.DrawImage(BtnLightStateBgImg, clip);
                        // Drawn before the text, so the text stays on top of the outline.
                        graphics.DrawRectangle(sonPen, clip);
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
                        //focus region
                        graphics.FillPath(bgBrush, curPath);
                        break;
                    case State.Enable:
                        graphics.FillPath(pathGradBrush, innerPath);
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
                    case State.Disable:
                        graphics.FillPath(pathGradBrush, innerPath);
                        graphics.DrawImage(BtnNormalStateBgImg, clip);
                        // Disabled text is drawn gray whatever ForeColor is.
                        StaticMethod.DrawText(
                            Text,
                            Font,
                            ref graphics,
                            ref clip,
                            Color.Gray,
                            RightToLeft,
                            TextAlign
                            );
                        break;
                    default:
                        break;
                }
                curPath.Dispose();
                bgBrush.Dispose();
                innerPath.Dispose();
                pathGradBrush.Dispose();
                sonPen.Dispose();
            }
            catch { }
            finally
            {
                ResumeLayout(false);
            }
        }

        /// <summary>
        /// Rebuilds _ptArray from the dark image's size on each resize, reloading both images first
        /// if either is null; the region itself is recomputed from the client size at the next
        /// invalidation.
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
                              new Point((int)(0 * _widthScale),   (int)( 0 * _heightScale)),
                              new Point((int)(173 * _widthScale), (int)(0  * _heightScale)),
                              new Point((int)(173 * _widthScale), (int)(66 * _heightScale)),
                              new Point((int)(0 * _widthScale),   (int)(66 * _heightScale))
                };

            base.OnSizeChanged(e);
        }
        /// <summary>
        /// Disposes both images and _path when disposing is true.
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
    }
}
