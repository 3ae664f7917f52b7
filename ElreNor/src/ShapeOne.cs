using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreNor
{
    /// <summary>
    /// ShapeOne 继承ShapeBase的图形结构，不处理任何鼠标操作
    /// </summary>
    public class ShapeOne : ShapeBase
    {

        #region implemrnt ShapeBase Abstract function
        /// <summary>
        /// 鼠标按下判断图形是否被处理
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override bool OnMouseDown(MouseEventArgs e)
        {
            // Every handler here returns false, so this shape never reports a mouse event as
            // handled.
            return false;
        }
        /// <summary>
        /// 点击判断图形是否被处理
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public override bool OnClick(object sender, EventArgs e)
        {
            return false;
        }
        /// <summary>
        /// 鼠标抬起判断图形是否被处理
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override bool OnMouseUp(MouseEventArgs e)
        {
            return false;
        }
        /// <summary>
        /// 鼠标左出判断图形是否被处理
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override bool OnMouseLeave(EventArgs e)
        {
            return false;
        }
        #endregion
        /// <summary>
        /// 绘图函数实现基类，用来绘图操作
        /// </summary>
        /// <param name="g"></param>
        public override void OnPaint(Graphics g)
        {

        }
        /// <summary>
        /// 鼠标左入判断图形是否被处理
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override bool OnMouseEnter(EventArgs e)
        {
            return false;
        }
    }
}
