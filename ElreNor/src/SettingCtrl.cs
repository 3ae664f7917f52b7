/*
 * Shows a fixed 300x438 borderless settings window painted from an embedded background bitmap and
 * clipped to a fourteen-point polygon traced around the bitmap's shape. Each invalidation runs
 * SetReion, which forces the fixed size, computes the scaled polygon only on the first call and
 * applies it as the window region every time. OnPaint stretches the bitmap over the form. WndProc
 * suppresses non-client activation, sizing and painting, and reports every point as caption so the
 * window can be dragged by its body.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElreNor
{
    public class SettingCtrl : Form
    {
        const int winding = 2;
        private const int WM_NCACTIVATE = 0x0086;

        protected readonly Bitmap BgImg = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.SettingBgImg.png");
        protected const int FORM_WIDTH = 300;
        protected const int FORM_HEIGHT = 438;

        GraphicsPath path = new GraphicsPath();
        bool m_bIsFirstSetReion = true;

        private Point[] ptArray;
        float widthScale;
        float heightScale;

        public SettingCtrl()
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
                BgImg.MakeTransparent(Color.Transparent);
            }
            catch
            { }
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            SetReion();
            base.OnInvalidated(e);
        }

        protected void SetReion()
        {
            // Any size change made elsewhere is undone at the next invalidation. Because the form
            // size never changes, the points only need to be computed once.
            this.Width = FORM_WIDTH;
            this.Height = FORM_HEIGHT;

            if (m_bIsFirstSetReion)
            {
                double wFormWidth = this.Width;
                double wFormHeight = this.Height;
                double bgWidth = BgImg.Width;
                double bgHeight = BgImg.Height;
                // The polygon coordinates are in bitmap pixels and are scaled to the form size.
                // With a 600x876 image, for example, both scales are 0.5 and (289,420) maps to
                // (144,210) after truncation.
                widthScale = (float)(wFormWidth / bgWidth);
                heightScale = (float)(wFormHeight / bgHeight);
                // On screen the outline runs clockwise. It starts at a top tab spanning x 44 to
                // 159 and goes down the right edge. It then crosses a bottom edge with a slanted
                // step near x 89 to 100, and returns up a left edge that steps in by 3 between y
                // 150 and 267.
                ptArray = new Point[] {
                        new Point((int)(44f * widthScale), 0),
                        new Point((int)(159f * widthScale), 0),
                        new Point((int)(159f * widthScale), (int)(28 * heightScale)),
                        new Point((int)(289f * widthScale), (int)(28f * heightScale)),
                        new Point((int)(289f * widthScale), (int)(420f * heightScale)),
                        new Point((int)(100f * widthScale), (int)(420f* heightScale)),
                        new Point((int)(89f * widthScale), (int)(412f * heightScale)),
                        new Point((int)(0f * widthScale), (int)(412f * heightScale)),
                        new Point((int)(0f * widthScale), (int)(267f * heightScale)),
                        new Point((int)(3f * widthScale), (int)(267f * heightScale)),
                        new Point((int)(3f * widthScale), (int)(150f * heightScale)),
                        new Point((int)(0f * widthScale), (int)(150f * heightScale)),
                        new Point((int)(0f * widthScale), (int)(27f * heightScale)),
                        new Point((int)(44f * widthScale), (int)(27f * heightScale))
                        };
                path.AddPolygon(ptArray);
                m_bIsFirstSetReion = false;
            }
            int rgn = Win32.CreatePolygonRgn(ptArray, ptArray.Length, winding);
            Win32.SetWindowRgn(this.Handle, rgn, true);
        }

     

        protected override void OnPaint(PaintEventArgs e)
        {
            SuspendLayout();
            try
            {
                Graphics g = e.Graphics;

                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                // The image fills the form whatever its own size, matching the scaling used for
                // the region, so the outline lines up with the drawing.
                g.DrawImage(BgImg, rect);

            }
            catch
            { }
            base.OnPaint(e);
            ResumeLayout();
        }

        protected override void WndProc(ref Message m)
        {
            try
            {

                switch (m.Msg)
                {
                    case WM_NCACTIVATE:
                        // Not passing this message to the base skips the default frame repaint on
                        // activation changes. For a deactivation, the result 1 lets it proceed.
                        if (m.WParam == IntPtr.Zero)
                        {
                            m.Result = (IntPtr)1;
                            break;
                        }
                        break;
                    case Win32.WM_NCHITTEST:
                        // 2 is HTCAPTION, so a press anywhere on the form starts a window drag.
                        m.Result = (IntPtr)(0x2);
                        break;
                    case Win32.WM_NCCALCSIZE:
                        break;
                    case Win32.WM_NCPAINT:
                        break;
                    default:
                        base.WndProc(ref m);
                        break;
                }
            }
            catch
            { }
        }

        private void SettingCtrl_Load(object sender, EventArgs e)
        {

        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                BgImg.Dispose();
                path.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 549x394 client size is temporary, because the first invalidation resizes the form to
        /// 300x438.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SettingCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(549, 394);
            this.DoubleBuffered = true;
            this.Name = "SettingCtrl";
            this.Text = "SettingCtrl";
            this.Load += new System.EventHandler(this.SettingCtrl_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
