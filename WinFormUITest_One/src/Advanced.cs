/*
 * A modal settings dialog that lets the user bind one action to a key slot of the main window,
 * either by picking an entry from four drop-down lists (mouse, basic command, extra command,
 * media) or by recording a custom key sequence through a keyboard hook. The choice travels as one
 * integer code: the constructor takes it in, Advanced_Load turns it into a combo-box selection,
 * and Advanced_FormClosing rebuilds it from the selection and hands it, with the slot number and
 * key list, to FrmMain.FrmMy.ReveAdvancedData. The combo handlers keep at most one list selected
 * at a time. KeyMacroStart and KeyMacroStop switch recording on and off, and btnStop.Enabled
 * doubles as the flag that recording is running.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ElreNor;


namespace WinFormUITest_One
{
    /// <summary>
    /// 高级功能设置对话框
    /// </summary>
    public class Advanced : SettingCtrl
    {
        /// <summary>
        /// Built when the type is first used and replaced by the live dialog at the end of
        /// Advanced_Load, so other code can reach the instance currently shown.
        /// </summary>
        public static Advanced AdvancedParam = new Advanced();

        private bool isMouseDown = false;
        /// <summary>
        /// Code ranges: 0–19 mouse list, 20–39 extra-command list, 40–59 media list, 60–79 basic
        /// list, 100 recorded key sequence; the index inside a list is the code minus the range
        /// start.
        /// </summary>
        private int data = 0;	//记录comboBoxOrder的选择的下标
        /// <summary>
        /// Kept within 0–10 by the constructor and passed back unchanged on close, so the main
        /// window knows which slot to update.
        /// </summary>
        private int keyTag = 0;   //记录当前magetextbox代表的按键
        private ArrayList krAll = new ArrayList();	//可在其它窗体创建时初始化
        private string strShow;	//配置成对话框时的显示文本
        private KeyRecord keyCmd = null;	//精简实现快捷键录制		2012.5.20
        /// <summary>
        /// Set only by the close and cancel buttons; the OK button leaves it false, and that
        /// difference alone decides whether FormClosing reports the result.
        /// </summary>
        private bool isCancel = false;	//按取消或关闭按键时不把选择传回主窗口

        /// <summary>
        /// 用于高级功能设置的临时储存数据，不会发生改变
        /// </summary>
        private ArrayList _adKeyRecordList = null;
        /// <summary>
        /// The key list passed in by the caller and returned to the main window on close; Load
        /// reads each record's vKName from it to rebuild the shown sequence.
        /// </summary>
        public ArrayList AdKeyRecordList
        {
            get
            {
                return _adKeyRecordList;
            }
            set
            {
                _adKeyRecordList = value;
            }
        }

        private System.Drawing.Point mouseOffset;
        /// <summary>
        /// Started by KeyMacroStart and stopped by KeyMacroStop, or by FormClosing if the dialog
        /// closes while recording.
        /// </summary>
        private KeyBordHook keyReHook = new KeyBordHook();

        /// <summary>
        /// The setter appends to the stored text rather than replacing it, so each assignment adds
        /// to the shown key sequence, and the text box is refreshed each time.
        /// </summary>
        public string StrShow
        {
            get
            {
                return _strShow;
            }
            set
            {
                _strShow += value;
                this.txboxKeyOrder.Text = _strShow;
            }
        }

        private string _strShow;//临时储存的信息
        private string _seleName;//临时选择的名称      2012.4.21新加

        private System.Windows.Forms.Label labSettingBasic;
        private ElreNor.CloseButton closeButton1;
        private System.Windows.Forms.Label labSettingAdvanced;
        private System.Windows.Forms.Label labBasic;
        private System.Windows.Forms.Label labExOrder;
        private System.Windows.Forms.Label labMedia;
        private System.Windows.Forms.Label labTitle;
        private ElreNor.HalfRoundButton halfRoundButton1;
        private ElreNor.HookButton hookButton1;
        private ElreNor.StartButton btnStart;		//开始精简设置宏录制按键
        private ElreNor.OverButton btnStop;		//结束精简设置宏录制按键
        private ElreNor.NormalButton BtnHelp;
        private MyComboBox comboBoxMouse;
        private MyComboBox comboBoxBasic;							//提供鼠标基本操作
        private MyComboBox comboBoxExOrder;							//常用指令
        private MyComboBox comboBoxMedia;							//媒体神奇
        private MyTextBox txboxKeyOrder;
        public MyCheckBox chkSleep;
        private System.Windows.Forms.Label labKeyW;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Controls must exist before LanguageName fills their text and items; if the language data
        /// cannot be read, the exception is swallowed and the designer's default text stays.
        /// </summary>
        public Advanced()
        {
            this.InitializeComponent();
            try
            {
                LanguageName();
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// 精简选项对话框显示 带参数
        /// </summary>
        /// <param name="DataTem">代表在下拉框中项的下标</param>
        /// <param name="kTag">代表哪个magictextbox</param>
        /// <param name="krAllInTem">临时存储键值的键序</param>
        public Advanced(int DataTem, int kTag, ArrayList krAllInTem)
            : this()
        {
            // Any code outside 0–100 becomes 20, which Load shows as the first entry of the
            // extra-command list.
            try
            {//data代表下拉菜单的选择项目，范围在0到100，其中100代表自定义
                if (DataTem > 100 || DataTem < 0)
                    DataTem = 20;
            }
            catch (Exception ex)
            {
                DataTem = 20;
            }
            try
            {//key代表获取到该Advanced的那个magictextbox
                if (kTag < 0 || kTag > 10)
                    kTag = 0;
            }
            catch (Exception ex)
            {
                kTag = 0;
            }

            // Stored for Advanced_Load, which runs later when the form is shown, so the selection
            // is not applied here.
            data = DataTem;
            keyTag = kTag;
            try
            {
                _adKeyRecordList = krAllInTem;
            }
            catch (Exception ex)
            { }

        }

        /// <summary>
        /// 取得设置的语言并显示相应的语言
        /// </summary>
        private void LanguageName()
        {
            //开始	
            this.btnStart.Text = FrmMain.FrmMy.currentlan.LanStart;
            //基本
            this.labBasic.Text = FrmMain.FrmMy.currentlan.LanBasicComm;
            //附加
            this.labExOrder.Text = FrmMain.FrmMy.currentlan.LanAddiComm;
            //媒体
            this.labMedia.Text = FrmMain.FrmMy.currentlan.LanMediaFunction;
            //结束
            this.btnStop.Text = FrmMain.FrmMy.currentlan.LanEnd;
            //高级措施
            this.labTitle.Text = FrmMain.FrmMy.currentlan.LanSetupADFeature;
            //按键提示
            this.labKeyW.Text = FrmMain.FrmMy.currentlan.LanKeyWord;
            //帮助
            this.BtnHelp.Text = FrmMain.FrmMy.currentlan.LanHelp;

            // Lists hold 8 mouse, 10 basic, 7 extra and 7 media entries, so only the low part of
            // each 20-wide code range maps to an item; the order of these entries fixes the
            // meaning of each code.
            this.comboBoxMouse.Items.AddRange(new object[] {
            FrmMain.FrmMy.currentlan.LanMLeft,
            FrmMain.FrmMy.currentlan.LanMRight,
            FrmMain.FrmMy.currentlan.LanMMiddle,
            FrmMain.FrmMy.currentlan.LanMDClick,
            FrmMain.FrmMy.currentlan.Lan4Key,
            FrmMain.FrmMy.currentlan.Lan5Key,
            FrmMain.FrmMy.currentlan.LanTLeft,
            FrmMain.FrmMy.currentlan.LanTRight});
            this.comboBoxBasic.Items.AddRange(new object[] {
            FrmMain.FrmMy.currentlan.LanClip,
            FrmMain.FrmMy.currentlan.LanCopy,
            FrmMain.FrmMy.currentlan.LanPaste,
            FrmMain.FrmMy.currentlan.LanDelete,
            FrmMain.FrmMy.currentlan.LanRevoke,
            FrmMain.FrmMy.currentlan.LanAll,
            FrmMain.FrmMy.currentlan.LanSearch,
            FrmMain.FrmMy.currentlan.LanNew,
            FrmMain.FrmMy.currentlan.LanPrint,
            FrmMain.FrmMy.currentlan.LanSave});
            this.comboBoxExOrder.Items.AddRange(new object[] {
            FrmMain.FrmMy.currentlan.LanExchWindow,
            FrmMain.FrmMy.currentlan.LanCloseWindow,
            FrmMain.FrmMy.currentlan.LanResManage,
            FrmMain.FrmMy.currentlan.LanRun,
            FrmMain.FrmMy.currentlan.LanShowDesktop,
            FrmMain.FrmMy.currentlan.LanZoomin,
            FrmMain.FrmMy.currentlan.LanZoomOut});
            this.comboBoxMedia.Items.AddRange(new object[] {
            FrmMain.FrmMy.currentlan.LanMPlay,
            FrmMain.FrmMy.currentlan.LanMStop,
            FrmMain.FrmMy.currentlan.LanMPre,
            FrmMain.FrmMy.currentlan.LanMNext,
            FrmMain.FrmMy.currentlan.LanMVoumeup,
            FrmMain.FrmMy.currentlan.LanMVoumedown,
            FrmMain.FrmMy.currentlan.LanMMute});
        }

        /// <summary>
        /// Marks the close as a cancel so FormClosing does not report the selection to the main
        /// window.
        /// </summary>
        private void closeButton1_Click(object sender, System.EventArgs e)
        {
            isCancel = true;
            this.Close();
        }

        public void SetParentVisible()
        {
        }

        /// <summary>
        /// Closes without setting isCancel, so FormClosing reports the current selection.
        /// </summary>
        private void hookButton1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void halfRoundButton1_Click(object sender, System.EventArgs e)
        {
            isCancel = true;
            this.Close();
        }

        /// <summary>
        /// Runs each time the form is shown; any exception is swallowed, and AdvancedParam is only
        /// reassigned if every step before it succeeds.
        /// </summary>
        private void Advanced_Load(object sender, System.EventArgs e)
        {
            try
            {
                FileIO.AnimateWindow(this.Handle, 50, FileIO.AW_VER_NEGATIVE);

                //显示自定义的精简设置
                if (data == 100)
                {
                    _strShow = "";
                    // For code 100 the recorded keys are shown by joining each record's vKName,
                    // and all four lists are cleared so none competes with the recording.
                    foreach (KeyRecord keyr in _adKeyRecordList)
                    {
                        _strShow += keyr.vKName;
                    }
                    this.txboxKeyOrder.Text = _strShow;

                    //设置下拉框
                    this.comboBoxBasic.SelectedIndex = -1;
                    this.comboBoxExOrder.SelectedIndex = -1;
                    this.comboBoxMedia.SelectedIndex = -1;
                    this.comboBoxMouse.SelectedIndex = -1;
                }

                //通过指定的下标来通过下拉框进行选择
                if (data >= 0 && data < 20)//基本函数
                {
                    this.comboBoxBasic.SelectedIndex = -1;
                    this.comboBoxExOrder.SelectedIndex = -1;
                    this.comboBoxMedia.SelectedIndex = -1;
                    this.comboBoxMouse.SelectedIndex = data;
                }
                if (data >= 20 && data < 40)
                {
                    this.comboBoxBasic.SelectedIndex = -1;
                    this.comboBoxExOrder.SelectedIndex = data - 20;
                    this.comboBoxMedia.SelectedIndex = -1;
                    this.comboBoxMouse.SelectedIndex = -1;
                }
                if (data >= 40 && data < 60)
                {
                    this.comboBoxBasic.SelectedIndex = -1;
                    this.comboBoxExOrder.SelectedIndex = -1;
                    this.comboBoxMouse.SelectedIndex = -1;
                    this.comboBoxMedia.SelectedIndex = data - 40;
                }
                if (data >= 60 && data < 80)
                {
                    this.comboBoxBasic.SelectedIndex = data - 60;
                    this.comboBoxExOrder.SelectedIndex = -1;
                    this.comboBoxMedia.SelectedIndex = -1;
                    this.comboBoxMouse.SelectedIndex = -1;
                }

                // Published only after the selection is applied, so AdvancedParam refers to this
                // dialog from here on.
                AdvancedParam = this;
            }
            catch (Exception e1)
            { }
        }

        private void Advanced_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                //自定义的精简选项
                if (this.btnStop.Enabled == true)
                    this.KeyMacroStop();
                // With no basic, extra or media entry selected and at least one recorded key, the
                // result becomes the recorded sequence (code 100) with the macro label as its
                // name.
                if (this.comboBoxBasic.SelectedIndex == -1 && this.comboBoxExOrder.SelectedIndex == -1 && this.comboBoxMedia.SelectedIndex == -1)
                {
                    if (_adKeyRecordList.Count > 0)
                    {
                        data = 100;
                        _seleName = FrmMain.FrmMy.currentlan.LanKeyMacro;
                    }
                }

                // Checked in order basic, extra, media, mouse; each selected list overwrites data,
                // so the last selected one in this order wins, for example basic index 2 gives 62
                // unless a later list is also set.
                if (this.comboBoxBasic.SelectedIndex != -1)
                {
                    data = this.comboBoxBasic.SelectedIndex + 60;
                    _seleName = this.comboBoxBasic.SelectedItem.ToString();
                }
                if (this.comboBoxExOrder.SelectedIndex != -1)
                {
                    data = this.comboBoxExOrder.SelectedIndex + 20;
                    _seleName = this.comboBoxExOrder.SelectedItem.ToString();
                }
                if (this.comboBoxMedia.SelectedIndex != -1)
                {
                    data = this.comboBoxMedia.SelectedIndex + 40;
                    _seleName = this.comboBoxMedia.SelectedItem.ToString();
                }
                if (this.comboBoxMouse.SelectedIndex != -1)
                {
                    data = this.comboBoxMouse.SelectedIndex;
                    _seleName = this.comboBoxMouse.SelectedItem.ToString();
                }

                //将下标传给主窗口的下标
                if (!isCancel && data >= 0 && data <= 100)
                {
                    FrmMain.FrmMy.ReveAdvancedData(data, keyTag, _adKeyRecordList);
                }
                FileIO.AnimateWindow(this.Handle, 100, FileIO.AW_HIDE | FileIO.AW_SLIDE | FileIO.AW_BLEND);
            }
            catch (Exception e1)
            { }
            // Disposes the form inside its own closing handler, after the result is sent and the
            // hide animation has run.
            this.Dispose();
        }

        /// <summary>
        /// 键盘精简操作功能的运行
        /// </summary>
        private void KeyMacroStart()
        {
            // Buttons swap state first, so btnStop.Enabled being true marks a recording in
            // progress for FormClosing.
            try
            {
                this.btnStart.Enabled = false;
                this.btnStop.Enabled = true;

                _strShow = "";
                this.txboxKeyOrder.Text = _strShow;
                keyCmd = new KeyRecord();
                // The shown text is cleared and a fresh KeyRecord is created before the hook
                // starts, so the captured keys begin from an empty sequence.
                keyReHook.Start();

                //设置下拉框
                this.comboBoxBasic.SelectedIndex = -1;
                this.comboBoxExOrder.SelectedIndex = -1;
                this.comboBoxMedia.SelectedIndex = -1;
                this.comboBoxMouse.SelectedIndex = -1;
                this.comboBoxBasic.Enabled = false;
                this.comboBoxExOrder.Enabled = false;
                this.comboBoxMedia.Enabled = false;
            }
            catch (Exception e)
            { }
        }

        /// <summary>
        /// 功能精简键盘宏录制功能结束
        /// </summary>
        private void KeyMacroStop()
        {
            // Invalidate forces the custom start button to repaint in its enabled state.
            this.btnStart.Enabled = true;
            this.btnStart.Invalidate();

            this.btnStop.Enabled = false;
            // Stopping the hook ends key capture; the three locked lists are unlocked again, and
            // the text shown so far stays as it is.
            keyReHook.Stop();

            this.comboBoxBasic.Enabled = true;
            this.comboBoxExOrder.Enabled = true;
            this.comboBoxMedia.Enabled = true;

        }

        private void Advanced_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
        }

        private void btnStart_Click(object sender, System.EventArgs e)
        {
            KeyMacroStart();
        }

        private void btnStop_Click(object sender, System.EventArgs e)
        {
            KeyMacroStop();
        }

        private void BtnHelp_Click(object sender, System.EventArgs e)
        {
            // Shown modally and disposed straight after it closes.
            Help fmHelp = new Help();
            fmHelp.ShowDialog();
            fmHelp.Dispose();
        }

        private void comboBoxBasic_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Only a real selection clears the other lists; setting them to -1 raises their
                // own handlers, which stop at this same check, so the handlers do not loop. The
                // recorded text is also cleared because a list choice replaces the macro.
                if (this.comboBoxBasic.SelectedIndex != -1)
                {
                    this.comboBoxExOrder.SelectedIndex = -1;
                    this.comboBoxExOrder.Invalidate();
                    this.comboBoxMedia.SelectedIndex = -1;
                    this.comboBoxMedia.Invalidate();
                    this.comboBoxMouse.SelectedIndex = -1;
                    this.comboBoxMouse.Invalidate();
                    _strShow = "";
                    this.txboxKeyOrder.Text = _strShow;
                }
            }
            catch (Exception e1)
            { }
        }

        private void comboBoxExOrder_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Same exclusive-selection rule as the basic list: picking an extra command clears
                // the other three lists and the recorded text.
                if (this.comboBoxExOrder.SelectedIndex != -1)
                {
                    this.comboBoxBasic.SelectedIndex = -1;
                    this.comboBoxBasic.Invalidate();
                    this.comboBoxMedia.SelectedIndex = -1;
                    this.comboBoxMedia.Invalidate();
                    this.comboBoxMouse.SelectedIndex = -1;
                    this.comboBoxMouse.Invalidate();
                    _strShow = "";
                    this.txboxKeyOrder.Text = _strShow;
                }
            }
            catch (Exception e1)
            { }
        }

        private void comboBoxMedia_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Same exclusive-selection rule for the media list; the mouse list has no such
                // handler, so picking a mouse entry leaves the others as they are.
                if (this.comboBoxMedia.SelectedIndex != -1)
                {
                    this.comboBoxBasic.SelectedIndex = -1;
                    this.comboBoxBasic.Invalidate();
                    this.comboBoxExOrder.SelectedIndex = -1;
                    this.comboBoxExOrder.Invalidate();
                    this.comboBoxMouse.SelectedIndex = -1;
                    this.comboBoxMouse.Invalidate();
                    _strShow = "";
                    this.txboxKeyOrder.Text = _strShow;
                }
            }
            catch (Exception e1)
            { }
        }

        private void txboxKeyOrder_Enter(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer-held components only on an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Designer layout: btnStop starts disabled so recording can only be stopped after it
        /// starts, the key text box is read-only so only code fills it, and the Load and
        /// FormClosing handlers that carry the selection in and out are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Advanced));
            this.labSettingBasic = new System.Windows.Forms.Label();
            this.closeButton1 = new ElreNor.CloseButton();
            this.labSettingAdvanced = new System.Windows.Forms.Label();
            this.labBasic = new System.Windows.Forms.Label();
            this.labExOrder = new System.Windows.Forms.Label();
            this.labMedia = new System.Windows.Forms.Label();
            this.labTitle = new System.Windows.Forms.Label();
            this.halfRoundButton1 = new ElreNor.HalfRoundButton();
            this.hookButton1 = new ElreNor.HookButton();
            this.btnStart = new ElreNor.StartButton();
            this.btnStop = new ElreNor.OverButton();
            this.BtnHelp = new ElreNor.NormalButton();
            this.comboBoxMouse = new ElreNor.MyComboBox();
            this.comboBoxBasic = new ElreNor.MyComboBox();
            this.comboBoxExOrder = new ElreNor.MyComboBox();
            this.comboBoxMedia = new ElreNor.MyComboBox();
            this.txboxKeyOrder = new ElreNor.MyTextBox();
            this.chkSleep = new ElreNor.MyCheckBox();
            this.labKeyW = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labSettingBasic
            // 
            this.labSettingBasic.AutoSize = true;
            this.labSettingBasic.Font = new System.Drawing.Font("宋体", 9F);
            this.labSettingBasic.ForeColor = System.Drawing.Color.White;
            this.labSettingBasic.Location = new System.Drawing.Point(30, 64);
            this.labSettingBasic.Name = "labSettingBasic";
            this.labSettingBasic.Size = new System.Drawing.Size(77, 12);
            this.labSettingBasic.TabIndex = 0;
            this.labSettingBasic.Text = "基本功能设置";
            // 
            // closeButton1
            // 
            this.closeButton1.BackColor = System.Drawing.Color.Transparent;
            this.closeButton1.Location = new System.Drawing.Point(435, 61);
            this.closeButton1.Name = "closeButton1";
            this.closeButton1.Size = new System.Drawing.Size(30, 20);
            this.closeButton1.TabIndex = 1;
            this.closeButton1.Text = "closeButton1";
            this.closeButton1.UseVisualStyleBackColor = false;
            this.closeButton1.Click += new System.EventHandler(this.closeButton1_Click);
            // 
            // labSettingAdvanced
            // 
            this.labSettingAdvanced.AutoSize = true;
            this.labSettingAdvanced.Font = new System.Drawing.Font("宋体", 9F);
            this.labSettingAdvanced.ForeColor = System.Drawing.Color.White;
            this.labSettingAdvanced.Location = new System.Drawing.Point(30, 106);
            this.labSettingAdvanced.Name = "labSettingAdvanced";
            this.labSettingAdvanced.Size = new System.Drawing.Size(77, 12);
            this.labSettingAdvanced.TabIndex = 2;
            this.labSettingAdvanced.Text = "高级功能设置";
            // 
            // labBasic
            // 
            this.labBasic.AutoSize = true;
            this.labBasic.Font = new System.Drawing.Font("宋体", 9F);
            this.labBasic.ForeColor = System.Drawing.Color.White;
            this.labBasic.Location = new System.Drawing.Point(110, 299);
            this.labBasic.Name = "labBasic";
            this.labBasic.Size = new System.Drawing.Size(53, 12);
            this.labBasic.TabIndex = 5;
            this.labBasic.Text = "基本命令";
            // 
            // labExOrder
            // 
            this.labExOrder.AutoSize = true;
            this.labExOrder.Font = new System.Drawing.Font("宋体", 9F);
            this.labExOrder.ForeColor = System.Drawing.Color.White;
            this.labExOrder.Location = new System.Drawing.Point(110, 331);
            this.labExOrder.Name = "labExOrder";
            this.labExOrder.Size = new System.Drawing.Size(53, 12);
            this.labExOrder.TabIndex = 6;
            this.labExOrder.Text = "附加命令";
            // 
            // labMedia
            // 
            this.labMedia.AutoSize = true;
            this.labMedia.Font = new System.Drawing.Font("宋体", 9F);
            this.labMedia.ForeColor = System.Drawing.Color.White;
            this.labMedia.Location = new System.Drawing.Point(110, 362);
            this.labMedia.Name = "labMedia";
            this.labMedia.Size = new System.Drawing.Size(53, 12);
            this.labMedia.TabIndex = 7;
            this.labMedia.Text = "媒体功能";
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labTitle.ForeColor = System.Drawing.Color.Transparent;
            this.labTitle.Location = new System.Drawing.Point(68, 9);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(72, 16);
            this.labTitle.TabIndex = 8;
            this.labTitle.Text = "功能设置";
            // 
            // halfRoundButton1
            // 
            this.halfRoundButton1.BackColor = System.Drawing.Color.Transparent;
            this.halfRoundButton1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.halfRoundButton1.Location = new System.Drawing.Point(192, 404);
            this.halfRoundButton1.Name = "halfRoundButton1";
            this.halfRoundButton1.Size = new System.Drawing.Size(95, 24);
            this.halfRoundButton1.TabIndex = 25;
            this.halfRoundButton1.Text = "   取消";
            this.halfRoundButton1.UseVisualStyleBackColor = false;
            this.halfRoundButton1.Click += new System.EventHandler(this.halfRoundButton1_Click);
            // 
            // hookButton1
            // 
            this.hookButton1.BackColor = System.Drawing.Color.Transparent;
            this.hookButton1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.hookButton1.Location = new System.Drawing.Point(108, 404);
            this.hookButton1.Name = "hookButton1";
            this.hookButton1.Size = new System.Drawing.Size(95, 24);
            this.hookButton1.TabIndex = 24;
            this.hookButton1.Text = "    确定";
            this.hookButton1.UseVisualStyleBackColor = false;
            this.hookButton1.Click += new System.EventHandler(this.hookButton1_Click);
            // 
            // btnStart
            // 
            this.btnStart.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnStart.Location = new System.Drawing.Point(110, 100);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(50, 24);
            this.btnStart.TabIndex = 26;
            this.btnStart.Text = "开始";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnStop.Location = new System.Drawing.Point(167, 100);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(50, 24);
            this.btnStop.TabIndex = 27;
            this.btnStop.Text = "结束";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // BtnHelp
            // 
            this.BtnHelp.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.BtnHelp.Location = new System.Drawing.Point(225, 100);
            this.BtnHelp.Name = "BtnHelp";
            this.BtnHelp.Size = new System.Drawing.Size(50, 24);
            this.BtnHelp.TabIndex = 28;
            this.BtnHelp.Text = "帮助";
            this.BtnHelp.UseVisualStyleBackColor = true;
            this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // comboBoxMouse
            // 
            this.comboBoxMouse.BackColor = System.Drawing.Color.Gray;
            this.comboBoxMouse.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxMouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMouse.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBoxMouse.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.comboBoxMouse.IntegralHeight = false;
            this.comboBoxMouse.ItemHeight = 16;
            this.comboBoxMouse.Location = new System.Drawing.Point(110, 58);
            this.comboBoxMouse.Name = "comboBoxMouse";
            this.comboBoxMouse.Size = new System.Drawing.Size(107, 22);
            this.comboBoxMouse.TabIndex = 30;
            // 
            // comboBoxBasic
            // 
            this.comboBoxBasic.BackColor = System.Drawing.Color.Gray;
            this.comboBoxBasic.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxBasic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBasic.DropDownWidth = 150;
            this.comboBoxBasic.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBoxBasic.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.comboBoxBasic.FormattingEnabled = true;
            this.comboBoxBasic.Location = new System.Drawing.Point(168, 293);
            this.comboBoxBasic.Name = "comboBoxBasic";
            this.comboBoxBasic.Size = new System.Drawing.Size(107, 22);
            this.comboBoxBasic.TabIndex = 32;
            this.comboBoxBasic.SelectedIndexChanged += new System.EventHandler(this.comboBoxBasic_SelectedIndexChanged);
            // 
            // comboBoxExOrder
            // 
            this.comboBoxExOrder.BackColor = System.Drawing.Color.Gray;
            this.comboBoxExOrder.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExOrder.DropDownWidth = 150;
            this.comboBoxExOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBoxExOrder.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.comboBoxExOrder.FormattingEnabled = true;
            this.comboBoxExOrder.Location = new System.Drawing.Point(168, 325);
            this.comboBoxExOrder.Name = "comboBoxExOrder";
            this.comboBoxExOrder.Size = new System.Drawing.Size(107, 22);
            this.comboBoxExOrder.TabIndex = 33;
            this.comboBoxExOrder.SelectedIndexChanged += new System.EventHandler(this.comboBoxExOrder_SelectedIndexChanged);
            // 
            // comboBoxMedia
            // 
            this.comboBoxMedia.BackColor = System.Drawing.Color.Gray;
            this.comboBoxMedia.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxMedia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMedia.DropDownWidth = 150;
            this.comboBoxMedia.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBoxMedia.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.comboBoxMedia.FormattingEnabled = true;
            this.comboBoxMedia.Location = new System.Drawing.Point(168, 356);
            this.comboBoxMedia.Name = "comboBoxMedia";
            this.comboBoxMedia.Size = new System.Drawing.Size(107, 22);
            this.comboBoxMedia.TabIndex = 34;
            this.comboBoxMedia.SelectedIndexChanged += new System.EventHandler(this.comboBoxMedia_SelectedIndexChanged);
            // 
            // txboxKeyOrder
            // 
            this.txboxKeyOrder.BackColor = System.Drawing.Color.Transparent;
            this.txboxKeyOrder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txboxKeyOrder.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txboxKeyOrder.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.txboxKeyOrder.Location = new System.Drawing.Point(108, 163);
            this.txboxKeyOrder.Multiline = true;
            this.txboxKeyOrder.Name = "txboxKeyOrder";
            this.txboxKeyOrder.ReadOnly = true;
            this.txboxKeyOrder.Size = new System.Drawing.Size(165, 120);
            this.txboxKeyOrder.TabIndex = 36;
            this.txboxKeyOrder.Enter += new System.EventHandler(this.txboxKeyOrder_Enter);
            // 
            // chkSleep
            // 
            this.chkSleep.Location = new System.Drawing.Point(32, 143);
            this.chkSleep.Name = "chkSleep";
            this.chkSleep.Size = new System.Drawing.Size(30, 30);
            this.chkSleep.TabIndex = 37;
            this.chkSleep.Text = "myCheckBox1";
            this.chkSleep.UseVisualStyleBackColor = true;
            this.chkSleep.Visible = false;
            // 
            // labKeyW
            // 
            this.labKeyW.AutoSize = true;
            this.labKeyW.Font = new System.Drawing.Font("宋体", 9F);
            this.labKeyW.ForeColor = System.Drawing.Color.White;
            this.labKeyW.Location = new System.Drawing.Point(106, 139);
            this.labKeyW.Name = "labKeyW";
            this.labKeyW.Size = new System.Drawing.Size(53, 12);
            this.labKeyW.TabIndex = 38;
            this.labKeyW.Text = "提示内容";
            // 
            // Advanced
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 438);
            this.Controls.Add(this.labKeyW);
            this.Controls.Add(this.chkSleep);
            this.Controls.Add(this.comboBoxMedia);
            this.Controls.Add(this.comboBoxExOrder);
            this.Controls.Add(this.comboBoxBasic);
            this.Controls.Add(this.labMedia);
            this.Controls.Add(this.labExOrder);
            this.Controls.Add(this.labBasic);
            this.Controls.Add(this.hookButton1);
            this.Controls.Add(this.txboxKeyOrder);
            this.Controls.Add(this.comboBoxMouse);
            this.Controls.Add(this.BtnHelp);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.halfRoundButton1);
            this.Controls.Add(this.labTitle);
            this.Controls.Add(this.labSettingAdvanced);
            this.Controls.Add(this.closeButton1);
            this.Controls.Add(this.labSettingBasic);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(1075, 148);
            this.MaximizeBox = false;
            this.Name = "Advanced";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "功能设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Advanced_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Advanced_FormClosed);
            this.Load += new System.EventHandler(this.Advanced_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
