using System.Collections;
using System.Windows.Forms;

namespace WinFormUITest_One
{
    /// <summary>
    /// 按键宏录制：作为消息过滤器记录打开的功能设置对话框中按下的键
    /// </summary>
    public class KeyBordHook : IMessageFilter
    {
        /// <summary>
        /// 开始新的录制
        /// </summary>
        public void Start()
        {
            Advanced.AdvancedParam.AdKeyRecordList = new ArrayList();
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// 结束录制
        /// </summary>
        public void Stop()
        {
            Application.RemoveMessageFilter(this);
        }

        /// <summary>
        /// 记录每个按下的键；录制时按键消息不再传给控件
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == FileIO.WM_KEYDOWN)
            {
                KeyRecord keyr = new KeyRecord();
                keyr.vKName = "[" + (Keys)(int)m.WParam + "]";
                Advanced.AdvancedParam.AdKeyRecordList.Add(keyr);
                Advanced.AdvancedParam.StrShow = keyr.vKName;
                return true;
            }
            return m.Msg == FileIO.WM_KEYUP;
        }
    }
}
