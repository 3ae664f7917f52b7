using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ElreNor;

namespace WinFormUITest_One
{
    /// <summary>
    /// 主窗口：显示鼠标每个按键的功能，点击按键的显示框打开功能设置对话框
    /// </summary>
    public class FrmMain : FormCtrl
    {
        public static FrmMain FrmMy;
        public Language currentlan = new Language();

        private const int KeyCount = 7;	//左键、右键、中键、第四键、第五键、滚轮左倾、滚轮右倾
        private int[] keyData = { 0, 1, 2, 4, 5, 6, 7 };	//每个按键的功能下标，默认为鼠标基本操作中同名的一项
        private ArrayList[] keyList = new ArrayList[KeyCount];	//每个按键录制的键序
        private MyTextBox[] magicTextBox = new MyTextBox[KeyCount];
        private ElreNor.CloseButton closeButton1;
        private System.Windows.Forms.Label labTitle;

        [STAThread]
        static void Main()
        {
            Application.Run(new FrmMain());
        }

        public FrmMain()
        {
            FrmMy = this;
            this.InitializeComponent();
        }

        /// <summary>
        /// 功能设置对话框关闭时传回的设置
        /// </summary>
        /// <param name="data">功能下标：0-19鼠标基本操作，20-39附加命令，40-59媒体功能，60-79基本命令，100按键宏</param>
        /// <param name="keyTag">代表哪个按键</param>
        /// <param name="list">录制的键序</param>
        public void ReveAdvancedData(int data, int keyTag, ArrayList list)
        {
            keyData[keyTag] = data;
            keyList[keyTag] = list;
            magicTextBox[keyTag].Text = FunctionName(data);
        }

        /// <summary>
        /// 功能下标对应的名称，与功能设置对话框中各下拉框的项相同
        /// </summary>
        private string FunctionName(int data)
        {
            if (data == 100)
                return currentlan.LanKeyMacro;
            string[][] names = {
                new string[] { currentlan.LanMLeft, currentlan.LanMRight, currentlan.LanMMiddle, currentlan.LanMDClick,
                    currentlan.Lan4Key, currentlan.Lan5Key, currentlan.LanTLeft, currentlan.LanTRight },
                new string[] { currentlan.LanExchWindow, currentlan.LanCloseWindow, currentlan.LanResManage, currentlan.LanRun,
                    currentlan.LanShowDesktop, currentlan.LanZoomin, currentlan.LanZoomOut },
                new string[] { currentlan.LanMPlay, currentlan.LanMStop, currentlan.LanMPre, currentlan.LanMNext,
                    currentlan.LanMVoumeup, currentlan.LanMVoumedown, currentlan.LanMMute },
                new string[] { currentlan.LanClip, currentlan.LanCopy, currentlan.LanPaste, currentlan.LanDelete, currentlan.LanRevoke,
                    currentlan.LanAll, currentlan.LanSearch, currentlan.LanNew, currentlan.LanPrint, currentlan.LanSave } };
            return names[data / 20][data % 20];
        }

        private void magicTextBox_Click(object sender, EventArgs e)
        {
            int keyTag = (int)((Control)sender).Tag;
            Advanced fmAdvanced = new Advanced(keyData[keyTag], keyTag, keyList[keyTag]);
            fmAdvanced.ShowDialog();
        }

        private void closeButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.closeButton1 = new ElreNor.CloseButton();
            this.labTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // closeButton1
            // 
            this.closeButton1.BackColor = System.Drawing.Color.Transparent;
            this.closeButton1.Location = new System.Drawing.Point(790, 64);
            this.closeButton1.Name = "closeButton1";
            this.closeButton1.Size = new System.Drawing.Size(30, 20);
            this.closeButton1.Click += new System.EventHandler(this.closeButton1_Click);
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.BackColor = System.Drawing.Color.Transparent;
            this.labTitle.Font = new System.Drawing.Font("宋体", 12F);
            this.labTitle.ForeColor = System.Drawing.Color.White;
            this.labTitle.Location = new System.Drawing.Point(80, 20);
            this.labTitle.Name = "labTitle";
            this.labTitle.Text = "鼠标设置";
            // 
            // 每个按键：名称和显示功能的magictextbox
            // 
            for (int i = 0; i < KeyCount; i++)
            {
                Label labKey = new Label();
                labKey.AutoSize = true;
                labKey.BackColor = System.Drawing.Color.Transparent;
                labKey.Font = new System.Drawing.Font("宋体", 12F);
                labKey.ForeColor = System.Drawing.Color.White;
                labKey.Location = new System.Drawing.Point(80, 118 + i * 60);
                labKey.Text = FunctionName(keyData[i]);	//按键的默认功能即同名的一项
                this.Controls.Add(labKey);

                keyList[i] = new ArrayList();
                magicTextBox[i] = new MyTextBox();
                magicTextBox[i].BackColor = System.Drawing.Color.Gray;
                magicTextBox[i].Font = new System.Drawing.Font("宋体", 12F);
                magicTextBox[i].ForeColor = System.Drawing.Color.WhiteSmoke;
                magicTextBox[i].Location = new System.Drawing.Point(200, 110 + i * 60);
                magicTextBox[i].Name = "magicTextBox" + i;
                magicTextBox[i].ReadOnly = true;
                magicTextBox[i].Size = new System.Drawing.Size(165, 30);
                magicTextBox[i].Tag = i;
                magicTextBox[i].Text = FunctionName(keyData[i]);
                magicTextBox[i].Click += new System.EventHandler(this.magicTextBox_Click);
                this.Controls.Add(magicTextBox[i]);
            }
            // 
            // FrmMain
            // 
            this.Controls.Add(this.closeButton1);
            this.Controls.Add(this.labTitle);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "鼠标设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
