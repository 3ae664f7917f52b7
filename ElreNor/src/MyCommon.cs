/*
 * Declares a delegate type whose handlers receive a sender object and a decimal value.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace ElreNor
{
    #region 委托声明
    public delegate void ValueChangedHandler(object sender, decimal value);
    #endregion
}
