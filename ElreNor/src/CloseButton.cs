/*
 * Draws a button whose visible area is cut to a scaled four-corner polygon and whose picture
 * switches between a dark and a light embedded bitmap as the mouse state changes. Mouse handlers
 * record the state in _state and call Invalidate. OnInvalidated then calls SetReion, which applies
 * _ptArray, widened by GetOffSetArray, as the window region, and OnPaint later layers the bitmaps
 * and gradient fills for that state. OnSizeChanged rebuilds _ptArray from the new size before its
 * base call, so the resize redraw that follows applies a region matching the new bounds. The dark
 * bitmap's size is the divisor for all scaling, so it must be loaded before any size or region
 * work.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElreNor
{
    /// <summary>
    /// 自定义关闭按钮
    /// </summary>
    public class CloseButton : Button
    {
        #region Member Variables

        ///<summary>与形状关联的路径</summary>
        private readonly GraphicsPath _path = new GraphicsPath();

        /// <summary>按钮设置区域是否第一次设置默认值</summary>
        private bool _mBIsFirstSetReion = true;

        /// <summary>按钮状态</summary>
        private State _state = State.MouseLeave;

        /// <summary>按钮窗口绕组样式</summary>
        private const int Winding = 2;

        /// <summary>
        /// 关闭按钮宽度
        /// </summary>
        public const int FormWidth = 130;

        /// <summary>
        /// 关闭按钮高度
        /// </summary>
        public const int FormHeight = 36;

        /// <summary>关闭按钮暗图资源</summary>
        private string strDarkImg = @"ElreNor.Image.FormCtrlImg.CloseBtnDark.png";

        /// <summary>关闭按钮亮图资源</summary>
        private string strLightImg = @"ElreNor.Image.FormCtrlImg.CloseBtnLight.png";

        /// <summary>
        /// 按钮正常状态下的背景图
        /// </summary>
        public Bitmap BtnNormalStateBgImg = ImageObject.GetResBitmap(@"ElreNor.Image.FormCtrlImg.CloseBtnDark.png");
        /// <summary>
        /// 按钮点亮状态下的背景图 
        /// </summary>
        public Bitmap BtnLightStateBgImg = ImageObject.GetResBitmap(@"ElreNor.Image.FormCtrlImg.CloseBtnLight.png");

        /// <summary> 缩放宽度 </summary>
        private float _widthScale;

        /// <summary> 缩放高度 </summary>
        private float _heightScale;

        /// <summary> 点数组 </summary>
        private Point[] _ptArray;

        /// <summary>
        /// Pixel amount by which GetOffSetArray moves the two right-hand corners outward, so the
        /// window region reaches slightly past the scaled polygon.
        /// </summary>
        private const int ConstValue = 2;

        #endregion

        #region Constructor && Destructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public CloseButton()
        {
            // A failure while setting styles is swallowed, leaving whatever styles were already
            // applied.
            try
            {
                // UserPaint hands all drawing to OnPaint below, so the stock Button face is not
                // drawn.
                SetStyle(ControlStyles.UserPaint,
                         true);
                SetStyle(ControlStyles.DoubleBuffer,
                         true);
                // ResizeRedraw makes each resize invalidate the control, which runs OnInvalidated
                // and so SetReion with the points OnSizeChanged has just rebuilt.
                SetStyle(ControlStyles.ResizeRedraw,
                         true);
                SetStyle(ControlStyles.AllPaintingInWmPaint,
                         true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer,
                         true);
                // Lets BackColor take colors with alpha below 255.
                SetStyle(ControlStyles.SupportsTransparentBackColor,
                         true);
            }
            catch
            {
                // ignored
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// 覆盖鼠标进入事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            // The state is set before Invalidate because Invalidate raises OnInvalidated at once,
            // and the paint that follows reads _state to pick the light bitmap.
            _state = State.MouseEnter;
            Invalidate();
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// 覆盖鼠标离开事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Back to MouseLeave, which OnPaint draws as the dark bitmap over the green-yellow
            // path gradient.
            _state = State.MouseLeave;
            Invalidate();

            base.OnMouseLeave(e);
        }

        /// <summary>
        /// 覆盖鼠标按下事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button changes the state. Other buttons only raise MouseDown.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                base.OnMouseDown(e);
                return;
            }
            // MouseDown paints the light bitmap with no blue overlay, unlike MouseEnter and
            // MouseUp.
            _state = State.MouseDown;
            Invalidate();

            base.OnMouseDown(e);
        }

        /// <summary>
        /// 覆盖鼠标抬起事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Releasing a non-left button keeps the current state but still repaints.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                _state = State.MouseUp;
            }
            Invalidate();

            base.OnMouseUp(e);
        }
        #endregion

        /// <summary>
        /// 设置区域
        /// </summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // Runs on every invalidation, so each hover, click or resize reapplies the window
            // region before the paint.
            SetReion();

            base.OnInvalidated(e);
        }

        /// <summary>
        /// 设置按钮
        /// </summary>
        public void SetReion()
        {
            // The scales, the point array and _path are built here only on the first call; after
            // that _ptArray changes only in OnSizeChanged.
            if (_mBIsFirstSetReion)
            {
                float fWidth = Width;
                float fHeight = Height;
                // Reloads both bitmaps if either is missing, since the dark one's size is the
                // divisor below.
                if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null)
                {
                    BtnNormalStateBgImg = ImageObject.GetResBitmap(strDarkImg);
                    BtnLightStateBgImg = ImageObject.GetResBitmap(strLightImg);
                }
                float fBtnWidth = BtnNormalStateBgImg.Width;
                float fBtnHeight = BtnNormalStateBgImg.Height;
                // Example: a 130-pixel-wide control over a 65-pixel-wide bitmap gives a scale of
                // 2, so X 56 maps to 112 and X 1 maps to 2; the int casts truncate any fraction.
                _widthScale = fWidth / fBtnWidth;
                _heightScale = fHeight / fBtnHeight;

                _ptArray = new[]
                               {
                                   new Point((int) (1*_widthScale), (int) (1*_heightScale)),
                                   new Point((int) (56*_widthScale), (int) (1*_heightScale)),
                                   new Point((int) (56*_widthScale), (int) (39*_heightScale)),
                                   new Point((int) (1*_widthScale), (int) (39*_heightScale))
                               };
                // _path gets the polygon only once, from the first size, and is released in
                // Dispose.
                _path.AddPolygon(_ptArray);
                _mBIsFirstSetReion = false;
            }
            // Example: corners (2,2), (112,2), (112,78), (2,78) become (2,2), (114,0), (114,80),
            // (2,78), since only the right-hand pair moves.
            var ptArrayNew = GetOffSetArray(_ptArray);
            // 2 is the Win32 winding fill mode; reading Handle creates the window handle if it
            // does not exist yet.
            int hRgn = Win32.CreatePolygonRgn(ptArrayNew, ptArrayNew.Length, Winding);
            Win32.SetWindowRgn(Handle, hRgn, true);
        }

        /// <summary>
        /// 得到偏移点集
        /// </summary>
        /// <param name="ptArray"></param>
        /// <returns></returns>
        public Point[] GetOffSetArray(Point[] ptArray)
        {
            // Expects at least four points: indexes 0 and 3 are copied unchanged, index 1 moves
            // right and up by ConstValue, index 2 moves right and down, and any slot past index 3
            // stays at (0,0).
            var ptReturnArray = new Point[ptArray.Length];
            ptReturnArray[0] = new Point(ptArray[0].X, ptArray[0].Y);
            ptReturnArray[1] = new Point(ptArray[1].X + ConstValue, ptArray[1].Y - ConstValue);
            ptReturnArray[2] = new Point(ptArray[2].X + ConstValue, ptArray[2].Y + ConstValue);
            ptReturnArray[3] = new Point(ptArray[3].X, ptArray[3].Y);
            return ptReturnArray;
        }

        /// <summary>
        /// 覆盖绘制事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Layout is suspended for the paint and resumed in finally without a layout pass, also
            // on the early returns.
            SuspendLayout();
            try
            {
                // Nothing is drawn while either bitmap is missing.
                if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null)
                {
                    return;
                }
                // Disable gives way to Enable once the control is enabled again.
                if (!Enabled)
                {
                    // Enabled is checked on every paint, so a disabled control is always drawn
                    // through the Disable case, whatever mouse event came last.
                    _state = State.Disable;
                }
                else if (_state == State.Disable)
                {
                    _state = State.Enable;
                }
                var objectGraphics = e.Graphics;
                // Clears to dark gray first, so it shows wherever the bitmap and the fills do not
                // cover.
                objectGraphics.Clear(Color.DarkGray);
                objectGraphics.SmoothingMode = SmoothingMode.HighQuality;
                objectGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                var objectRectangle = new Rectangle(0, 0, Width, Height);
                // Rectangle.Empty is all zeros and X and Y are fixed at 0 here, so this returns
                // only when Width and Height are both 0.
                if (objectRectangle == Rectangle.Empty)
                {
                    return;
                }
                // Both paths are built from the same _ptArray, with 3 here and 2 below; paths and
                // brushes are rebuilt on every paint and disposed after the switch.
                GraphicsPath pathOffSet = CalculateShape.GetOffSetGraphicsPath(3, _ptArray);
                // Vertical gradient from a partly transparent blue at the top to fully transparent
                // white at the bottom, laid over the light bitmap on hover and on release.
                var linearBrushDark = new LinearGradientBrush(objectRectangle,
                                                              Color.FromArgb(85, Color.DodgerBlue),
                                                              Color.FromArgb(0, Color.White),
                                                              LinearGradientMode.Vertical);
                GraphicsPath path = CalculateShape.GetOffSetGraphicsPath(2, _ptArray);
                var pathGradientPixelBrush = new PathGradientBrush(path) { CenterColor = ControlPaint.DarkDark(Color.GreenYellow) };
                pathGradientPixelBrush.SurroundColors = new[] { Color.Gray };

                switch (_state)
                {
                    case State.MouseEnter:
                        // The light bitmap goes down first and the blue overlay on top of it.
                        objectGraphics.DrawImage(BtnLightStateBgImg, objectRectangle);
                        objectGraphics.FillPath(linearBrushDark, pathOffSet);
                        break;
                    case State.MouseDown:
                        objectGraphics.DrawImage(BtnLightStateBgImg, objectRectangle);
                        break;
                    case State.MouseLeave:
                        // Here the gradient fill goes under the bitmap, so it shows only where the
                        // bitmap is transparent.
                        objectGraphics.FillPath(pathGradientPixelBrush, path);
                        objectGraphics.DrawImage(BtnNormalStateBgImg, objectRectangle);
                        break;
                    case State.MouseUp:
                        objectGraphics.DrawImage(BtnLightStateBgImg, objectRectangle);
                        objectGraphics.FillPath(linearBrushDark, pathOffSet);
                        break;
                    case State.Enable:
                        objectGraphics.FillPath(pathGradientPixelBrush, path);
                        objectGraphics.DrawImage(BtnNormalStateBgImg, objectRectangle);
                        break;
                    case State.Disable:
                        objectGraphics.FillPath(pathGradientPixelBrush, path);
                        objectGraphics.DrawImage(BtnNormalStateBgImg, objectRectangle);
                        break;
                }
                pathOffSet.Dispose();
                linearBrushDark.Dispose();
                path.Dispose();
                pathGradientPixelBrush.Dispose();
            }
            catch
            {
                // ignored
            }
            finally
            {
                ResumeLayout(false);
            }
        }

        /// <summary>
        /// 覆盖尺寸变化事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Same scaling as the first SetReion call, repeated on every size change so the region
            // and the paint paths follow the new bounds.
            float fWidth = Width;
            float fHeight = Height;
            if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null)
            {
                BtnNormalStateBgImg = ImageObject.GetResBitmap(strDarkImg);
                BtnLightStateBgImg = ImageObject.GetResBitmap(strLightImg);
            }
            float fBtnWidth = BtnNormalStateBgImg.Width;
            float fBtnHeight = BtnNormalStateBgImg.Height;
            _widthScale = fWidth / fBtnWidth;
            _heightScale = fHeight / fBtnHeight;

            _ptArray = new[]
                               {
                                   new Point((int) (1*_widthScale), (int) (1*_heightScale)),
                                   new Point((int) (56*_widthScale), (int) (1*_heightScale)),
                                   new Point((int) (56*_widthScale), (int) (39*_heightScale)),
                                   new Point((int) (1*_widthScale), (int) (39*_heightScale))
                               };
            // The base call comes last because it leads, through ResizeRedraw, to the invalidation
            // that hands the new _ptArray to SetReion.
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// 重写dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Both bitmaps and _path are released only on an explicit Dispose call.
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
