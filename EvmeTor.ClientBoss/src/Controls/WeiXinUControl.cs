/*
 * Lists the WeChat users bound to shops and lets the operator enable or disable a user, assign a
 * POS operator, or remove the user. The download and the per-user operator lookup run on the
 * thread pool and apply their results on the UI thread. Enable/disable, save and remove call the
 * service synchronously and reload the whole list when they succeed. Selecting a row clears the
 * operator drop-down and refills it for that user's shop.
 */
#region using...

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using SCM.MiddleWare;
using SCM.MiddleWare.ClientServices;
using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.ClientModel;

#endregion

namespace EvmeTor.ClientBoss.Controls
{
    /// <summary> 已绑定的微信用户. </summary>
    public class WeiXinUControl : System.Windows.Forms.UserControl
    {
        #region Controls

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbOperator;
        private ButtonEx saveOperBtn;
        private ButtonEx rmUserBtn;
        private System.Windows.Forms.DataGridView userDgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMobile;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnableText;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCreateTime;
        private System.Windows.Forms.DataGridViewLinkColumn colOperate;
        #endregion
        /// <summary>
        /// Resolved from the current object container when the control is constructed, so the
        /// container must be set up before then.
        /// </summary>
        ILocalClientService _clientSer = ObjectContainerManager.GetCurrentObjectContainer().Get<ILocalClientService>();
        private System.ComponentModel.IContainer components = null;
        #region CloseForm

        /// <summary> Clean up any resources being used. </summary> 
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        public WeiXinUControl()
        {
            InitializeComponent();
        }

        /// <summary> 下载并绑定微信用户(后台线程下载). </summary>
        public void LoadWeiXinUserData()
        {
            // Must be called on the UI thread, because the continuation is scheduled on the
            // caller's synchronization context and updates the grid.
            Task.Factory.StartNew(() => _clientSer.DownUsers())
                .ContinueWith(t =>
                {
                    if (t.Result == null) MsgBox.Warning("微信用户下载失败,请稍后重试!");
                    // A null result clears the grid; otherwise the users are copied into a List
                    // for the grid to bind to.
                    userDgv.DataSource = t.Result == null ? null : new List<WeChatShopUser>(t.Result);
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private WeChatShopUser SelectedUser()
        {
            return userDgv.CurrentRow == null ? null : userDgv.CurrentRow.DataBoundItem as WeChatShopUser;
        }

        /// <summary> 调用失败时显示服务端消息. </summary>
        private bool IsSuccess(EvmeTorResponse result)
        {
            // A null response shows a generic retry message; any other non-success code shows the
            // server's own message.
            if (result != null && result.Code == EvmeTorCode.Success) return true;
            MsgBox.Warning(result == null ? "操作失败,请重试!" : result.Message);
            return false;
        }

        /// <summary> 选中用户时加载其门店的POS操作员. </summary>
        private void userDgv_SelectionChanged(object sender, EventArgs e)
        {
            var user = SelectedUser();
            // Cleared first, so the previous user's operators are not shown while the new list
            // loads or when no row is selected.
            cmbOperator.DataSource = null;
            if (user == null) return;
            Task.Factory.StartNew(() => _clientSer.GetOperators(user.ShopId))
                .ContinueWith(t =>
                {
                    // Drops the result if the selection moved to another row object during the
                    // load; a reload creates new row objects, so an older lookup is discarded as
                    // well.
                    if (user != SelectedUser() || t.Result == null) return;
                    cmbOperator.DataSource = t.Result;
                    cmbOperator.DisplayMember = "OperName";
                    cmbOperator.ValueMember = "OperId";
                    // SysRoleCode holds the chosen OperId (set in saveOperBtn_Click), so the
                    // matching operator is preselected; null is mapped to an empty string.
                    cmbOperator.SelectedValue = user.SysRoleCode ?? string.Empty;
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary> 启用/禁用. </summary>
        private void userDgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header clicks (RowIndex -1) and clicks outside the link column.
            if (e.RowIndex < 0 || e.ColumnIndex != colOperate.Index) return;
            var user = userDgv.Rows[e.RowIndex].DataBoundItem as WeChatShopUser;
            if (user == null) return;
            // Toggles the state: IsEnabled "1" sends false to disable the user, and any other
            // value sends true.
            if (IsSuccess(_clientSer.UpdateUser(user.OpenId, user.ShopId, !"1".Equals(user.IsEnabled))))
                LoadWeiXinUserData();
        }

        /// <summary> 保存POS操作员. </summary>
        private void saveOperBtn_Click(object sender, EventArgs e)
        {
            var user = SelectedUser();
            if (user == null)
            {
                MsgBox.Warning("请选择一个微信用户!");
                return;
            }
            var oper = cmbOperator.SelectedItem as ProductOperator;
            if (oper == null)
            {
                MsgBox.Warning("请选择POS操作员!");
                return;
            }
            user.SysRoleCode = oper.OperId;
            if (!IsSuccess(_clientSer.UpdateWeChatUser(user))) return;
            MsgBox.Information("操作员保存成功!");
            LoadWeiXinUserData();
        }

        /// <summary> 移除微信用户. </summary>
        private void rmUserBtn_Click(object sender, EventArgs e)
        {
            var user = SelectedUser();
            if (user == null)
            {
                MsgBox.Warning("请选择一个微信用户!");
                return;
            }
            // Nothing is removed unless the confirmation is accepted.
            if (!MsgBox.Confirm(string.Format("确认要移除微信用户:{0}", user.Name))) return;
            if (!IsSuccess(_clientSer.RemoveWeChatUser(user))) return;
            MsgBox.Information("移除成功!");
            LoadWeiXinUserData();
        }

        #region Initialize Controls

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbOperator = new System.Windows.Forms.ComboBox();
            this.saveOperBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.rmUserBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.userDgv = new System.Windows.Forms.DataGridView();
            this.colLn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnableText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCreateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOperate = new System.Windows.Forms.DataGridViewLinkColumn();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userDgv)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.White;
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Controls.Add(this.cmbOperator);
            this.pnlTop.Controls.Add(this.saveOperBtn);
            this.pnlTop.Controls.Add(this.rmUserBtn);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(915, 46);
            this.pnlTop.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "POS操作员:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbOperator
            // 
            this.cmbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperator.Location = new System.Drawing.Point(96, 11);
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.Size = new System.Drawing.Size(180, 25);
            this.cmbOperator.TabIndex = 1;
            // 
            // saveOperBtn
            // 
            this.saveOperBtn.Location = new System.Drawing.Point(286, 8);
            this.saveOperBtn.Name = "saveOperBtn";
            this.saveOperBtn.Size = new System.Drawing.Size(110, 30);
            this.saveOperBtn.TabIndex = 2;
            this.saveOperBtn.Text = "保存操作员";
            this.saveOperBtn.Click += new System.EventHandler(this.saveOperBtn_Click);
            // 
            // rmUserBtn
            // 
            this.rmUserBtn.Location = new System.Drawing.Point(406, 8);
            this.rmUserBtn.Name = "rmUserBtn";
            this.rmUserBtn.Size = new System.Drawing.Size(110, 30);
            this.rmUserBtn.TabIndex = 3;
            this.rmUserBtn.Text = "移除用户";
            this.rmUserBtn.Click += new System.EventHandler(this.rmUserBtn_Click);
            // 
            // userDgv
            // 
            this.userDgv.AllowUserToAddRows = false;
            this.userDgv.AllowUserToDeleteRows = false;
            this.userDgv.AutoGenerateColumns = false;
            this.userDgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.userDgv.BackgroundColor = System.Drawing.Color.White;
            this.userDgv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.userDgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLn,
            this.colProductName,
            this.colName,
            this.colMobile,
            this.colEnableText,
            this.colCreateTime,
            this.colOperate});
            this.userDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userDgv.Location = new System.Drawing.Point(0, 46);
            this.userDgv.MultiSelect = false;
            this.userDgv.Name = "userDgv";
            this.userDgv.ReadOnly = true;
            this.userDgv.RowHeadersVisible = false;
            this.userDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.userDgv.Size = new System.Drawing.Size(915, 613);
            this.userDgv.TabIndex = 4;
            this.userDgv.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.userDgv_CellContentClick);
            this.userDgv.SelectionChanged += new System.EventHandler(this.userDgv_SelectionChanged);
            // 
            // colLn
            // 
            this.colLn.DataPropertyName = "Ln";
            this.colLn.FillWeight = 40F;
            this.colLn.HeaderText = "序号";
            this.colLn.Name = "colLn";
            this.colLn.ReadOnly = true;
            // 
            // colProductName
            // 
            this.colProductName.DataPropertyName = "ProductName";
            this.colProductName.HeaderText = "产品";
            this.colProductName.Name = "colProductName";
            this.colProductName.ReadOnly = true;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "微信用户";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colMobile
            // 
            this.colMobile.DataPropertyName = "Mobile";
            this.colMobile.HeaderText = "手机号码";
            this.colMobile.Name = "colMobile";
            this.colMobile.ReadOnly = true;
            // 
            // colEnableText
            // 
            this.colEnableText.DataPropertyName = "EnableText";
            this.colEnableText.FillWeight = 60F;
            this.colEnableText.HeaderText = "状态";
            this.colEnableText.Name = "colEnableText";
            this.colEnableText.ReadOnly = true;
            // 
            // colCreateTime
            // 
            this.colCreateTime.DataPropertyName = "CreateTime";
            this.colCreateTime.DefaultCellStyle.Format = "yyyy-MM-dd HH:mm";
            this.colCreateTime.HeaderText = "绑定时间";
            this.colCreateTime.Name = "colCreateTime";
            this.colCreateTime.ReadOnly = true;
            // 
            // colOperate
            // 
            this.colOperate.DataPropertyName = "Operate";
            this.colOperate.FillWeight = 60F;
            this.colOperate.HeaderText = "操作";
            this.colOperate.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.colOperate.Name = "colOperate";
            this.colOperate.ReadOnly = true;
            // 
            // WeiXinUControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.userDgv);
            this.Controls.Add(this.pnlTop);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "WeiXinUControl";
            this.Size = new System.Drawing.Size(915, 659);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.userDgv)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
