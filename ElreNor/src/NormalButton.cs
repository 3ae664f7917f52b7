/*
 * Draws a button from one embedded bitmap and tracks its look in _state, which the mouse overrides
 * set before they request a repaint. Every invalidation runs SetReion, which on its first call
 * scales four image-pixel corners to the control size and then, on each call, gives the window a
 * rounded-rectangle region taken from ClientRectangle. OnSizeChanged recomputes the same corners
 * at the new size. OnPaint then reads _state and those corners to build the paths for the tint and
 * the fill.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace ElreNor
{
    /// <summary>
    /// Button painted from one embedded image in every state. Hover adds a tint and press adds a
    /// frame, and its window region is a rounded rectangle rather than the point outline.
    /// </summary>
    public class NormalButton : Button
    {
        private const int Winding = 2;
        public const int FormWidth = 130;
        public const int FormHeight = 36;
        private Point[] _ptArray;
        private int _RgnRadius = 2;
        private int _RegionSpace;
        private const int ConstValue = 2;
        /// <summary>
        /// Each scale is control size over image size. For example, a 260 by 72 image on a 130 by
        /// 36 button gives 0.5 on both axes, so corner 173,66 becomes 86,33 after truncation.
        /// </summary>
        private float _widthScale;
        private float _heightScale;
        /// <summary>
        /// Starting in MouseLeave makes the first paint draw the plain image without a tint.
        /// </summary>
        private State _state = State.MouseLeave;

        private string strDarkImg = "ElreNor.Image.FormCtrlImg.BtnHelpDark.png";

        public Bitmap BtnNormalStateBgImg = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BtnHelpDark.png");

        /// <summary>
        /// Gets the first point set only once; later sets from OnSizeChanged are never added to it.
        /// </summary>
        private readonly GraphicsPath _path = new GraphicsPath();
        /// <summary>
        /// Cleared by the first SetReion; from then on only OnSizeChanged replaces _ptArray.
        /// </summary>
        private bool _mBIsFirstSetReion = true;

        public NormalButton()
        {
            try
            {
                // UserPaint hands all drawing to OnPaint, and ResizeRedraw makes a resize
                // invalidate, which OnSizeChanged relies on. An exception from SetStyle is
                // swallowed and leaves the default styles.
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
            // The state is set before Invalidate, so the queued paint sees it. Invalidate also
            // runs SetReion at once through OnInvalidated.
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
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left) { base.OnMouseDown(e); return; }
            _state = State.MouseDown;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A right or middle release still repaints but keeps the current state, so the button
            // keeps a hover look it already had.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                _state = State.MouseUp;
            }
            Invalidate();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Every invalidation recreates the region, so it follows the current client size.
        /// </summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            SetReion();
            base.OnInvalidated(e);
        }

        public void SetReion()
        {
            if (_mBIsFirstSetReion)
            {
                // Reading Width and Height before the bitmap size means a zero-sized control gives
                // zero scales and all four corners at 0,0.
                var tmpWidth = Width;
                var tmpHeight = Height;
                // A bitmap that is null, for example one set to null from outside, is reloaded
                // from the resource before its size is read.
                if (BtnNormalStateBgImg == null)
                {
                    BtnNormalStateBgImg = ImageObject.GetResBitmap(strDarkImg);
                }
                var bgWidth = BtnNormalStateBgImg.Width;
                var bgHeight = BtnNormalStateBgImg.Height;
                _widthScale = (float)tmpWidth / bgWidth;
                _heightScale = (float)tmpHeight / bgHeight;
                // These points feed only the paint paths; the window region is built from
                // ClientRectangle below.
                _ptArray = new[]{new Point((int)(0 * _widthScale), (int)(0 * _heightScale)),
                                 new Point((int)(173 * _widthScale), (int)(0 * _heightScale)),
                                 new Point((int)(173 * _widthScale), (int)(66 * _heightScale)),
                                 new Point((int)(0 * _widthScale), (int)(66 * _heightScale)),
                                 };

                _path.AddPolygon(_ptArray);
                _mBIsFirstSetReion = false;
            }
            // The region covers the client area inset by _RegionSpace, which stays 0 unless
            // changed, with 2-pixel corner ellipses. A 130 by 36 button gets the region from 0,0
            // to 130,36.
            var hRgn = Win32.CreateRoundRectRgn(_RegionSpace, _RegionSpace, ClientRectangle.Width - _RegionSpace, ClientRectangle.Height - _RegionSpace, _RgnRadius, _RgnRadius);
            // Reading Handle creates the window handle if none exists yet. The new region replaces
            // the previous one, and this method keeps no handle to it.
            Win32.SetWindowRgn(Handle, hRgn, true);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            SuspendLayout();
            try
            {
                // Without the bitmap nothing is drawn, not even the background. The finally block
                // still resumes layout.
                if (BtnNormalStateBgImg == null) { return; }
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
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                var rect = new Rectangle(0, 0, Width, Height);
                // Because x and y are 0, this matches Rectangle.Empty only when Width and Height
                // are both 0.
                if (rect == Rectangle.Empty) { return; }

                // Both paths are built from the current _ptArray with offsets 3 and 2 on every
                // paint, even in states that never use them.
                var gp = CalculateShape.GetOffSetGraphicsPath(3, _ptArray);
                // The tint runs from DodgerBlue at alpha 85 at the top to fully transparent white
                // at the bottom, across the full control height.
                var backLinearGradient = new LinearGradientBrush(rect, Color.FromArgb(85, Color.DodgerBlue), Color.FromArgb(0, Color.White), LinearGradientMode.Vertical);
                var areaPath2 = CalculateShape.GetOffSetGraphicsPath(2, _ptArray);
                // The fill is dark GreenYellow at the center of the path and fades to gray at its
                // edge.
                var radialgrad = new PathGradientBrush(areaPath2) { CenterColor = ControlPaint.DarkDark(Color.GreenYellow), SurroundColors = new[] { Color.Gray } };
                var pen = new Pen(Color.GreenYellow, 5);
                switch (_state)
                {
                    case State.MouseEnter: //鼠标掠过
                        {
                            g.DrawImage(BtnNormalStateBgImg, rect);
                            StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                            // The tint goes on after the text, so the text is tinted too.
                            g.FillPath(backLinearGradient, gp);

                            break;
                        }
                    // Press keeps the same image and adds a 5-pixel GreenYellow frame, about half
                    // of which lies outside the client area.
                    case State.MouseDown: //按下
                        {
                            g.DrawImage(BtnNormalStateBgImg, rect);
                            g.DrawRectangle(pen, rect);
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
                            // Left release over the button draws exactly as hover does, tint
                            // included.
                            g.DrawImage(BtnNormalStateBgImg, rect);
                            StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                            g.FillPath(backLinearGradient, gp);

                            break;
                        }
                    case State.Enable: //可用
                        {
                            // Enable is reached only by re-enabling a disabled button. It lasts
                            // until a mouse event replaces it, and it draws the same as Disable.
                            g.FillPath(radialgrad, areaPath2);
                            g.DrawImage(BtnNormalStateBgImg, rect);
                            StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                            break;
                        }
                    // The fill is drawn first with the image over it, so the fill shows only
                    // through transparent pixels.
                    case State.Disable: //禁用
                        {
                            g.FillPath(radialgrad, areaPath2);
                            g.DrawImage(BtnNormalStateBgImg, rect);
                            StaticMethod.DrawText(Text, Font, ref g, ref rect, ForeColor, RightToLeft, TextAlign);
                            break;

                        }
                }
                // The brushes, paths and pen are made on every paint, so they are disposed here
                // rather than kept.
                gp.Dispose();
                backLinearGradient.Dispose();
                areaPath2.Dispose();
                radialgrad.Dispose();
                pen.Dispose();
            }
            catch
            {
                // ignored
            }
            finally
            {
                // ResumeLayout(false) ends the suspension started above without forcing a layout
                // pass.
                ResumeLayout(false);
            }
        }

        /// <summary>
        /// There is no Invalidate here. ResizeRedraw repaints, and that invalidation rebuilds the
        /// region at the new size.
        /// </summary>
        protected override void OnSizeChanged(System.EventArgs e)
        {
            var tmpWidth = Width;
            var tmpHeight = Height;
            // The same reload as in SetReion, so a resize before the first region still has a
            // bitmap size to scale from.
            if (BtnNormalStateBgImg == null)
            {
                BtnNormalStateBgImg = ImageObject.GetResBitmap(strDarkImg);
            }
            var bgWidth = BtnNormalStateBgImg.Width;
            var bgHeight = BtnNormalStateBgImg.Height;
            _widthScale = (float)tmpWidth / bgWidth;
            _heightScale = (float)tmpHeight / bgHeight;

            // These corners must match those in SetReion. If only one set changes, the paint paths
            // will differ before and after the first resize.
            _ptArray = new[]
                       {
                           new Point((int) (0 * _widthScale), (int) (0 * _heightScale)),
                           new Point((int) (173 * _widthScale), (int) (0 * _heightScale)),
                           new Point((int) (173 * _widthScale), (int) (66 * _heightScale)),
                           new Point((int) (0 * _widthScale), (int) (66 * _heightScale)),
                       };
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// The bitmap is disposed with the control, so it must not be shared with another control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed objects are released only when disposing is true. base.Dispose runs in
            // either case.
            if (disposing)
            {
                BtnNormalStateBgImg.Dispose();
                _path.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
