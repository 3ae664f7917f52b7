/*
 * Shows a drop-down-list combo box drawn from two embedded bitmaps, with the selected item's text
 * painted over them according to a shared mouse and enabled state. The mouse overrides and a
 * committed selection set _state and call Invalidate. OnInvalidated then runs SetReion, which on
 * its first call scales a rectangle of fixed image coordinates to the control and stores it in
 * _ptArray and _path. OnPaint draws the bitmap, the text and an overlay for the current state, and
 * OnSizeChanged recomputes the corners after each resize. When the list is owner-drawn, OnDrawItem
 * paints each entry, shifting the text right and using highlight colours for the focused entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace ElreNor
{
    public partial class MyComboBox : ComboBox
    {
        private const int Winding = 2;
        public const int FormWidth = 130;
        public const int FormHeight = 36;
        /// <summary>
        /// Four corners of a rectangle in control pixels. OnPaint builds its overlay paths from
        /// them, so SetReion or OnSizeChanged must have set them first.
        /// </summary>
        private Point[] _ptArray;
        private int _RgnRadius = 2;
        private int _RegionSpace;
        private float _widthScale;
        private float _heightScale;
        /// <summary>
        /// Starting at MouseLeave makes the first paint show the plain dark bitmap with the
        /// selected text.
        /// </summary>
        private State _state = State.MouseLeave;

        /// <summary>
        /// Resource names used to reload both bitmaps when either public bitmap field is null.
        /// </summary>
        private string strDarkImg = "ElreNor.Image.FormCtrlImg.BtnComboBoxDark.png";

        private string strLightImg = "ElreNor.Image.FormCtrlImg.BtnComboBoxLight.png";


        /// <summary>
        /// Public and writable. SetReion and OnSizeChanged reload both bitmaps when either is null,
        /// while OnPaint checks only this one.
        /// </summary>
        public Bitmap BtnNormalStateBgImg = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BtnComboBoxDark.png");  //正常状态图片

        public Bitmap BtnLightStateBgImg = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BtnComboBoxLight.png");    //进入 & 按下状态 图片


        /// <summary>
        /// Receives the rectangle once, in SetReion, and is disposed with the control.
        /// </summary>
        private readonly GraphicsPath _path = new GraphicsPath();
        /// <summary>
        /// Stays true until SetReion has scaled the corners once. After that, SetReion returns
        /// without doing anything.
        /// </summary>
        private Boolean _mBIsFirstSetReion = true;

        public MyComboBox()
        {
            // DropDownList makes the box non-editable, so the painted SelectedItem text is the
            // only text the closed control shows.
            DropDownStyle = ComboBoxStyle.DropDownList;
            try
            {
                // UserPaint sends the closed control's drawing through OnPaint. ResizeRedraw also
                // repaints it whenever its size changes.
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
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
            // Each handler stores the new state and invalidates before raising the base event, so
            // the next paint shows the new look.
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
            // together with others still changes the look.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left) { base.OnMouseDown(e); return; }
            _state = State.MouseDown;

            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Every release repaints, but only a left release changes the state. A right-button
            // release leaves the earlier look in place.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                _state = State.MouseUp;
            }

            Invalidate();
            base.OnMouseUp(e);
        }


        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // Runs SetReion on every invalidation. Only the first call does any work.
            SetReion();
            base.OnInvalidated(e);
        }

        public void SetReion()
        {
            // For example, with _heightScale 0.5 the bottom edge at image y 72 lands at control y
            // 36. The int casts truncate any fraction.
            if (_mBIsFirstSetReion)
            {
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
               _ptArray = new[]{new Point((int)(0 * _widthScale), (int)(0 * _heightScale)),
                                 new Point((int)(344 * _widthScale), (int)(0 * _heightScale)),
                                 new Point((int)(344 * _widthScale), (int)(72 * _heightScale)),
                                 new Point((int)(0 * _widthScale), (int)(72 * _heightScale)),
                                 };
                
                // Adding the rectangle only here means _path holds a single polygon however often
                // the control is invalidated.
                _path.AddPolygon(_ptArray);
                _mBIsFirstSetReion = false;
            }
        }

        /// <summary>
        /// ResumeLayout runs in finally, so an early return still reaches it. Passing false forces
        /// no pending layout.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            SuspendLayout();
            try
            {
                // Only the normal bitmap is checked. When it is null, nothing at all is drawn,
                // because no background pass runs in this method.
                if (BtnNormalStateBgImg == null) { return; }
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
                // Because the rectangle's location is always 0,0, it equals Rectangle.Empty only
                // when both Width and Height are 0.
                if (rect == Rectangle.Empty) { return; }

                //偏移区域
                var gp = CalculateShape.GetOffSetGraphicsPath(3, _ptArray);
                // Fades vertically from DodgerBlue at alpha 85 at the top to fully transparent
                // white at the bottom. It is laid over the text in the hover and release looks.
                var backLinearGradient = new LinearGradientBrush(rect, Color.FromArgb(85, Color.DodgerBlue), Color.FromArgb(0, Color.White), LinearGradientMode.Vertical);
                var areaPath2 = CalculateShape.GetOffSetGraphicsPath(2, _ptArray);
                // Radial fill with a dark green-yellow centre shading to gray, painted under the
                // bitmap in the Enable and Disable looks.
                var radialgrad = new PathGradientBrush(areaPath2) { CenterColor = ControlPaint.DarkDark(Color.GreenYellow), SurroundColors = new[] { Color.Gray } };
                // This 5-pixel GreenYellow pen outlines the control bounds, and only in the
                // pressed look.
                var pen = new Pen(Color.GreenYellow, 5);
                // Hover and release draw the dark bitmap with the gradient over the text. A press
                // draws the light bitmap and the outline. Leave draws the dark bitmap alone, and
                // Enable and Disable fill the radial path before the dark bitmap.
                switch (_state)
                {
                    case State.MouseEnter:
                        {
                            g.DrawImage(BtnNormalStateBgImg, rect);
                            // With nothing selected, SelectedItem is null and no text is drawn.
                            StaticMethod.DrawComboBoxText(Convert.ToString(SelectedItem), Font, ref g, ref rect, ForeColor, RightToLeft);
                            g.FillPath(backLinearGradient, gp);
                            break;
                        }
                    case State.MouseDown:
                        {
                            g.DrawImage(BtnLightStateBgImg, rect);
                            g.DrawRectangle(pen, rect);
                            StaticMethod.DrawComboBoxText(Convert.ToString(SelectedItem), Font, ref g, ref rect, ForeColor, RightToLeft);
                            break;
                        }
                    case State.MouseLeave:
                        {
                            g.DrawImage(BtnNormalStateBgImg, rect);
                            StaticMethod.DrawComboBoxText(Convert.ToString(SelectedItem), Font, ref g, ref rect, ForeColor, RightToLeft);
                            break;
                        }
                    case State.MouseUp:
                        {
                            g.DrawImage(BtnNormalStateBgImg, rect);
                            StaticMethod.DrawComboBoxText(Convert.ToString(SelectedItem), Font, ref g, ref rect, ForeColor, RightToLeft);
                            g.FillPath(backLinearGradient, gp);
                            break;
                        }
                    case State.Enable:
                        {
                            g.FillPath(radialgrad, areaPath2);
                            g.DrawImage(BtnNormalStateBgImg, rect);
                            StaticMethod.DrawComboBoxText(Convert.ToString(SelectedItem), Font, ref g, ref rect, ForeColor, RightToLeft);
                            break;
                        }
                    case State.Disable:
                        {
                            g.FillPath(radialgrad, areaPath2);
                            g.DrawImage(BtnNormalStateBgImg, rect);
                            StaticMethod.DrawComboBoxText(Convert.ToString(SelectedItem), Font, ref g, ref rect, ForeColor, RightToLeft);
                            break;
                        }
                }
                // The brushes, paths and pen are created on every paint and released here once
                // drawing ends.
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
                // Runs in finally, so the SuspendLayout at the top is balanced even when an early
                // return leaves the try block.
                ResumeLayout(false);
            }
        }


        protected override void OnDrawItem(DrawItemEventArgs e)
        {

            // Takes a copy of the bounds, so shifting rect below does not change e.Bounds.
            var rect = e.Bounds;

            // A call with index -1 carries no item and paints nothing.
            if (e.Index != -1)
            {
                if (e.Index >= 0)
                {
                    // The text rectangle starts at twice the left edge plus 25, and its width is
                    // left unchanged. For example, Left 0 gives text x 25, and Left 4 gives a
                    // Width of 29 and text x 33.
                    var leftRect = rect;
                    leftRect.Width = leftRect.Left + 25;
                    rect.X = leftRect.Right;
                    var str = Items[e.Index].ToString();

                    // Near alignment puts the text against the start edge of the shifted
                    // rectangle.
                    var format = new StringFormat();

                    format.Alignment = StringAlignment.Near;

                    using (var brush = new SolidBrush(BackColor))
                    {
                        // Entries without the Focus flag are filled with BackColor and drawn in
                        // ForeColor. The focused entry uses the system highlight colours, and one
                        // brush is reused by changing its Color.
                        if ((e.State & DrawItemState.Focus) == 0)
                        {
                            brush.Color = BackColor;
                            e.Graphics.FillRectangle(brush, rect);
                            brush.Color = ForeColor;
                            e.Graphics.DrawString(str, Font, brush, rect, format);
                        }
                        else
                        {
                            brush.Color = SystemColors.Highlight;
                            e.Graphics.FillRectangle(brush, rect);
                            brush.Color = SystemColors.HighlightText;
                            e.Graphics.DrawString(str, Font, brush, rect, format);
                        }
                    }
                    format.Dispose();
                }
                else
                {
                    using (var brush = new SolidBrush(BackColor))
                    {
                        if ((e.State & DrawItemState.Focus) == 0)
                        {
                            brush.Color = BackColor;
                            e.Graphics.FillRectangle(brush, e.Bounds);
                            var str = Items[e.Index].ToString();
                            brush.Color = ForeColor;
                            e.Graphics.DrawString(str, Font, brush, e.Bounds);
                        }
                        else
                        {
                            brush.Color = SystemColors.Highlight;
                            e.Graphics.FillRectangle(brush, e.Bounds);
                            var str = Items[e.Index].ToString();
                            brush.Color = SystemColors.HighlightText;
                            e.Graphics.DrawString(str, Font, brush, e.Bounds);
                        }
                    }
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Repeats the rectangle math of SetReion's first pass with the new size. The repaint
            // comes from the ResizeRedraw style rather than an Invalidate call here.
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
                           new Point((int) (0 * _widthScale), (int) (0 * _heightScale)),
                           new Point((int) (344 * _widthScale), (int) (0 * _heightScale)),
                           new Point((int) (344 * _widthScale), (int) (72 * _heightScale)),
                           new Point((int) (0 * _widthScale), (int) (72 * _heightScale)),
                       };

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

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            // Committing a choice from the list resets the look to MouseLeave and repaints, so the
            // newly selected text appears on the dark bitmap.
            _state = State.MouseLeave;
            Invalidate();
            base.OnSelectionChangeCommitted(e);
        }
    }
}
