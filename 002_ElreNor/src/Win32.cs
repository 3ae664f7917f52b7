using System;
using System.Runtime.InteropServices;

namespace ElreNor
{
    public class Win32
    {
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreateRoundRectRgn(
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
        public static extern IntPtr SetWindowRgn(
        IntPtr hwnd,
        IntPtr iHrgn,
        Boolean bRedraw
        );
        /// <summary>
        /// SizeParamIndex = 1 ties the marshalled array length to cPoint. Mode 1 is alternate fill
        /// and mode 2 is winding.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreatePolygonRgn([MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct, SizeParamIndex = 1)] System.Drawing.Point[] pptl, int cPoint, int mode);
    }
}
