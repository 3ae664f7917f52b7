using System.Drawing;
using System.Windows.Forms;

namespace WinFormUITest_One
{
    /// <summary>
    /// 帮助窗口
    /// </summary>
    public class Help : Form
    {
        public Help()
        {
            Label labHelp = new Label();
            labHelp.Dock = DockStyle.Fill;
            labHelp.Padding = new Padding(10);
            labHelp.Text = "选择功能：在基本命令、附加命令、媒体功能或鼠标基本操作的下拉框中选择一项，"
                + "按“确定”或关闭窗口后该按键即使用此功能。\n\n"
                + "录制按键宏：按“开始”后依次按下要录制的键，按“结束”停止录制，"
                + "关闭窗口后该按键即使用录制的按键宏。";
            this.Controls.Add(labHelp);
            this.ClientSize = new Size(300, 160);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = FrmMain.FrmMy.currentlan.LanHelp;
        }
    }
}
