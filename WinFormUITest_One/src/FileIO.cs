using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.Windows.Forms;
using System.Drawing;

namespace WinFormUITest_One
{
    internal sealed class FileIO
    {

        #region-----------------用于鼠标回中的驱动调用用到的主要变量--------------------------  
        internal const int LEFTHIGH = 0;// X轴中心位置--左手用户  
        internal const int LEFTLEFT = 546; // Y轴中心位置  
        internal const int RIGHTHIGH = 0; // X轴中心位置--右手用户  
        internal const int RIGHTLEFT = 472; // Y轴中心位置  

        internal const string GuidWriteFull = "\\\\?\\hid#vid_1a81&pid_1004&mi_01&col06#7&b59f931&0&0005#{4d1e55b2-f16f-11cf-88cb-001111000030}";
        internal const string GuidWrite = "col06"; // 往驱动程序写数据用的列名  
        internal const string GuidRead = "col02"; // 从驱动程序读数据用的列名  
        internal const string GuidReadFull = "\\\\?\\hid#vid_1a81&pid_1004&mi_01&col02#7&b59f931&0&0001#{4d1e55b2-f16f-11cf-88cb-001111000030}";
        internal const int USER = 0x400;
        internal const int WM_MYCOSTOM = USER + 101;
        internal const string DriverName = "X200 Mouse"; // 驱动程序的名字  
        internal const int FILE_FLAG_OVERLAPPED = 0x40000000;
        internal const int FILE_SHARE_READ = 0x1;
        internal const int FILE_SHARE_WRITE = 0x2;
        internal const uint GENERIC_READ = 0x80000000;
        internal const uint GENERIC_WRITE = 0x40000000;
        internal const int INVALID_HANDLE_VALUE = -1;
        internal const int OPEN_EXISTING = 3;
        internal const int WAIT_TIMEOUT = 0x102;  // 258  
        internal const int WAIT_OBJECT_0 = 0;   // 0 
        #endregion

        #region------------------用于消息广播的常数定义--------------------------------------

        internal const int HWND_BROADCAST = 0xffff; // 广播消息  
        internal const int SPIF_UPDATEINIFILE = 0x01;   // 改变注册表值 
        internal const int SPIF_SENDWININICHANGE = 0x02;    // 向广播消息,响应程序立即生效
        #endregion

        #region ----------------------用于鼠标移动操作的常数定义--------------------------------

        internal const uint move = 0x00000001;
        internal const uint leftdown = 0x00000002;
        internal const uint leftup = 0x00000004;
        internal const uint rightdown = 0x00000008;
        internal const uint rightup = 0x00000010;
        internal const uint middledown = 0x00000020;
        internal const uint middleup = 0x00000040;
        internal const uint xdown = 0x00000080;
        internal const uint xup = 0x00000100;
        internal const uint wheel = 0x00000800;
        internal const uint virtualdesk = 0x00004000;
        internal const uint absolute = 0x00008000;

        internal const uint MOUSEEVENTF_HWHEEL = 0x00001000;
        #endregion

        #region ----------------------用于滚轮操作的常数定义-----------------------  

        internal const int SB_LINELEFT = 0;
        internal const int SB_LINERIGHT = 1;
        internal const int SB_ENDSCROLL = 8;
        internal const int WM_HSCROLL = 276; // Horizontal scroll    
        internal const int WM_VSCROLL = 277; // Vertical scroll
        internal const int WM_MOUSEWHEEL = 522; // Vertical scroll
        internal const int WM_KEYDOWN = 256;
        internal const int WM_KEYUP = 257;
        internal const int SB_THUMBPOSITION = 4;
        internal const int GW_HWNDFIRST = 0;
        internal const int GW_HWNDLAST = 1;
        internal const int GW_HWNDNEXT = 2;
        internal const int GW_HWNDPREV = 3;
        internal const int GW_OWNER = 4;
        internal const int GW_CHILD = 5;
        internal const int GWL_STYLE = -16;
        #endregion

        #region----------------------用于窗体动画的常数定义--------------------------------

        public const Int32 AW_HOR_POSITIVE = 0x0001;    // 自左向右显示窗口 
        public const Int32 AW_HOR_NEGATIVE = 0x0002;    // 自右向左显示窗口 
        public const Int32 AW_VER_POSITIVE = 0x0004;    // 自顶向下显示窗口 
        public const Int32 AW_VER_NEGATIVE = 0x0008;    // 自下向上显示窗口 
        public const Int32 AW_CENTER = 0x0010;  // 若使用了AW_HIDE标志，则使窗口向内重叠;若未使用AW_CENTER标志，则使窗口向外扩展
        public const Int32 AW_HIDE = 0x00010000;    // 隐藏窗口 
        public const Int32 AW_ACTIVATE = 0x00020000;    // 激活窗口 
        public const Int32 AW_SLIDE = 0x00040000;   // 滑动显示窗口; 缺省使用滚动动画效果 
        public const Int32 AW_BLEND = 0x00080000;   // 渐变效果,只有顶层窗口可见 
        #endregion

        [DllImport("kernel32.dll", EntryPoint = "CancelIo", SetLastError = true)]
        internal static extern int CancelIo(SafeFileHandle hFile);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto, EntryPoint = "CreateEvent")]
        internal static extern IntPtr CreateEvent(IntPtr SecurityAttributes, Boolean bManualReset, Boolean bInitialState, String lpName);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto, EntryPoint = "CreateFile")]
        internal static extern SafeFileHandle CreateFile(
        [In()]String lpFileName,
        UInt32 dwDesiredAccess,
        Int32 dwShareMode,
        IntPtr lpSecurityAttributes,
        Int32 dwCreationDisposition,
        Int32 dwFlagsAndAttributes,
        Int32 hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto, EntryPoint = "GetOverlappedResult")]
        internal static extern Boolean GetOverlappedResult(SafeFileHandle hFile, IntPtr lpOverlapped, ref Int32 lpNumberOfBytesTransferred, [MarshalAs(UnmanagedType.Bool)]Boolean bWait);

        [DllImport("kernel32.dll", SetLastError = true, EntryPoint = "ReadFile")]
        internal static extern Boolean ReadFile(SafeFileHandle hFile, IntPtr lpBuffer, Int32 nNumberOfBytesToRead, ref Int32 lpNumberOfBytesRead, IntPtr lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true, EntryPoint = "WaitForSingleObject")]
        internal static extern Int32 WaitForSingleObject(IntPtr hHandle, Int32 dwMilliseconds);

        [DllImport("kernel32.dll", SetLastError = true, EntryPoint = "WriteFile")]
        internal static extern Boolean WriteFile(SafeFileHandle hFile, Byte[] lpBuffer, Int32 nNumberOfBytesToWrite, ref Int32 lpNumberOfBytesWritten, IntPtr lpOverlapped);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "keybd_event")]
        internal static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, uint dwExtraInfo);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "MapVirtualKey")]
        internal static extern byte MapVirtualKey(byte wCode, int wMap);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "SetCursorPos")]
        internal static extern Boolean setcursorpos(int x, int y);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "mouse_event")]
        internal static extern void mouse_event(uint flags, int dx, int dy, int data, uint extrainfo);

        [DllImport("User32.dll ", SetLastError = true, EntryPoint = "GetCursorPos")]
        internal static extern int GetCursorPos(ref Point lpPoint);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "WindowFromPoint")]
        internal static extern IntPtr WindowFromPoint(Point lpPoint);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "PostMessage")]
        internal static extern IntPtr PostMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "SendMessage")]
        internal static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, uint wParam, uint lParam);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "FindWindow")]
        internal static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "FindWindowEx")]
        internal static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, String lpszClass, String lpszWindow);

        [DllImport("user32", EntryPoint = "EnumChildWindows")]
        internal static extern bool EnumChildWindows(IntPtr window, EnumWindowProc callback, IntPtr i);

        internal delegate bool EnumWindowProc(IntPtr hWnd, IntPtr parameter);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "GetParent")]
        internal static extern IntPtr GetParent(IntPtr hwnd);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "GetWindowLong")]
        internal static extern UInt64 GetWindowLong(IntPtr hwnd, Int32 nIndex);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "GetWindow")]
        internal static extern IntPtr GetWindow(IntPtr hwnd, int nIndex);

        [DllImport("user32.dll ", SetLastError = true, EntryPoint = "SystemParametersInfo")]
        internal static extern int SystemParametersInfo(int uAction, int uParam, ref int lpvParam, int fuWinIni);

        [DllImport("user32.dll ", SetLastError = true, EntryPoint = "SystemParametersInfo")]
        internal static extern int SystemParametersInfo(int uAction, int uParam, int lpvParam, int fuWinIni);

        [DllImport("user32.dll ", SetLastError = true, EntryPoint = "SystemParametersInfo")]
        internal static extern int SystemParametersInfo(int uAction, int uParam, int[] lpvParam, int fuWinIni);

        [StructLayout(LayoutKind.Sequential)]
        internal class SECURITY_ATTRIBUTES
        {
            internal int nLength;
            internal int lpSecurityDescriptor;
            internal int bInheritHandle;
        }

        // Added 2012-3-5  
        [DllImport("user32.dll", ExactSpelling = false)]
        internal static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);

        [DllImport("user32.dll ", SetLastError = true, EntryPoint = "GetDoubleClickTime")]
        internal static extern int GetDoubleClickTime();

        [DllImport("user32.dll ", SetLastError = true, EntryPoint = "SetDoubleClickTime")]
        internal static extern int SetDoubleClickTime(int wCount);

        //声明外部函数  Added 2012-3-14  
        [DllImport("shell32.dll")]
        internal static extern int ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

        [DllImport("shell32.dll", EntryPoint = "#61", CharSet = CharSet.Auto)]
        internal static extern void RunFileDlg(IntPtr hwndOwner, IntPtr hIcon, string lpstrDirectory, string lpstrTitle, string lpstrDescription, int uFlags);

        // Added 2012-3-16  
        ///<summary>这个函数是解决 当其他窗口切换到前台，您的程序窗口可能不排在最前面的问题的  
        /// 不过对于和高权限的程序还是无能为力，程序静止 */  
        ///</summary>  
        ///<parambInvoke ame="hWnd">你要激活的程序主窗口句柄</param>  
        ///<parambInvoke ame="cmdShow">设定一个命令，指定窗口如何显示，具体取值如下：  
        /// SW_HIDE 0　隐藏，并且任务栏也没有最小化图标  
        /// SW_SHOWNORMAL 1　用最近的大小和位置显示，激活  
        /// SW_SHOWMINIMIZED 2　最小化，激活　　  
        /// SW_MAXIMIZE 3 　最大化，激活  
        /// SW_SHOWNOACTIVATE 4 　维持最近大小和位置。当前活动的窗口仍然保持活动  
        /// SW_SHOW 5 　用当前大小和位置显示，激活  
        /// SW_MINIMIZE 6　最小化，不激活  
        /// SW_SHOWMINNOACTIVE 7　同SW_SHOWMINIMIZED，不激活  
        /// SW_SHOWNA 8　用当前大小和位置显示，不激活        ///              注：以下命令在窗口最小化的时候会失效  
        /// SW_RESTORE 9　与SW_SHOWNORMAL类似，以窗口原来的大小激活并显示。  
        /// SW_SHOWDEFAULT 10 根据 STARTUPINFO 结构指定的 SW_ 标志设定显示状态， STARTUPINFO 结构是由启动应用程序的程序传递给 CreateProcess 函数的  
        /// SW_FORCEMINIMIZE 11　最小化窗口，即使拥有窗口的线程被挂起也会最小化。在从其他线程最小化窗口时才使用这个参数  
        /// 关于这个函数更详细的说明请参考MSDN中ShowWindow函数  
        ///</param>  
        [DllImport("User32.dll")]
        internal static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("User32.dll")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
