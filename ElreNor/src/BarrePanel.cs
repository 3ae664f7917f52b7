/*
 * A custom WinForms control that draws its whole surface itself. On each paint it fills the area
 * with gray and stretches one of two embedded bitmaps over it, picked by the current mouse state.
 * It then draws a horizontal line across the middle and, when IsCheck is set, a thick green
 * border. The control owns both bitmaps and disposes them along with itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ElreNor
{
    public class BarrePanel : UserControl
    {
        private IContainer components;
        /// <summary>
        /// Starts as MouseLeave, so the first paint uses the normal bitmap.
        /// </summary>
        private State _state = State.MouseLeave;

        private string strDarkImg = "ElreNor.Image.FormCtrlImg.BarrePanel.png";
        private string strLightImg = "ElreNor.Image.FormCtrlImg.BarrePanel.png";
        public Bitmap BtnNormalStateBgImg = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BarrePanel.png");
        public Bitmap BtnLightStateBgImg = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BarrePanel.png");

        private string labelTxt1 = "";
        private string labelTxt2 = "";

        /// <summary>
        /// Read by OnPaint to decide whether the green border is drawn.
        /// </summary>
        private bool m_IsCheck = false;


        public BarrePanel()
        {
            this.InitializeComponent();
            try
            {
                // With UserPaint and AllPaintingInWmPaint, OnPaint alone produces the image.
                // Double buffering lets the full redraw land without flicker.
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.DoubleBuffer, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                this.ForeColor = Color.WhiteSmoke;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The setter only stores the flag. The border appears or vanishes on the next repaint,
        /// such as after Invalidate or a resize.
        /// </summary>
        public bool IsCheck        
        {
            set
            {
                m_IsCheck = value;
            }
            get
            {
                return m_IsCheck;
            }
        }



        public string LableText1
        {
            get
            {
                return labelTxt1;
            }
            set
            {
                labelTxt1 = value;
            }
        }

        public string LableText2
        {
            get
            {
                return labelTxt2;
            }
            set
            {
                labelTxt2 = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this.SuspendLayout();
            try
            {
                Graphics g = e.Graphics;
                g.Clear(Color.Gray);
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                // Equals Rectangle.Empty only when Width and Height are both zero. A 0x5 control
                // still goes on to draw.
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);

                if (rect == Rectangle.Empty)
                {
                    return;
                }

                // MouseEnter, MouseDown and MouseUp use the light bitmap. MouseLeave, Enable and
                // Disable use the normal one. Any other value leaves just the gray fill.
                switch (_state)
                {
                    case State.MouseEnter:
                        g.DrawImage(BtnLightStateBgImg, rect);
                        break;
                    case State.MouseDown:
                        g.DrawImage(BtnLightStateBgImg, rect);
                        break;
                    case State.MouseLeave:
                        g.DrawImage(BtnNormalStateBgImg, rect);
                        break;
                    case State.MouseUp:
                        g.DrawImage(BtnLightStateBgImg, rect);
                        break;
                    case State.Enable:
                        g.DrawImage(BtnNormalStateBgImg, rect);
                        break;
                    case State.Disable:
                        g.DrawImage(BtnNormalStateBgImg, rect);
                        break;
                    default:
                        break;
                }

                // Spans the middle two thirds at half height. At the default 132x96 size the line
                // runs from (22,48) to (110,48).
                Point p1 = new Point(this.Width/6,this.Height/2);
                Point p2 = new Point(this.Width*5/6,this.Height/2);

                g.DrawLine(Pens.WhiteSmoke, p1, p2);


                 Color borderCol = Color.FromArgb(77, 151, 1);

                 // The 5-pixel stroke is centred on the rectangle's edges, and those edges lie on
                 // the control's bounds. Part of each stroke falls outside the visible area, so
                 // the border shows thinner than the pen.
                 Pen pen = new Pen(borderCol,5f);

                 if (IsCheck)
                 {
                     g.DrawRectangle(pen, rect);
                 }
                 pen.Dispose();
            }
            catch
            {
            }
            finally
            {
                // Runs on the early return and on swallowed exceptions too, so every SuspendLayout
                // is matched without forcing a layout pass.
                this.ResumeLayout(false);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The bitmap is stretched and the line is placed from the current size, so the control
            // must fully repaint after a resize.
            this.Invalidate();
            base.OnSizeChanged(e);
        }
        /// <summary>
        /// Dispose方法，用于GC到该控件的内存消除时,释放自定义控件占有的内存
        /// <param nam="disposing">如果为真，窗体返回时一道释放</param>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Whatever bitmaps these public fields hold at this point are disposed, including
                // any assigned from outside.
                BtnNormalStateBgImg.Dispose();
                BtnLightStateBgImg.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 加持此方法至自定义控件 会自动收集设计过程中为此控件指定的所有属性。
        /// 防止出现已经指定的属性设置没有被收集起来的问题。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BarrePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.Name = "BarrePanel";
            this.Size = new System.Drawing.Size(132, 96);
            this.ResumeLayout(false);

        }
    }
}
