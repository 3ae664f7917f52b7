/*
 * Draws a six-point polyline on a transparent control, scaled from a 525x90 reference layout to
 * the control's current size and colored by a hover/press state. CalPath rebuilds the scaled
 * points on every size change and every invalidation, and OnPaint draws whatever points are
 * current. Both public state properties read and write the same field, and neither triggers a
 * repaint. A caller that changes the state must therefore invalidate the control to see the new
 * color.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;

namespace ElreNor
{
   public class RightLine : UserControl
    {
        Point pt1 = new Point(0, 37);
        Point pt2 = new Point(224, 37);
        Point pt3 = new Point(238, 58);
        Point pt4 = new Point(305, 58);
        Point pt5 = new Point(280, 10);
        Point pt6 = new Point(600, 10);

        private Point[] ptArray;
        private State _state = State.MouseLeave;
        //当前按钮区的大小
        int BtnWidth = 234;
        int BtnHeight = 41;
        int BtnPosX = 3;
        int BtnPosY = 44;

        private const int CtrlWidth = 525;
        private const int CtrlHeight = 90;
        protected float _widthScale;
        protected float _heightScale;
     
        public RightLine()
        {
            InitializeComponent();
            try
            {
                this.SetStyle(ControlStyles.DoubleBuffer, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                this.SetStyle(ControlStyles.StandardDoubleClick, false);
                this.ResizeRedraw = true;
                this.BackColor = Color.Transparent;
            }
            catch
            { }
           
        }

        #region property
        public State RightLineState
        {
            get { return _state; }
            set { _state = value; }
        }
        public State PolygonState
        {
            get { return _state; }
            set { _state = value; }
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            CalPath();
            base.OnInvalidated(e);
        }
        #endregion property

        public virtual void CalPath()
        {
            // The array is rebuilt from the unscaled pt1..pt6 each time, so repeated calls do not
            // compound the scale.
            ptArray = new Point[] {
			            pt1,pt2,pt3,pt4,pt5,pt6
		            };

            double wFormWidth = this.Width;
            double wFormHeight = this.Height;
            // At the designer size 268x99 the scales are 268/525 ≈ 0.5105 and 99/90 = 1.1. pt2
            // (224,37) becomes (114,40) after the int casts truncate 114.35 and 40.7.
            _widthScale = (float)(wFormWidth / CtrlWidth);
            _heightScale = (float)(wFormHeight / CtrlHeight);
            for (int i = 0; i < ptArray.Length; i++)
            {
                ptArray[i] = new Point((int)(ptArray[i].X * _widthScale), (int)(ptArray[i].Y * _heightScale));
            }
        }

        Pen penGreenYellow = new Pen(Color.GreenYellow, 3.0F);
        Pen penGray = new Pen(Color.Gray, 3.0F);
        protected override void OnPaint(PaintEventArgs e)
        {
            // This relies on CalPath having filled ptArray. The Size assignment in
            // InitializeComponent raises OnSizeChanged, which does that before the first paint.
            if (ptArray.Length > 0)
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // MouseEnter, MouseDown, MouseUp and Enable draw in green-yellow, and MouseLeave
                // and Disable draw in gray, both 3 px wide. Any other State value draws nothing.
                switch (_state)
                {
                    case State.MouseEnter:
                        g.DrawLines(penGreenYellow, ptArray);
                        break;
                    case State.MouseDown:
                        g.DrawLines(penGreenYellow, ptArray);
                        break;
                    case State.MouseUp:
                        g.DrawLines(penGreenYellow, ptArray);
                        break;
                    case State.MouseLeave:
                        g.DrawLines(penGray, ptArray);
                        break;
                    case State.Disable:
                        g.DrawLines(penGray, ptArray);
                        break;
                    case State.Enable:
                        g.DrawLines(penGreenYellow, ptArray);
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Keeps the points in step with the new size even when no invalidation follows.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            CalPath();
            base.OnSizeChanged(e);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The two pens are fields reused by every paint, so they are released only here.
            if (disposing)
            {
                penGreenYellow.Dispose();
                penGray.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Name = "RightLine";
            Size = new Size(268, 99);
            ResumeLayout(false);
        }

        #endregion
    }
}
