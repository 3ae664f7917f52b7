/*
 * Draws a button cut to a scaled five-corner outline, painting a dark or light embedded bitmap
 * plus its Text according to the mouse state kept in _state. Mouse handlers set the state and call
 * Invalidate. OnInvalidated calls SetReion to apply the polygon in _ptArray as the window region,
 * and OnPaint layers bitmap, text and gradient fills for that state. OnSizeChanged rebuilds
 * _ptArray from the new size before its base call, so the resize redraw applies a matching region.
 * SetReion uses the polygon as it stands, with no corner offset, and the scale properties expose
 * the current control-to-bitmap ratio.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElreNor
{
    /// <summary>
    /// 自定义下拉按钮
    /// </summary>
    public class DownIconButton : Button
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

        /// <summary>下拉按钮暗图资源</summary>
        private string strDarkImg = @"ElreNor.Image.FormCtrlImg.DownIconDark.png";

        /// <summary>下拉按钮亮图资源</summary>
        private string strLightImg = @"ElreNor.Image.FormCtrlImg.DownIconLight.png";

        /// <summary>下拉按钮宽度</summary>
        public const int FormWidth = 130;

        /// <summary>下拉按钮高度</summary>
        public const int FormHeight = 36;

        /// <summary>
        /// 按钮正常状态下的背景图
        /// </summary>
        public Bitmap BtnNormalStateBgImg = ImageObject.GetResBitmap(@"ElreNor.Image.FormCtrlImg.DownIconDark.png");
        /// <summary>
        /// 按钮点亮状态下的背景图 
        /// </summary>
        public Bitmap BtnLightStateBgImg = ImageObject.GetResBitmap(@"ElreNor.Image.FormCtrlImg.DownIconLight.png");

        /// <summary> 缩放宽度 </summary>
        private float _widthScale;

        /// <summary> 缩放高度 </summary>
        private float _heightScale;

        /// <summary> 点数组 </summary>
        private Point[] _ptArray;

        /// <summary> 宽度缩放 </summary>
        private float _mFWidthScale;
        /// <summary>宽度缩放</summary>
        public float FWidthScale
        {
            get
            {
                // Recomputed from the current Width and the dark bitmap's width on every read and
                // cached in _mFWidthScale, which is separate from _widthScale, set only by
                // SetReion and OnSizeChanged. Example: Width 130 over a 260-pixel bitmap gives
                // 0.5.
                float dWidth = Width;
                float dBtnWidth = BtnNormalStateBgImg.Width;
                _mFWidthScale = dWidth / dBtnWidth;
                return _mFWidthScale;
            }
        }

        /// <summary> 高度缩放 </summary>
        private float _mFHeightScale;
        /// <summary>高度缩放</summary>
        public float HeightScale
        {
            get
            {
                // Works like FWidthScale, but with Height and the dark bitmap's height; a read
                // needs BtnNormalStateBgImg to be non-null.
                float dHeight = Height;
                float dBtnHeight = BtnNormalStateBgImg.Height;
                _mFHeightScale = dHeight / dBtnHeight;
                return _mFHeightScale;
            }
        }
        #endregion

        #region Constructor && Destructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public DownIconButton()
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
                // ResizeRedraw makes each resize invalidate the control, which runs SetReion with
                // the points OnSizeChanged rebuilt.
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

        #region Properties

        /// <summary>
        /// 背景颜色
        /// </summary>
        public sealed override Color BackColor
        {
            // Both accessors forward to base unchanged; sealed, so classes that derive from this
            // one cannot override BackColor again.
            get { return base.BackColor; }
            set { base.BackColor = value; }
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
            // and the paint that follows reads _state.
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
            // MouseLeave paints the dark bitmap and text with no gradient fill at all.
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
            // MouseDown paints the light bitmap and text with no blue overlay, unlike MouseEnter
            // and MouseUp.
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
        #endregion

        /// <summary>
        /// 设置按钮
        /// </summary>
        public void SetReion()
        {
            // The scales, points and _path are built here only on the first call; after that
            // _ptArray changes only in OnSizeChanged.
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
                // Example: a 130-by-36 control over a 260-by-72 bitmap gives scales of 0.5, so X
                // 239 maps to 119 after truncation, X 260 to 130 and Y 65 to 32.
                _widthScale = fWidth / fBtnWidth;
                _heightScale = fHeight / fBtnHeight;

                // Five corners in bitmap pixel space, listed in order around the outline and
                // multiplied by the scales.
                _ptArray = new[]
                               {
                                   new Point((int) (60*_widthScale), (int) (1*_heightScale)),
                                   new Point((int) (239*_widthScale), (int) (1*_heightScale)),
                                   new Point((int) (260*_widthScale), (int) (20*_heightScale)),
                                   new Point((int) (215*_widthScale), (int) (65*_heightScale)),
                                   new Point((int) (1*_widthScale), (int) (65*_heightScale))
                               };
                // _path gets the polygon only once, from the first size, and is released in
                // Dispose.
                _path.AddPolygon(_ptArray);
                _mBIsFirstSetReion = false;
            }

            // The points go to the region unmodified; 2 is the Win32 winding fill mode, and
            // reading Handle creates the window handle if needed.
            int hRgn = Win32.CreatePolygonRgn(_ptArray, _ptArray.Length, Winding);
            Win32.SetWindowRgn(Handle, hRgn, true);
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
                // The surface is not cleared here, so the bitmap and fills are drawn straight onto
                // the graphics handed to the paint.
                var objectGraphics = e.Graphics;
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
                // white at the bottom, laid over bitmap and text on hover and release.
                var linearBrushDark = new LinearGradientBrush(objectRectangle,
                                                              Color.FromArgb(85, Color.DodgerBlue),
                                                              Color.FromArgb(0, Color.White),
                                                              LinearGradientMode.Vertical);
                GraphicsPath path = CalculateShape.GetOffSetGraphicsPath(2, _ptArray);
                // The path gradient runs from dark red at the center to gray at the edge and is
                // drawn only in the Enable and Disable cases.
                var pathGradientPixelBrush = new PathGradientBrush(path) { CenterColor = ControlPaint.DarkDark(Color.Red) };
                pathGradientPixelBrush.SurroundColors = new[] { Color.Gray };
                switch (_state)
                {
                    case State.MouseEnter:
                        objectGraphics.DrawImage(BtnLightStateBgImg, objectRectangle);
                        // Text goes after the bitmap and before the overlay, so the blue gradient
                        // tints the text too; graphics and rectangle are passed by ref.
                        StaticMethod.DrawText(Text, Font, ref objectGraphics, ref objectRectangle, ForeColor, RightToLeft, TextAlign);
                        objectGraphics.FillPath(linearBrushDark, pathOffSet);
                        break;
                    case State.MouseDown:
                        objectGraphics.DrawImage(BtnLightStateBgImg, objectRectangle);
                        StaticMethod.DrawText(Text, Font, ref objectGraphics, ref objectRectangle, ForeColor, RightToLeft, TextAlign);
                        break;
                    case State.MouseLeave:
                        objectGraphics.DrawImage(BtnNormalStateBgImg, objectRectangle);
                        StaticMethod.DrawText(Text, Font, ref objectGraphics, ref objectRectangle, ForeColor, RightToLeft, TextAlign);
                        break;
                    case State.MouseUp:
                        objectGraphics.DrawImage(BtnLightStateBgImg, objectRectangle);
                        StaticMethod.DrawText(Text, Font, ref objectGraphics, ref objectRectangle, ForeColor, RightToLeft, TextAlign);
                        objectGraphics.FillPath(linearBrushDark, pathOffSet);
                        break;
                    case State.Enable:
                        // The fill goes under the bitmap, so it shows only where the bitmap is
                        // transparent.
                        objectGraphics.FillPath(pathGradientPixelBrush, path);
                        objectGraphics.DrawImage(BtnNormalStateBgImg, objectRectangle);
                        StaticMethod.DrawText(Text, Font, ref objectGraphics, ref objectRectangle, ForeColor, RightToLeft, TextAlign);
                        break;
                    case State.Disable:
                        objectGraphics.FillPath(pathGradientPixelBrush, path);
                        objectGraphics.DrawImage(BtnNormalStateBgImg, objectRectangle);
                        StaticMethod.DrawText(Text, Font, ref objectGraphics, ref objectRectangle, ForeColor, RightToLeft, TextAlign);
                        break;
                }
                // Releases the per-paint paths and brushes built above.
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
                                   new Point((int) (60 * _widthScale), (int) (1 * _heightScale)),
                                   new Point((int) (239 * _widthScale), (int) (1 * _heightScale)),
                                   new Point((int) (260 * _widthScale), (int) (20 * _heightScale)),
                                   new Point((int) (215 * _widthScale), (int) (65 * _heightScale)),
                                   new Point((int) (1 * _widthScale), (int) (65 * _heightScale))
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
