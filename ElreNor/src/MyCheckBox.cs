using System.Windows.Forms;

namespace ElreNor
{
    /// <summary>
    /// 复选框
    /// </summary>
    public class MyCheckBox : CheckBox
    {
    }
}
