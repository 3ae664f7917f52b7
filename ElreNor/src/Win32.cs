using System;
using System.Runtime.InteropServices;

namespace ElreNor
{
    public class Win32
    {
        public const int WM_NCHITTEST = 0x84;
        public const int WM_NCCALCSIZE = 0x83;
        public const int WM_NCPAINT = 0x85;

        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int CreateRoundRectRgn(
        int nLeftRect,    // x-coordinate of upper-left corner
        int nTopRect,      // y-coordinate of upper-left corner
        int nRightRect,    // x-coordinate of lower-right corner
        int nBottomRect,    // y-coordinate of lower-right corner
        int nWidthEllipse,   // width of ellipse
        int nHeightEllipse   // height of ellipse
        );
        /// <summary>
        /// After a successful call the system owns the region handle, so callers must not delete
        /// it.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int SetWindowRgn(
        IntPtr hwnd,
        int iHrgn,
        Boolean bRedraw
        );
        /// <summary>
        /// SizeParamIndex = 1 ties the marshalled array length to cPoint. Mode 1 is alternate fill
        /// and mode 2 is winding.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int CreatePolygonRgn([MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct, SizeParamIndex = 1)] System.Drawing.Point[] pptl, int cPoint, int mode);
    }
}
