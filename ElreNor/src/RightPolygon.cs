/*
 * Draws a six-point polyline and a dot at its start, scaled from a fixed 593x83 design space to
 * the control's current size, with one child LeftShapeButton placed on it. Colours follow _state,
 * which the child button's mouse handlers set; the control's own MouseLeave resets it to gray.
 * CalPath rebuilds the scaled points and moves and resizes the child button. It runs on every
 * invalidation and every size change, so OnPaint always draws points that match the current size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ElreNor
{
    public class RightPolygon : UserControl
    {
        /// <summary>
        /// The design-space size that the pt fields and button metrics are written in; CalPath
        /// divides the actual width and height by these.
        /// </summary>
        private const int CtrlWidth = 593;
        private const int CtrlHeight = 83;
        private System.ComponentModel.IContainer components = null;

        //point list
        private System.Drawing.Point pt1 = new System.Drawing.Point(0, 73);
        private System.Drawing.Point pt2 = new System.Drawing.Point(268, 73);
        private System.Drawing.Point pt3 = new System.Drawing.Point(243, 35);
        private System.Drawing.Point pt4 = new System.Drawing.Point(348, 35);
        private System.Drawing.Point pt5 = new System.Drawing.Point(357, 53);
        private System.Drawing.Point pt6 = new System.Drawing.Point(596, 53);
        /// <summary>
        /// Holds scaled copies of pt1 to pt6 in drawing order; pt1 is where the dot goes. CalPath
        /// replaces it on every call and never changes the pt fields.
        /// </summary>
        private Point[] ptArray;

        /// <summary>
        /// Chooses the pen and brush in OnPaint.
        /// </summary>
        private State _state = State.MouseLeave;

        /// <summary>
        /// Button size and left edge in design units, scaled by the same factors as the points.
        /// </summary>
        private int BtnWidth = 234;
        private int BtnHeight = 41;
        private int BtnPosX = 350;

        private Pen penGreenYellow = new Pen(Color.GreenYellow, 3);
        private Pen penGray = new Pen(Color.Gray, 3);
        /// <summary>
        /// The dot size is in pixels and is not scaled.
        /// </summary>
        private int orgPointWidth = 8;
        private int orgPointHeight = 8;

        #region Construct Function
        public RightPolygon()
        {
            InitializeComponent();
            try
            {
                // With these three styles the control paints itself in OnPaint through a back
                // buffer, which avoids flicker from the repaint on every mouse event.
                this.SetStyle(ControlStyles.DoubleBuffer, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.UserPaint, true);

                // Must be set before BackColor becomes Transparent below, otherwise WinForms
                // rejects that colour.
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

                this.SetStyle(ControlStyles.StandardDoubleClick, false);
                this.SetStyle(ControlStyles.Selectable, true);
                this.ResizeRedraw = true;

                this.BackColor = Color.Transparent;
            }
            catch { }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The two pens belong to this control and are released only when disposing is true.
            if (disposing)
            {
                penGreenYellow.Dispose();
                penGray.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 自定义属性
        public State RightPolygonState
        {
            get { return _state; }
            // The setter does not invalidate, so a new state appears only at the next repaint.
            set 
            { 
                _state = value; 
            }
        }
        #endregion

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // Recomputing before the base call keeps ptArray in step with the current size for the
            // paint that follows.
            CalPath();

            base.OnInvalidated(e);
        }

        protected float widthScale;//宽度缩放度
        protected float heightScale;//高度缩放度
        public void CalPath()
        {
            // Starts from the unscaled design points each time, so repeated calls never compound
            // the scaling.
            ptArray = new Point[] { pt1, pt2, pt3, pt4, pt5, pt6 };

            float ctrlWid = this.Width;
            float ctrlHei = this.Height;

            // E.g. a 530x150 control gives widthScale ≈ 0.894 and heightScale ≈ 1.807, so pt6
            // (596, 53) becomes (532, 95).
            widthScale = ctrlWid / CtrlWidth;
            heightScale = ctrlHei / CtrlHeight;
            for (int i = 0; i < ptArray.Length; i++)
            {
                // The int cast truncates, so scaled points can sit up to one pixel short.
                ptArray[i] = new Point((int)(ptArray[i].X * widthScale), (int)(ptArray[i].Y * heightScale));
            }

            // The child button gets the same scaling as the line, so it stays in place on the line
            // at any control size.
            leftShapeButton1.Width = (int)(BtnWidth * widthScale);
            leftShapeButton1.Height = (int)(BtnHeight * heightScale);
            leftShapeButton1.Location = new System.Drawing.Point((int)(BtnPosX * widthScale), (int)(BtnPosY * heightScale));
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            
            // Only repaints; the state becomes MouseEnter when the pointer enters the child
            // button.
            this.Invalidate();
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving the control sets gray whatever the child button last reported.
            _state = State.MouseLeave;
            this.Invalidate();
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

            // A left press only repaints here; the state changes come from the child button's
            // handlers.
            this.Invalidate();

            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                this.Invalidate();
            }
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (ptArray.Length > 0)
            {
                Graphics g = e.Graphics;

                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // Left edge at pt1.X and vertically centred on pt1.Y. At 530x150, pt1 scales to
                // (0, 131), so the dot is (0, 127, 8, 8).
                Rectangle rectOrg = new Rectangle(ptArray[0].X, ptArray[0].Y - orgPointHeight / 2, orgPointWidth, orgPointHeight);
                // MouseLeave draws a gray line and dot, Disable draws a gray line with a green
                // dot, and every other named state draws both in green.
                switch (_state)
                {
                    case State.MouseEnter:
                        g.DrawLines(penGreenYellow, ptArray);
                        g.FillEllipse(Brushes.GreenYellow, rectOrg);
                        break;
                    case State.MouseDown:
                        g.DrawLines(penGreenYellow, ptArray);
                        g.FillEllipse(Brushes.GreenYellow, rectOrg);
                        break;
                    case State.MouseUp:
                        g.DrawLines(penGreenYellow, ptArray);
                        g.FillEllipse(Brushes.GreenYellow, rectOrg);
                        break;
                    case State.MouseLeave:
                        g.DrawLines(penGray, ptArray);
                        g.FillEllipse(Brushes.Gray, rectOrg);
                        break;
                    case State.Disable:
                        g.DrawLines(penGray, ptArray);
                        g.FillEllipse(Brushes.GreenYellow, rectOrg);
                        break;
                    case State.Enable:
                        g.DrawLines(penGreenYellow, ptArray);
                        g.FillEllipse(Brushes.GreenYellow, rectOrg);
                        break;
                    default:
                        break;
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            CalPath();
            base.OnSizeChanged(e);
        }

        #region CtrlEvents
        /// <summary>
        /// The child button's pointer events drive _state, and each handler then repaints the whole
        /// control.
        /// </summary>
        private void leftShapeButton1_MouseEnter(object sender, EventArgs e)
        {
            _state = State.MouseEnter;
            this.Invalidate();
        }
        private void leftShapeButton1_MouseDown(object sender, MouseEventArgs e)
        {
            _state = State.MouseDown;
            this.Invalidate();
        }
        private void leftShapeButton1_MouseLeave(object sender, EventArgs e)
        {
            _state = State.MouseLeave;
            this.Invalidate();
        }
        private void leftShapeButton1_MouseUp(object sender, MouseEventArgs e)
        {
            _state = State.MouseUp;
            this.Invalidate();
        }
        #endregion
        private int BtnPosY;
        #region Windows Form Designer generated code
        public LeftShapeButton leftShapeButton1;
        /// <summary>
        /// Setting Size to 530x150 here raises OnSizeChanged, so CalPath replaces the button
        /// location and size set above with scaled values.
        /// </summary>
        private void InitializeComponent()
        {
            this.leftShapeButton1 = new ElreNor.LeftShapeButton();
            this.SuspendLayout();
            // 
            // leftShapeButton1
            // 
            this.leftShapeButton1.BackColor = System.Drawing.Color.Transparent;
            this.leftShapeButton1.ForeColor = System.Drawing.Color.White;
            this.leftShapeButton1.LeftShapeButtonState = State.MouseLeave;
            this.leftShapeButton1.Location = new System.Drawing.Point(320, 27);
            this.leftShapeButton1.Name = "leftShapeButton1";
            this.leftShapeButton1.Size = new System.Drawing.Size(193, 43);
            this.leftShapeButton1.TabIndex = 2;
            this.leftShapeButton1.Text = "leftShapeButton1";
            this.leftShapeButton1.UseVisualStyleBackColor = false;
            this.leftShapeButton1.Visible = true;
            this.leftShapeButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.leftShapeButton1_MouseDown);
            this.leftShapeButton1.MouseEnter += new System.EventHandler(this.leftShapeButton1_MouseEnter);
            this.leftShapeButton1.MouseLeave += new System.EventHandler(this.leftShapeButton1_MouseLeave);
            this.leftShapeButton1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.leftShapeButton1_MouseUp);
            // 
            // RightPolygon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.leftShapeButton1);
            this.Name = "RightPolygon";
            this.Size = new System.Drawing.Size(530, 150);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
