namespace WinFormUITest_One
{
    /// <summary>
    /// 界面显示的文字（中文）
    /// </summary>
    public class Language
    {
        public string LanStart = "开始";
        public string LanEnd = "结束";
        public string LanHelp = "帮助";
        public string LanBasicComm = "基本命令";
        public string LanAddiComm = "附加命令";
        public string LanMediaFunction = "媒体功能";
        public string LanSetupADFeature = "功能设置";
        public string LanKeyWord = "按键提示";
        public string LanKeyMacro = "按键宏";

        //鼠标基本操作
        public string LanMLeft = "左键";
        public string LanMRight = "右键";
        public string LanMMiddle = "中键";
        public string LanMDClick = "双击";
        public string Lan4Key = "第四键";
        public string Lan5Key = "第五键";
        public string LanTLeft = "滚轮左倾";
        public string LanTRight = "滚轮右倾";

        //基本命令
        public string LanClip = "剪切";
        public string LanCopy = "复制";
        public string LanPaste = "粘贴";
        public string LanDelete = "删除";
        public string LanRevoke = "撤销";
        public string LanAll = "全选";
        public string LanSearch = "查找";
        public string LanNew = "新建";
        public string LanPrint = "打印";
        public string LanSave = "保存";

        //附加命令
        public string LanExchWindow = "切换窗口";
        public string LanCloseWindow = "关闭窗口";
        public string LanResManage = "资源管理器";
        public string LanRun = "运行";
        public string LanShowDesktop = "显示桌面";
        public string LanZoomin = "放大";
        public string LanZoomOut = "缩小";

        //媒体功能
        public string LanMPlay = "播放/暂停";
        public string LanMStop = "停止";
        public string LanMPre = "上一曲";
        public string LanMNext = "下一曲";
        public string LanMVoumeup = "音量加";
        public string LanMVoumedown = "音量减";
        public string LanMMute = "静音";
    }
}
