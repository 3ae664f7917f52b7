/*
 * Clips a control window to a ten-point stepped polygon whose corners are given in a 593x83
 * reference layout and scaled to the control's current size. The scaled points are cached.
 * OnSizeChanged marks them stale and clears the path, and the next invalidation runs SetReion,
 * which rebuilds them once. Every later invalidation reapplies the window region from the cache.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElreNor
{
    public class RightPolygonButton  : RightPolygon 
    { 
        const int Winding = 2;
        public const int FormWidth = 130;
        public const int FormHeight  = 36;
        private const int CtrlBgWidth = 593;
        private const int CtrlBgHeight = 83;
      
        private  Point[] _ptArray;
        private float _widthScale;
        private float _heightScale;

        private readonly GraphicsPath _path = new GraphicsPath();
        private bool _mBIsFirstSetReion = true;

        public RightPolygonButton()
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

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            SetReion();
            base.OnInvalidated(e);
        }

        public void SetReion()
        {
          
            // Scale is taken from the size at the first invalidation after each resize. Other
            // invalidations reuse the cached points.
            if (_mBIsFirstSetReion)
            { 
                var wFormWidth = this.Width;
                var wFormHeight = this.Height;
                // At 130x36 (FormWidth x FormHeight) the scales are about 0.2192 and 0.4337. The
                // point (329,26) then maps to (72,11) after the int casts truncate 72.12 and
                // 11.28.
                _widthScale = (float)wFormWidth / CtrlBgWidth;
                _heightScale = (float)wFormHeight / CtrlBgHeight;
                _ptArray= new Point[] {  
                        new Point((int)(0f*_widthScale), (int)(60f*_heightScale)),
                        new Point((int)(233f*_widthScale), (int)(60f*_heightScale)),
                        new Point((int)(233f*_widthScale), (int)(26f*_heightScale)),

                        new Point((int)(329f*_widthScale), (int)(26f*_heightScale)),
                        new Point((int)(329f*_widthScale), (int)(0f*_heightScale)),
                        new Point((int)(596f*_widthScale), (int)(0f*_heightScale)),
                        new Point((int)(596f*_widthScale), (int)(60f*_heightScale)),
                      
                        new Point((int)(280f*_widthScale), (int)(60f*_heightScale)),
                        new Point((int)(280f*_widthScale), (int)(83f*_heightScale)),
                        new Point((int)(0f*_widthScale), (int)(83f * _heightScale)),
       
                };
                // _path gets the same polygon. It is reset on resize because AddPolygon appends a
                // figure rather than replacing the previous one.
                _path.AddPolygon(_ptArray);
                _mBIsFirstSetReion = false;
            }
            // Winding 2 is the GDI WINDING fill mode, under which every area enclosed by the
            // outline belongs to the region.
            int rgn = Win32.CreatePolygonRgn(_ptArray, _ptArray.Length, Winding);
            Win32.SetWindowRgn(this.Handle, rgn, true);
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            // The flag must be set before base.OnSizeChanged. With ResizeRedraw set, the base
            // resize handling invalidates the control, and the SetReion call that follows has to
            // rebuild the points for the new size.
            _mBIsFirstSetReion = true;
            _path.Reset();
            base.OnSizeChanged(e);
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
                _path.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion


    }
}
