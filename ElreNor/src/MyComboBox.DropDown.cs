/*
 * Fixes the drop-down list's width at 80 pixels whenever the list opens, and sets the _state field
 * to MouseLeave when the control loses focus; a helper also derives a width of 28 per item.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace ElreNor
{
    public partial class MyComboBox : ComboBox
    {
        #region OnDropDown事件
        protected override void OnDropDown(EventArgs e)
        {
            DropDownWidth = 80;
            base.OnDropDown(e);
        }
        #endregion

        #region 计算自我宽度
        /// <summary>
        /// 计算自适应的宽度
        /// </summary>
        /// <returns></returns>
        private float CalculateTotalWidth() //计算下拉列表的宽度
        {
            // Five items, for example, give 5 * 28 = 140.
            return Items.Count * 28; //得到当前项的数量
        }
        #endregion

        #region 控件失去焦点
        protected override void OnLostFocus(EventArgs e)
        {
            _state = State.MouseLeave;
            base.OnLostFocus(e);
        }
        #endregion
    }
}
