using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
namespace ElreNor
{
    partial class LeftPolygon : UserControl
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public LeftShapeButton leftShapeButton1;
        protected float _widthScale;
        protected float _heightScale;
        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                penGreenYellow.Dispose();
                penGray.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.leftShapeButton1 = new ElreNor.LeftShapeButton();
            this.SuspendLayout();
            // 
            // leftShapeButton1
            // 
            this.leftShapeButton1.BackColor = System.Drawing.Color.Transparent;
            this.leftShapeButton1.ForeColor = System.Drawing.Color.White;
            this.leftShapeButton1.LeftShapeButtonState = ElreNor.State.MouseLeave;
            this.leftShapeButton1.Location = new System.Drawing.Point(3, 44);
            this.leftShapeButton1.Name = "leftShapeButton1";
            this.leftShapeButton1.Size = new System.Drawing.Size(193, 43);
            this.leftShapeButton1.TabIndex = 1;
            this.leftShapeButton1.Text = "leftShapeButton1";
            this.leftShapeButton1.UseVisualStyleBackColor = false;
            this.leftShapeButton1.Visible = true;
            this.leftShapeButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.leftShapeButton1_MouseDown);
            this.leftShapeButton1.MouseEnter += new System.EventHandler(this.leftShapeButton1_MouseEnter);
            this.leftShapeButton1.MouseLeave += new System.EventHandler(this.leftShapeButton1_MouseLeave);
            this.leftShapeButton1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.leftShapeButton1_MouseUp);
            // 
            // LeftPolygon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.leftShapeButton1);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "LeftPolygon";
            this.Size = new System.Drawing.Size(352, 150);
            this.ResumeLayout(false);

        }

       

      

        #endregion
    }
}
