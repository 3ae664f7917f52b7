namespace ElreNor
{
    /// <summary>
    /// 结束按钮：与开始按钮（StartButton）外观相同
    /// </summary>
    public class OverButton : StartButton
    {
    }
}
