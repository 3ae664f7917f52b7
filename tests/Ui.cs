using System;
using System.Reflection;
using System.Windows.Forms;

namespace WinFormUITest.Tests
{
    /// <summary>Drives forms as a user would: events, posted messages and timed steps in a modal loop.</summary>
    static class Ui
    {
        /// <summary>
        /// Calls a control's own (often protected) method, e.g. OnClick, OnMouseEnter or WndProc,
        /// and returns the arguments as the method left them.
        /// </summary>
        public static object[] Call(Control control, string method, params object[] args)
        {
            MethodInfo m = null;
            for (Type t = control.GetType(); m == null; t = t.BaseType)
                m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            m.Invoke(control, args);
            return args;
        }

        /// <summary>Posts a window message to the control's queue, as the system does for a key press.</summary>
        public static void Post(Control control, int msg, int wParam)
        {
            Type xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
            Type msgType = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
            xplat.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null,
                    new[] { typeof(IntPtr), msgType, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { control.Handle, Enum.ToObject(msgType, msg), (IntPtr)wParam, IntPtr.Zero });
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls[name];
        }

        /// <summary>
        /// Runs <paramref name="open"/> (which shows a modal dialog) and, inside its message loop,
        /// one step per timer tick; afterwards rethrows what a step threw.
        /// </summary>
        public static void Modal(Action open, params Action[] steps)
        {
            Exception error = null;
            int next = 0;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    try { if (next < steps.Length) steps[next++](); }
                    catch (Exception ex) { error = error ?? ex; next = steps.Length; }
                    if (next >= steps.Length) { timer.Stop(); CloseTopModal(); }
                };
                timer.Start();
                open();
            }
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Closes the dialog whose loop the steps ran in, unless a step closed it.</summary>
        static void CloseTopModal()
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                if (Application.OpenForms[i].Modal) { Application.OpenForms[i].Close(); return; }
        }
    }
}
