/*
 * Fixed-size About dialog that shows the logo, the product name and the assembly version; its OK
 * button carries DialogResult.OK, so it closes the dialog when shown with ShowDialog, and Enter
 * presses it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvmeTor.ClientBoss.Controls;

namespace EvmeTor.ClientBoss.Common
{
    /// <summary> 关于. </summary>
    public class FrmAbout : Form
    {
        private PictureBox logoPic;
        private Label labName;
        private Label labVersion;
        private ButtonEx okBtn;

        public FrmAbout()
        {
            InitializeComponent();
            logoPic.Image = SR.evmetorLogo;
            labVersion.Text = string.Format("版本: {0}", AppHelper.GetProductVersion());
        }

        #region Initialize Controls

        private void InitializeComponent()
        {
            this.logoPic = new System.Windows.Forms.PictureBox();
            this.labName = new System.Windows.Forms.Label();
            this.labVersion = new System.Windows.Forms.Label();
            this.okBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            ((System.ComponentModel.ISupportInitialize)(this.logoPic)).BeginInit();
            this.SuspendLayout();
            // 
            // logoPic
            // 
            this.logoPic.Location = new System.Drawing.Point(24, 24);
            this.logoPic.Name = "logoPic";
            this.logoPic.Size = new System.Drawing.Size(96, 96);
            this.logoPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoPic.TabIndex = 0;
            this.logoPic.TabStop = false;
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labName.Location = new System.Drawing.Point(140, 40);
            this.labName.Name = "labName";
            this.labName.TabIndex = 1;
            this.labName.Text = "星河老板助手";
            // 
            // labVersion
            // 
            this.labVersion.AutoSize = true;
            this.labVersion.Location = new System.Drawing.Point(142, 80);
            this.labVersion.Name = "labVersion";
            this.labVersion.TabIndex = 2;
            // 
            // okBtn
            // 
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okBtn.Location = new System.Drawing.Point(274, 140);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(92, 30);
            this.okBtn.TabIndex = 3;
            this.okBtn.Text = "确  定";
            // 
            // FrmAbout
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(390, 186);
            this.Controls.Add(this.logoPic);
            this.Controls.Add(this.labName);
            this.Controls.Add(this.labVersion);
            this.Controls.Add(this.okBtn);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关于";
            ((System.ComponentModel.ISupportInitialize)(this.logoPic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
