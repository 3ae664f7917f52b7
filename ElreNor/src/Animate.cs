/*
 * Groups named integer flags for window show and hide animation, each a separate bit, so they can
 * be ORed together: AW_SLIDE | AW_HOR_POSITIVE gives 0x00040001.
 */
namespace ElreNor
{
    public class Animate
    {
        // 制作动画的种类
        public const int AW_HOR_POSITIVE = 0x00000001;  // 从左边滑入
        public const int AW_HOR_NEGATIVE = 0x00000002; // 从右边滑动
        public const int AW_VER_POSITIVE = 0x00000004;  // 从上面滑入
        public const int AW_VER_NEGATIVE = 0x00000008;  // 从下面滑入
        public const int AW_CENTER = 0x00000010;        // 向外扩展效果
        public const int AW_HIDE = 0x00010000;          // 隐藏窗口
        public const int AW_ACTIVATE = 0x00020000;      // 激活窗口
        public const int AW_SLIDE = 0x00040000;        // slide方式
        public const int AW_BLEND = 0x00080000;       // 透明度方式保留的		
    }
}
