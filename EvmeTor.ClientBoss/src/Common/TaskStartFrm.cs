/*
 * Non-modal, top-most dialog that shows the newest pushed message from
 * BossContext.Current.Messages; ShowTaskDialog builds and shows a fresh form on each call, and the
 * OK button closes it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvmeTor.ClientBoss.Controls;
using SCM.ClientService;

namespace EvmeTor.ClientBoss.Common
{
    /// <summary> 显示服务端推送的消息. </summary>
    public class TaskStartFrm : Form
    {
        private Label labMessage;
        private ButtonEx okBtn;

        public TaskStartFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示最近一条推送消息 (BossContext.Current.Messages), 须在界面线程调用.
        /// </summary>
        public static void ShowTaskDialog()
        {
            var message = BossContext.Current.Messages.LastOrDefault();
            // No form is opened when the list is empty or its last entry is null or empty.
            if (string.IsNullOrEmpty(message)) return;
            var frm = new TaskStartFrm();
            frm.labMessage.Text = message;
            frm.Show();
        }

        #region Initialize Controls

        private void InitializeComponent()
        {
            this.labMessage = new System.Windows.Forms.Label();
            this.okBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.SuspendLayout();
            // 
            // labMessage
            // 
            this.labMessage.Location = new System.Drawing.Point(20, 20);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(320, 110);
            this.labMessage.TabIndex = 0;
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(248, 142);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(92, 30);
            this.okBtn.TabIndex = 1;
            this.okBtn.Text = "确  定";
            this.okBtn.Click += new System.EventHandler((s, e) => Close());
            // 
            // TaskStartFrm
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 184);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.okBtn);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaskStartFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "消息提醒";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
