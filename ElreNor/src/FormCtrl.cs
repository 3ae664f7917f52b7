/*
 * Shows a window cut to a fixed polygon outline, with a stretched background image painted in it.
 * Every invalidation resizes the form to 850×640 and reapplies the window region. The polygon's
 * corner points are scaled once from background-image pixel coordinates to the form size. WndProc
 * treats every point as caption so the form can be dragged anywhere, and it drops non-client
 * sizing and painting so only the image shows.
 */
using ElreNor;
using System.Drawing;
using System.Drawing.Drawing2D;
using System;
using System.Windows.Forms;

namespace ElreNor
{
    public class FormCtrl : Form
    {
        #region 窗体滑动系数
        /// <summary>
        /// Fill mode passed to CreatePolygonRgn; in Win32, 2 is WINDING.
        /// </summary>
        const int winding = 2;
        #endregion 窗体滑动系数
        #region 基础变量
        /// <summary>
        /// 背景图
        /// </summary>
        protected readonly Bitmap BgImg = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BgImg.png");

        protected const int FORM_WIDTH = 850;

        protected const int FORM_HEIGHT = 640;

        /// <summary>
        /// Region outline in form pixels; filled on the first SetReion call and reused after that.
        /// </summary>
        private Point[] ptArray;

        /// <summary>
        /// 宽度形变系数
        /// </summary>
        private float widthScale;

        /// <summary>
        /// 高度形变系数
        /// </summary>
        private float heightScale;
        #endregion 基础变量
        #region Public FUNCTIONS
        /// <summary>AnimateWindow()的动画效果之一：左右滚动</summary>
        public const int AW_HOR_POSITIVE = 0x00000001;
        /// <summary>AnimateWindow()的动画效果之一：左右滚动</summary>
        public const int AW_HOR_NEGATIVE = 0x00000002;

        /// <summary>AnimateWindow()的动画效果之一：上下滚动</summary>
        public const int AW_VER_POSITIVE = 0x00000004;

        /// <summary>AnimateWindow()的动画效果之一：上下滚动</summary>
        public const int AW_VER_NEGATIVE = 0x00000008;

        /// <summary>AnimateWindow()的动画效果之一：中间向四周</summary>
        public const int AW_CENTER = 0x00000010;

        /// <summary>AnimateWindow()的动画效果之一：隐藏窗口</summary>
        public const int AW_HIDE = 0x00010000;

        /// <summary>AnimateWindow()的动画效果之一：激活窗口</summary>
        public const int AW_ACTIVATE = 0x00020000;

        /// <summary>AnimateWindow()的动画效果之一：滑动显示</summary> 
        public const int AW_SLIDE = 0x00040000;

        /// <summary>AnimateWindow()的动画效果之一：淡入淡出</summary>
        public const int AW_BLEND = 0x00080000;
        #endregion Public FUNCTIONS

        GraphicsPath path = new GraphicsPath();
        /// <summary>
        /// Ensures the scale factors, points and path are computed only once; the later calls only
        /// rebuild the region from ptArray.
        /// </summary>
        bool m_bIsFirstSetReion = true;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FormCtrl()
        {
            InitializeComponent();
            //双缓冲消除闪烁
            try
            {
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.DoubleBuffer, true);
                this.SetStyle(ControlStyles.ResizeRedraw, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);//背景色
                // Pixels that match Color.Transparent become transparent in the background image;
                // any exception from these setup calls is swallowed.
                BgImg.MakeTransparent(Color.Transparent); //图像颜色
            }
            catch
            { }
        }
        /// <summary>
        /// Reapplies the size and region before each invalidation is handled, so the outline always
        /// matches the fixed form size.
        /// </summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            SetReion();
            base.OnInvalidated(e);
        }

        protected void SetReion()
        {
            // Forces the fixed size, overriding the 941×606 client size set in
            // InitializeComponent.
            Width = FORM_WIDTH;
            Height = FORM_HEIGHT;
            if (m_bIsFirstSetReion)//首次执行
            {
                #region 边界判定
                float w = this.Width;
                float h = this.Height;
                float wImg = BgImg.Width;
                float hImg = BgImg.Height;
                //计算形变系数
                widthScale = w / wImg;
                heightScale = h / hImg;

                // Outline corners in image coordinates, traced around the shape; with scale 0.5,
                // (195,51) becomes (97,25) after truncation to int.
                this.ptArray = new Point[]
                {
                    new Point((int)(40*widthScale),0), 
                    new Point((int)(195*widthScale),0),
                    new Point((int)(195*widthScale),(int)(51*heightScale)),
                    new Point((int)(779*widthScale),(int)(51*heightScale)),
                    new Point((int)(779*widthScale),(int)(552*heightScale)),
                    new Point((int)(714*widthScale),(int)(552*heightScale)),
                    new Point((int)(703*widthScale),(int)(560*heightScale)),
                    new Point((int)(621*widthScale),(int)(560*heightScale)),
                    new Point((int)(630*widthScale),(int)(569*heightScale)),
                    new Point((int)(614*widthScale),(int)(587*heightScale)),
                    new Point((int)(123*widthScale),(int)(587*heightScale)),
                    new Point((int)(96*widthScale),(int)(559*heightScale)),
                    new Point((int)(66*widthScale),(int)(559*heightScale)),
                    new Point((int)(57*widthScale),(int)(552*heightScale)),
                    new Point((int)(0*widthScale),(int)(552*heightScale)),
                    new Point((int)(0*widthScale),(int)(236*heightScale)),
                    new Point((int)(11*widthScale),(int)(224*heightScale)),
                    new Point((int)(0*widthScale),(int)(210*heightScale)),
                    new Point((int)(0*widthScale),(int)(51*heightScale)),
                    new Point((int)(40*widthScale),(int)(51*heightScale))
                  };
                path.AddPolygon(this.ptArray);
                m_bIsFirstSetReion = false;
                #endregion
            }
            //设置窗体区域
            int handle = Win32.CreatePolygonRgn(this.ptArray, this.ptArray.Length, winding);
            // Hands the new region to the window and asks for a redraw.
            Win32.SetWindowRgn(this.Handle, handle, true);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;//高质量
                g.PixelOffsetMode = PixelOffsetMode.HighQuality; //高像素偏移质量
                // Stretches the whole image over the full window; base.OnPaint runs afterwards, so
                // Paint handlers draw on top of it.
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                //显示BMP图像
                g.DrawImage(BgImg, rect);
            }
            catch { }
            base.OnPaint(e);
        }
        protected override void WndProc(ref Message m)
        {
            try
            {
                switch (m.Msg)
                {
                    // No WM_NCACTIVATE ever reaches base; on deactivation (WParam 0) it returns 1
                    // so the default frame redraw is skipped.
                    case 0x86: // WM_NCACTIVATE
                        // 窗口失去激活时不重绘非客户区
                        if (m.WParam == (IntPtr)0)
                            m.Result = (IntPtr)1;
                        break;
                    // Returning HTCAPTION for every point lets the user drag the window from
                    // anywhere on it.
                    case Win32.WM_NCHITTEST:
                        // 整个窗口都当作标题栏，可直接拖动
                        m.Result = (IntPtr)2; //  HTCAPTION
                        break;
                    // Skipping base here leaves no non-client border, so the client area covers
                    // the whole window.
                    case Win32.WM_NCCALCSIZE:
                        // 不保留非客户区
                        break;
                    case Win32.WM_NCPAINT:
                        // 不绘制非客户区
                        break;
                    // Other messages get default handling; exceptions from any branch are
                    // swallowed.
                    default:
                        base.WndProc(ref m);
                        break;
                }
            }
            catch { }
        }

        private void FormCtrl_Load(object sender, EventArgs e)
        {
        }

        private void FormCtrl_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        //Form Disposing
        protected override void Dispose(bool disposing)
        {
            // The designer container, the image and the path are disposed only on explicit
            // disposal, not from the finalizer.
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

        private System.ComponentModel.IContainer components = null;

        // Form Designer Defined Code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(941, 606);
            this.DoubleBuffered = true;
            this.Name = "FormCtrl";
            this.Text = "FormCtrl";
            this.TransparencyKey = System.Drawing.Color.Transparent;

            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCtrl_FormClosing);
            this.Load += new System.EventHandler(this.FormCtrl_Load);
            this.ResumeLayout(false);
        }
    }
   
}
