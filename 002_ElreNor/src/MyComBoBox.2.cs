using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace ElreNor
{
    public enum State
    {
        MouseEnter = 1, MouseLeave = 2, MouseDown = 3, MouseUp = 4, Disable = 5, Enable = 6
    }
    /// <summary>
    /// MACCheckBox Style
    /// </summary>
    public enum MACBorderStyle
    {
        None,
        Dashed,
        Dotted,
        Inset,
        Outset,
        Solid,
        Adjust,
        Bump,
        Etched,
        Flat,
        Raised,
        RaisedInner,
        RaisedOuter,
        Sunken,
        SunkenInner,
        SunkenOuter,
    }


    public class MyComboBox : ComboBox
    {
        #region MyComBox
        private const int Winding = 2;
        private const string strDarkImg = "ElreNor.Image.BtnComboBoxDark.png";
        private const string strLightImg = "ElreNor.Image.BtnComboBoxLight.png";
        public const int FormWidth = 173;
        public const int FormHeight = 27;

        private Point[] _ptArray;
        private float _widthScale = 0;
        private float _heightScale = 0;

        public Bitmap BtnNormalStateBgImg = ImageObject.GetResBitmap(strDarkImg);
        public Bitmap BtnLightStateBgImg = ImageObject.GetResBitmap(strLightImg);

        State _state = State.MouseLeave;
        #endregion

        #region InDexChange
        private readonly GraphicsPath _path = new GraphicsPath();
        private bool _mBIsFirstSetReion = true; //设置区域, 目的是减少OnInvalidated不必要的调用
        private int _RgnRadius = 2; //半径
        private int _RegionSpace = 0;
        #endregion

        /// <summary>
        /// 构造器
        /// </summary>
        public MyComboBox()
        {
            //初始化属性
            DropDownStyle = ComboBoxStyle.DropDownList;

            //加速渲染
            // 构造函数将 ControlStyles.AllPaintingInWmPaint、ControlStyles.UserPaint 和 ControlStyles.DoubleBuffer 位设置为 true
            // AllPaintingInWmPaint：用不太复杂的方式绘制背景，忽略 WM_ERASEBKGND 以减少闪烁。  UserPaint：控件自行绘制，而不是通过操作系统来绘制。  DoubleBuffer：在缓冲区中绘制，而不是直接绘制到屏幕上。  
            // ResizeRedraw：当大小调整时，重绘整个控件。  
            // OptimizedDoubleBuffer：请避免使用。如果控件允许绘制到缓冲区，则绘制到缓冲区而不是直接绘制到屏幕上。
            // SupportsTransparentBackColor：如果 BackColor 的 Alpha 小于 255，则接受 BackColor 的 Alpha 分量作为透明级别。Alpha 为 0 时将完全透明，Alpha 为 255 时将完全不透明。  。
            try
            {
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            }
            catch
            { }
        }

        #region 鼠标移动进入时
        protected override void OnMouseEnter(EventArgs e)
        {
            _state = State.MouseEnter; //鼠标进入时，更换状态
            Invalidate();

            base.OnMouseEnter(e);
        }
        #endregion

        #region 鼠标移动出去时
        protected override void OnMouseLeave(EventArgs e)
        {
            _state = State.MouseLeave; //鼠标离开后的效果
            Invalidate();

            base.OnMouseLeave(e);
        }
        #endregion

        #region 按下时改变图标
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left) //只有按下的是左键时起作用
            {
                _state = State.MouseDown;
                Invalidate();

                base.OnMouseDown(e);
            }
        }
        #endregion

        #region 释放鼠标时
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left) //只有按下的是左键时起作用 
            {
                _state = State.MouseUp;
            }
            Invalidate();

            base.OnMouseUp(e);
        }
        #endregion

        #region 设定切圆
        /// <summary>
        /// 设定切圆
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            SetReion();
            base.OnInvalidated(e);
        }

        public void SetReion()
        {
            if (!_mBIsFirstSetReion) return;

            float wi = this.Width;
            float he = this.Height;

            if(BtnNormalStateBgImg == null || BtnLightStateBgImg == null)
            {
                BtnNormalStateBgImg = ImageObject.GetResBitmap(strDarkImg);
                BtnLightStateBgImg = ImageObject.GetResBitmap(strLightImg);
            }
            float width = BtnNormalStateBgImg.Width;
            float height = BtnNormalStateBgImg.Height;
            double widthScale = wi / width;
            double heightScale = he / height;
            _widthScale = (float)widthScale; //目的：避免转换成 int 型时是零
            _heightScale = (float)heightScale;

            _ptArray = new[] {
                new Point((int)(0*_widthScale), (int)(0*_heightScale)),
                new Point((int)(344*_widthScale), (int)(0*_heightScale)),
                new Point((int)(344*_widthScale), (int)(72*_heightScale)),
                new Point((int)(0*_widthScale),  (int)(72*_heightScale))
            };

            _path.AddPolygon(_ptArray);
            _mBIsFirstSetReion = false;
        }
        #endregion


        #region OnPaint事件
        protected override void OnPaint(PaintEventArgs e)
        {
            SuspendLayout();

            try
            {
                if (BtnNormalStateBgImg == null) return;
                if (!Enabled)
                    _state = State.Disable;

                Graphics g1 = e.Graphics;
                g1.SmoothingMode = SmoothingMode.HighQuality;
                g1.PixelOffsetMode = PixelOffsetMode.HighQuality;

                Rectangle rect = new Rectangle(0, 0, Width, Height);
                if (rect == Rectangle.Empty)
                    return;

                GraphicsPath roundPath = CalculateShape.GetOffSetGraphicsPath(Winding, _ptArray);
                LinearGradientBrush lgb = new LinearGradientBrush(rect,
                    Color.FromArgb(85, Color.LightBlue),
                    Color.FromArgb(0, Color.White),
                    LinearGradientMode.Vertical);

                GraphicsPath roundPath2 = CalculateShape.GetOffSetGraphicsPath(Winding, _ptArray);
                PathGradientBrush pgb = new PathGradientBrush(roundPath2);
                pgb.CenterColor = ControlPaint.DarkDark(Color.LightBlue);
                pgb.SurroundColors = new[] { Color.Gray };

                Pen pen = new Pen(Color.LightBlue, Winding);

                switch (_state)
                {
                    case State.MouseEnter:
                        g1.DrawImage(BtnLightStateBgImg, rect);
                        g1.FillPath(lgb, roundPath);
                        if (SelectedItem != null) //当前选中一项不能为空
                        {
                            StaticMethod.DrawComboBoxText(SelectedItem.ToString(), Font, ref g1, ref rect, ForeColor, RightToLeft);
                        }
                        break;
                    case State.MouseDown:
                        g1.DrawImage(BtnLightStateBgImg, rect);
                        g1.DrawRectangle(pen, rect);
                        if (SelectedItem != null) //当前选中一项不能为空
                        {
                            StaticMethod.DrawComboBoxText(SelectedItem.ToString(), Font, ref g1, ref rect, ForeColor, RightToLeft);
                        }
                        break;
                    case State.MouseLeave:
                        g1.DrawImage(BtnNormalStateBgImg, rect);
                        if (SelectedItem != null) //当前选中一项不能为空
                        {
                            StaticMethod.DrawComboBoxText(SelectedItem.ToString(), Font, ref g1, ref rect, ForeColor, RightToLeft);
                        }
                        break;
                    case State.MouseUp:
                        g1.DrawImage(BtnNormalStateBgImg, rect);
                        if (SelectedItem != null) //当前选中一项不能为空
                        {
                            StaticMethod.DrawComboBoxText(SelectedItem.ToString(), Font, ref g1, ref rect, ForeColor, RightToLeft);
                        }
                        g1.FillPath(lgb, roundPath);
                        break;
                    case State.Enable:
                        g1.FillPath(pgb, roundPath2);
                        g1.DrawImage(BtnNormalStateBgImg, rect);
                        if (SelectedItem != null) //当前选中一项不能为空
                        {
                            StaticMethod.DrawComboBoxText(SelectedItem.ToString(), Font, ref g1, ref rect, ForeColor, RightToLeft);
                        }
                        break;
                    case State.Disable:
                        g1.FillPath(pgb, roundPath2);
                        g1.DrawImage(BtnNormalStateBgImg, rect);
                        if (SelectedItem != null) //当前选中一项不能为空
                        {
                            StaticMethod.DrawComboBoxText(SelectedItem.ToString(), Font, ref g1, ref rect, ForeColor, RightToLeft);
                        }
                        break;
                }
            }
            catch
            { }

            ResumeLayout(false);
        }
        #endregion


        #region OnDrawItem
        /// <summary>
        /// 手动绘制ComboBoxItem样式 
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            //e.index 通过点击确定选中并画出该选中项的 索引                         
            Rectangle rect = e.Bounds;//绘图区域

            if (e.Index != -1)
            {
                if (e.Index >= 0)
                {
                    string Item = Items[e.Index].ToString(); //得到指定的项，根据点击索引得到相应的值

                    // Create a StringFormat object with the each line of text, and the block
                    // of text centered on the page.
                    StringFormat stringFormat = new StringFormat();
                    stringFormat.Alignment = StringAlignment.Center;
                    //文本对齐的Z轴即垂直移动
                    stringFormat.LineAlignment = StringAlignment.Center;

                    //当获取焦点时执行有下面判断流程确定选定项和未选定项的颜色
                    //  Whether the control has input focus and if it does not, we clear the bound rectangle on e.graphics
                    //DrawItemState.Focus Specifies that the item should be drawn with focus.


                    //Allow to choice the Font and color you want

                    SolidBrush brush = new SolidBrush(BackColor);

                    try
                    {
                        //Specifies that an item is in its default state. If no flags are set, the item is at its default state
                        //flagBit0.是被按下被选中
                        //itemState.Focus是获取焦点
                        //flagBit1 未被按下未被选定？同时都表示 flagBit0和flagBit1都不是object 所以需要与非0得到false 然后取非得到true而最终执行这个判断中的代码块
                        if ((e.State & DrawItemState.Focus) == 0)
                        {
                            //Paint unselect item;
                            brush.Color = BackColor;
                            e.Graphics.FillRectangle(brush, rect);
                            brush.Color = ForeColor;
                            e.Graphics.DrawString(Item, Font, brush, rect, stringFormat);
                        }
                        else
                        {
                            //paint select item;
                            brush.Color = Color.Red;
                            e.Graphics.FillRectangle(brush, rect);
                            brush.Color = SystemColors.HighlightText;
                            e.Graphics.DrawString(Item, Font, brush, rect, stringFormat);
                        }
                    }
                    finally
                    {
                        brush?.Dispose();
                    }
                }
                else
                {
                    SolidBrush brush = new SolidBrush(BackColor);

                    try
                    {
                        if ((e.State & DrawItemState.Focus) == 0)
                        {
                            brush.Color = BackColor;
                            string text = Items[e.Index].ToString();
                            brush.Color = ForeColor;
                            e.Graphics.DrawString(text, Font, brush, e.Bounds);
                        }
                        else
                        {
                            brush.Color = SystemColors.Highlight;
                            e.Graphics.FillRectangle(brush, e.Bounds);
                            string text = Items[e.Index].ToString();
                            brush.Color = SystemColors.HighlightText;
                            e.Graphics.DrawString(text, Font, brush, e.Bounds);
                        }
                    }
                    finally
                    {
                        brush?.Dispose();
                    }
                }

            }

            base.OnDrawItem(e);
        }

        #endregion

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
            float dropDownWidth;
            int itemsNum = Items.Count; //得到当前项的数量
            dropDownWidth = itemsNum * 28;
            return dropDownWidth;
        }
        #endregion

        #region 控件失去焦点
        protected override void OnLostFocus(EventArgs e)
        {
            _state = State.MouseLeave;
            base.OnLostFocus(e);
        }
        #endregion

        #region 控件大小改变
        protected override void OnSizeChanged(EventArgs e)
        {
            float wi = this.Width;
            float he = this.Height;

            if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null)
            {
                BtnNormalStateBgImg = ImageObject.GetResBitmap(strDarkImg);
                BtnLightStateBgImg = ImageObject.GetResBitmap(strLightImg);
            }
            float width = BtnNormalStateBgImg.Width;
            float height = BtnNormalStateBgImg.Height;
            double widthScale = wi / width;
            double heightScale = he / height;
            _widthScale = (float)widthScale; //目的：避免转换成 int 型时是零
            _heightScale = (float)heightScale;

            _ptArray = new[] {
                new Point((int)(0*_widthScale), (int)(0*_heightScale)),
                new Point((int)(344*_widthScale), (int)(0*_heightScale)),
                new Point((int)(344*_widthScale), (int)(72*_heightScale)),
                new Point((int)(0*_widthScale),  (int)(72*_heightScale))
            };


            base.OnSizeChanged(e);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BtnNormalStateBgImg.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            _state = State.MouseLeave;
            Invalidate();
            base.OnSelectionChangeCommitted(e);
        }
    }

}
