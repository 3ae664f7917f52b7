/*
 * Draws a six-point polyline with a dot on its last point, scaled from a fixed 413 by 90 layout to
 * the control's current size, and scales the embedded button's bounds the same way. CalPath
 * rebuilds the scaled points and button bounds on each invalidation and size change. OnPaint reads
 * those points and _state to pick gray or green-yellow. The button's mouse handlers set _state and
 * invalidate, so the next paint shows hover, press and release.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElreNor
{
    public partial class LeftPolygon : UserControl
    {
        /// <summary>
        /// Unscaled vertices in the 413 by 90 reference layout, each Y shifted up by 19, so pt1
        /// sits at Y 37 and pt6 at Y 10.
        /// </summary>
        Point pt1 = new Point(0, 56 - 19);
        Point pt2 = new Point(224, 56 - 19);
        Point pt3 = new Point(238, 77 - 19);
        Point pt4 = new Point(305, 77 - 19);
        Point pt5 = new Point(280, 29 - 19);
        Point pt6 = new Point(401, 29 - 19);

        /// <summary>
        /// Scaled copy of pt1..pt6 that CalPath replaces; OnPaint draws it in order and centers the
        /// dot on its last entry.
        /// </summary>
        Point[] ptArray;      

        State _state = State.MouseLeave;

        private int BtnWidth = 234;
        private int BtnHeight = 41;
        private int BtnPosX = 3;
        private int BtnPosY = 44;      

        private Pen penGreenYellow = new Pen(Color.FromArgb(135, 221, 2),3);
        private Pen penGray = new Pen(Color.Gray, 3);

        /// <summary>
        /// Reference size behind every layout value above; the current size divided by it gives the
        /// scale factors.
        /// </summary>
        private const int CtrlWidth = 413;
        private const int CtrlHeight = 90;

        private int orgPointWidth = 8;
        private int orgPointHeight = 8;
       
        public LeftPolygon()
        {
            InitializeComponent();
            try
            {
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.DoubleBuffer, true);
                this.SetStyle(ControlStyles.ResizeRedraw, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

                this.BackColor = Color.Transparent;
            }
            catch { }
        }

        /// <summary>
        /// Setting this does not invalidate, so a new state shows only at the next repaint.
        /// </summary>
        public State PolygonState
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Recomputing here keeps the points that OnPaint uses in step with the current size.
        /// </summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            CalPath();
            base.OnInvalidated(e);
        }

        public virtual void CalPath()
        {
            // Rebuilding from the unscaled fields each call keeps repeated calls from compounding
            // the scale.
            ptArray = new Point[] { pt1, pt2, pt3, pt4, pt5, pt6 };

            float w = this.Width;
            float h = this.Height;

            // At 826 by 180 both factors are 2, so pt6 (401, 10) becomes (802, 20) and the button
            // becomes 468 by 82 at (6, 88). At 352 by 150, pt2 (224, 37) becomes (190, 61) because
            // the int casts truncate.
            _widthScale = w / CtrlWidth;
            _heightScale = h / CtrlHeight;

            for (int i = 0; i < ptArray.Length; i++)
            {
                ptArray[i] = new Point((int)(ptArray[i].X * _widthScale), (int)(ptArray[i].Y * _heightScale));
            }

            leftShapeButton1.Width = (int)(BtnWidth * _widthScale);
            leftShapeButton1.Height = (int)(BtnHeight * _heightScale);
            leftShapeButton1.Location = new Point((int)(BtnPosX * _widthScale), (int)(BtnPosY * _heightScale));
        }

        /// <summary>
        /// Only repaints; state changes come from the button's handlers.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _state = State.MouseLeave;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Other buttons only raise MouseDown.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left) { base.OnMouseDown(e); return; }
            this.Invalidate();
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Only a left release repaints; the state stays whatever the button handlers last set.
        /// </summary>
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
            this.SuspendLayout();

            // The 8 by 8 dot is centered on the last vertex by offsetting half its size on each
            // axis.
            Rectangle rectEllipse = new Rectangle( ptArray[5].X - orgPointWidth / 2, ptArray[5].Y - orgPointHeight / 2, orgPointWidth, orgPointHeight);


            if (ptArray.Length > 0)
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                // Disable pairs a gray line with a green-yellow dot, MouseLeave makes both gray,
                // the other listed states make both green-yellow, and any unlisted state draws
                // nothing.
                switch (_state)
                {
                    case State.MouseEnter:
                        g.DrawLines(penGreenYellow, ptArray);
                        g.FillEllipse(Brushes.GreenYellow, rectEllipse);
                        break;
                    case State.MouseDown:
                        g.DrawLines(penGreenYellow, ptArray);
                        g.FillEllipse(Brushes.GreenYellow, rectEllipse);
                        break;
                    case State.MouseUp:
                        g.DrawLines(penGreenYellow, ptArray);
                        g.FillEllipse(Brushes.GreenYellow, rectEllipse);
                        break;
                    case State.MouseLeave:
                        g.DrawLines(penGray, ptArray);
                        g.FillEllipse(Brushes.Gray, rectEllipse);
                        break;
                    case State.Disable:
                        g.DrawLines(penGray, ptArray);
                        g.FillEllipse(Brushes.GreenYellow, rectEllipse);
                        break;
                    case State.Enable:
                        g.DrawLines(penGreenYellow, ptArray);
                        g.FillEllipse(Brushes.GreenYellow, rectEllipse);
                        break;
                }
            }
            this.ResumeLayout(false);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            CalPath();
            base.OnSizeChanged(e);
        }

       

        /// <summary>
        /// Each button handler stores its matching State and invalidates, which triggers CalPath
        /// and then a repaint.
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

       
    }
}
