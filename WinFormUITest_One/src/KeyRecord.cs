namespace WinFormUITest_One
{
    /// <summary>
    /// 录制的一个按键
    /// </summary>
    public class KeyRecord
    {
        /// <summary>
        /// 按键名称，如 [A]；多个按键直接相连显示
        /// </summary>
        public string vKName = "";
    }
}
