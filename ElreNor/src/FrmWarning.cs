/*
 * Shows a fixed-size borderless warning window painted from an embedded background bitmap and
 * clipped to a rounded rectangle. Every invalidation runs SetReion, which forces the size back to
 * FORM_WIDTH x FORM_HEIGHT and reapplies the region before the base handling runs. OnPaint
 * stretches BgImg over the form. WndProc suppresses the system frame and reports every point as
 * caption, so the window can be dragged by its body.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElreNor
{
    public class FrmWarning : Form
    {
        const int winding = 2;
        private const int WM_NCACTIVATE = 0x0086;
        public const int AW_HOR_POSITIVE = 0x00000001;
        public const int AW_HOR_NEGATIVE = 0x00000002;
        public const int AW_VER_POSITIVE = 0x00000004;
        public const int AW_VER_NEGATIVE = 0x00000008;
        public const int AW_CENTER = 0x00000010;
        public const int AW_HIDE = 0x00010000;
        public const int AW_ACTIVATE = 0x00020000;
        public const int AW_SLIDE = 0x00040000;
        public const int AW_BLEND = 0x00080000;
        private System.ComponentModel.IContainer components;
        protected readonly Bitmap BgImg = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.FrmPanel.png");
        protected const int FORM_WIDTH = 255;
        protected const int FORM_HEIGHT = 159;

        GraphicsPath path = new GraphicsPath();
        bool m_bIsFirstSetReion = true;

        private int _RegionSpace =0;
        private Point[] ptArray;
        float widthScale;
        float heightScale;

        private int _RgnRadius = 2;
        
        public FrmWarning()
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

        /// <summary>
        /// This runs on every invalidation, so any size set elsewhere is reverted at the next
        /// repaint request. A resize caused here invalidates again, but that pass finds the size
        /// already fixed and changes nothing.
        /// </summary>
        protected void SetReion()
        {
            this.Width = FORM_WIDTH;
            this.Height = FORM_HEIGHT;
            // With _RegionSpace 0 and _RgnRadius 2, the region covers the whole client rectangle
            // with 2x2 corner rounding. A larger _RegionSpace would inset every edge by that many
            // pixels.
            int rgn = Win32.CreateRoundRectRgn(_RegionSpace,_RegionSpace, this.ClientRectangle.Width - _RegionSpace, 
                this.ClientRectangle.Height - _RegionSpace, _RgnRadius, _RgnRadius);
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

                // The bitmap is stretched to the form size whatever its own dimensions.
                // base.OnPaint runs after it, so Paint handlers draw on top of the image.
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                g.DrawImage(BgImg, rect);

            }
            catch
            { }
            base.OnPaint(e);
            ResumeLayout(false);
        }

        protected override void WndProc(ref Message m)
        {
            try
            {

                switch (m.Msg)
                {
                    case WM_NCACTIVATE:
                        // Neither branch passes this message to the base, so the default frame
                        // repaint on activation changes never runs. On deactivation (WParam zero),
                        // the result 1 lets the deactivation proceed.
                        if (m.WParam == IntPtr.Zero)
                        {
                            m.Result = (IntPtr)1;
                            break;
                        }
                        break;
                    case Win32.WM_NCHITTEST:
                        // 2 is HTCAPTION, so Windows treats the whole form as its title bar and
                        // the user can drag it from any point.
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

        private void FrmWarning_Load(object sender, EventArgs e)
        {

        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // BgImg is released here, so it must not be used after the form is disposed.
                BgImg.Dispose();
                path.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 418x262 client size is only a starting value, because the first invalidation resizes
        /// the form to 255x159.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmWarning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 262);
            this.Name = "FrmWarning";
            this.Text = "FrmWarning";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
