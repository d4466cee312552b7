/*
 * A WinForms user control for changing the signed-in account. A home tab shows the current mobile
 * and nickname from the BossContext profile, and two links switch to an edit tab (password and
 * nickname) or a change tab (login mobile). Both edit tabs request an SMS verification code on a
 * background task, while a one-second timer keeps both send buttons disabled for 60 seconds.
 * Saving calls ILocalClientService.UpdateAccount, and on success the stored profile is deleted,
 * services are closed and the process exits so the user must log in again. The change tab only
 * saves if its new mobile equals the one the code was last requested for.
 */
#region using...

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvmeTor.ClientBoss.Managers;
using SCM.MiddleWare;
using SCM.MiddleWare.ClientServices;
using SCM.MiddleWare.Models;
using SCM.Core.Utility;
using System.Threading.Tasks;

#endregion

namespace EvmeTor.ClientBoss.Controls
{
    /// <summary> 修改账户 . </summary>
    public class AccUControl : System.Windows.Forms.UserControl
    {
        #region Controls

        private TabControlEx tabAccount;
        private System.Windows.Forms.TabPage tabAccEdit;
        private System.Windows.Forms.TabPage tabAccChanged;
        private System.Windows.Forms.TabPage tabAccHome;
        private System.Windows.Forms.TextBox txtViewAcc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtViewAccUname;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel accLnk;
        private System.Windows.Forms.LinkLabel pwdLnk;
        private System.Windows.Forms.LinkLabel lnkPwdRt;
        private System.Windows.Forms.TextBox txtNewConfirmPwd;
        private System.Windows.Forms.TextBox txtNewPwd;
        private System.Windows.Forms.TextBox txtPwdValidCode;
        private System.Windows.Forms.TextBox txtPwdAccount;
        private System.Windows.Forms.TextBox txtNewValidCode;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtNewAccount;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtAccountChanged;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtNewAccName;
        private System.Windows.Forms.Label label3;
        private ButtonEx vCodeBtn;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private ButtonEx AccModifyBtn;
        private ButtonEx changeBtn;
        private ButtonEx vCodeChangedBtn;
        private System.Windows.Forms.LinkLabel lnkRtChanged;
        #endregion
        /// <summary>
        /// Shared by both send-code buttons, so a request on either tab blocks both; as a Forms
        /// timer it ticks on the UI thread.
        /// </summary>
        System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer() { Interval = 1000 };
        /// <summary>
        /// Seconds left in the current countdown; it is reset to 60 only when the countdown
        /// finishes.
        /// </summary>
        int _countdown = 60;
        /// <summary>
        /// Mobile the last account-change code was requested for, written from the background task
        /// in vCodeChangedBtn_Click and checked by changeBtn_Click.
        /// </summary>
        private string _newMobile = string.Empty;
        private System.ComponentModel.IContainer components = null;
        #region CloseForm

        /// <summary> Clean up any resources being used. </summary> 
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The timer is not in components, so it is disposed here separately.
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        public AccUControl()
        {
            _timer.Tick += _timer_Tick;
            InitializeComponent();
            // The header-hiding clip in AccUControl_Load needs the page bounds set by
            // InitializeComponent.
            Load += new EventHandler(AccUControl_Load);
        }

        private void EnableTimer()
        {
            // Buttons change only from here and the tick handler, so clicks during the countdown
            // are impossible until it resets.
            vCodeChangedBtn.Enabled = vCodeBtn.Enabled = false;
            _timer.Start();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Trace from 60: ticks 1 to 59 decrement to 59 down to 1 and show "59" to "01"; tick
            // 60 sees 1 and restores the buttons, so re-enabling takes about 60 seconds.
            if (_countdown <= 1)
            {
                ThreadInvoke(() =>
                {
                    vCodeChangedBtn.Enabled = vCodeBtn.Enabled = true;
                    vCodeChangedBtn.Text = vCodeBtn.Text = "发送验证码";
                    _timer.Stop();
                    _countdown = 60;
                });
                return;
            }
            _countdown--;
            ThreadInvoke(() =>
            {
                vCodeChangedBtn.Enabled = vCodeBtn.Enabled = false;
                // The "00" format pads to two digits, so 5 shows as "05".
                vCodeChangedBtn.Text = vCodeBtn.Text = string.Format("剩余{0}秒重发", _countdown.ToString("00"));
            });
        }

        /// <summary>
        /// If called off the UI thread, it re-enters itself through a synchronous Invoke, finds
        /// InvokeRequired false and runs the action there. This lets SendSmS show warnings from its
        /// background task.
        /// </summary>
        protected void ThreadInvoke(Action methodInvoke)
        {
            if (InvokeRequired) Invoke(new Action(() => { ThreadInvoke(methodInvoke); }));
            else methodInvoke.Invoke();
        }


        void AccUControl_Load(object sender, EventArgs e)
        {
            txtViewAcc.Text = SCM.ClientService.BossContext.Current.Profile.Mobile;
            txtViewAccUname.Text = SCM.ClientService.BossContext.Current.Profile.UName;
            // Clips the tab control to the home page's rectangle, hiding the tiny tab headers so
            // pages change only through the links.
            this.tabAccount.Region = new Region(new RectangleF(this.tabAccHome.Left, this.tabAccHome.Top, this.tabAccHome.Width, this.tabAccHome.Height));
        }

        /// <summary> 修改密码的链接按钮. </summary>
        private void pwdLnk_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            tabAccount.SelectedTab = tabAccEdit;
            // The read-only mobile and the current nickname are refilled on every visit, so edits
            // left from an earlier visit to the nickname box are overwritten.
            txtPwdAccount.Text = SCM.ClientService.BossContext.Current.Profile.Mobile;
            txtNewAccName.Text = SCM.ClientService.BossContext.Current.Profile.UName;
            txtNewAccName.Focus();
        }

        /// <summary> 修改账户的链接按钮. </summary>
        private void accLnk_Click(object sender, System.EventArgs e)
        {
            tabAccount.SelectedTab = tabAccChanged;
            txtAccountChanged.Text = SCM.ClientService.BossContext.Current.Profile.Mobile;
            txtNewAccount.Focus();
        }

        private void lnkPwdRt_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Both return links refresh the home tab from the profile before showing it.
            tabAccount.SelectedTab = tabAccHome;
            txtViewAcc.Text = SCM.ClientService.BossContext.Current.Profile.Mobile;
            txtViewAccUname.Text = SCM.ClientService.BossContext.Current.Profile.UName;
            pwdLnk.Focus();
        }

        private void lnkRtChanged_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            tabAccount.SelectedTab = tabAccHome;
            txtViewAcc.Text = SCM.ClientService.BossContext.Current.Profile.Mobile;
            txtViewAccUname.Text = SCM.ClientService.BossContext.Current.Profile.UName;
            accLnk.Focus();
        }

        private void vCodeChangedBtn_Click(object sender, EventArgs e)
        {
            string newAcc = txtNewAccount.Text.Trim();
            // Rejects a malformed number or the current mobile before any countdown starts.
            if (!RegexUtility.IsPhoneNumber(newAcc))
            {
                MsgBox.Warning("新账套手机格式不正确!");
                return;
            }
            if (newAcc ==SCM.ClientService.BossContext.Current.Profile.Mobile)
            {
                MsgBox.Warning("新账套与当前账套不能相同!");
                return;
            }
            EnableTimer();
            // _newMobile is set after SendSmS returns, even if sending failed.
            Task.Factory.StartNew(() =>
            {
                SendSmS(newAcc, SCM.ClientService.BossContext.Current.Profile.Mobile,true);
                _newMobile = newAcc;
            });
        }

        /// <summary> 发送验证码. </summary>
        private void vCodeBtn_Click(object sender, System.EventArgs e)
        {
            // No input to check: the code always goes to the current mobile.
            EnableTimer();
            Task.Factory.StartNew(() =>
            {
                SendSmS(SCM.ClientService.BossContext.Current.Profile.Mobile);
            });
        }

        /// <summary>
        /// Resolves the SMS service on each call. Any exception is swallowed and leaves result
        /// null, which shows the generic failure text. A failure does not stop the running
        /// countdown.
        /// </summary>
        private void SendSmS(string mobile, string oldMobile = "", bool changeAccount = false)
        {
            ILocalSmSService bll = ObjectContainerManager.GetCurrentObjectContainer().Get<ILocalSmSService>();
            EvmeTorResponse result = null;
            try
            {
                // The third argument picks the code type: AccountChanged for a new mobile,
                // AccountModify otherwise; oldMobile stays "" on the modify path.
                result = bll.SendSmS(mobile, oldMobile, changeAccount ? ValidCodeType.AccountChanged : ValidCodeType.AccountModify);
            }
            catch
            {
            }
            if (result == null || result.Code != EvmeTorCode.Success)
                ThreadInvoke(() => MsgBox.Warning(result == null ? "验证码发送失败,请稍后重试!" : result.Message));
        }

        /// <summary> 修改账户密码. </summary>
        private void AccModifyBtn_Click(object sender, System.EventArgs e)
        {
            string newName = txtNewAccName.Text.Trim();
            string newPwd = txtNewPwd.Text.Trim();
            string confirmPwd = txtNewConfirmPwd.Text.Trim();
            // Checks run in this order and the first failure ends the click with a warning.
            string code = txtPwdValidCode.Text.Trim();

            if (string.IsNullOrEmpty(newName))
            {
                MsgBox.Warning("用户昵称不允许为空!");
                return;
            }
            // Only the length is tested, not digits; the box accepts up to 16 characters but only
            // 6 pass.
            if (code.Length != 6)
            {
                MsgBox.Warning("验证码格式不正确\r请输入6位有效的数字!");
                return;
            }
            if (newPwd != confirmPwd)
            {
                MsgBox.Warning("两次输入的密码不一致!");
                return;
            }
            if (!RegexUtility.CheckPassWord(newPwd))
            {
                MsgBox.Warning("密码格式不正确\r请使用英文与数字混合且长度大于6位!");
                return;
            }
            // UpdateAccount is called on the UI thread, so the control waits for its reply. Mobile
            // stays the current one, OldMobile is empty and the password is sent as an MD5 hash of
            // the trimmed input.
            ILocalClientService bll = ObjectContainerManager.GetCurrentObjectContainer().Get<ILocalClientService>();
            var result = bll.UpdateAccount(new AccountModel()
                {
                    ClientId = SCM.ClientService.BossContext.Current.Profile.Identity.Id,
                    Mobile = SCM.ClientService.BossContext.Current.Profile.Mobile,
                    OldMobile = string.Empty,
                    ValidCode = code,
                    Pwd = SCM.ClientService.Encrypt.Md5(newPwd),
                    Name = newName
                });
            // After success the saved profile is removed, the object container and host services
            // are shut down, and the process ends with exit code 0.
            if (result != null && result.Code == EvmeTorCode.Success)
            {
                MsgBox.Information("更新成功,确认将退出系统，请重新登录!");
                SCM.ClientService.SqliteContext.Current.DelProfile("Profile");
                this.Visible = false;
                ObjectContainerManager.GetCurrentObjectContainer().DisposeResource();
                HostManager.Current.CloseServices();
                Environment.Exit(0);
            }
            else
                MsgBox.Warning(result == null ? "更新失败,请重试" : result.Message);
        }

        private void changeBtn_Click(object sender, EventArgs e)
        {
            var newMobile = txtNewAccount.Text.Trim();
            // Guards against editing the number after the code was sent; until a code is requested
            // _newMobile is empty.
            if (newMobile != _newMobile)
            {
                MsgBox.Warning("待修改的账套不是接受验证的手机号码!");
                return;
            }
            var code = txtNewValidCode.Text.Trim();
            if (code.Length != 6)
            {
                MsgBox.Warning("验证格式不正确\r请输入6位有效的数字!");
                return;
            }

            ILocalClientService bll = ObjectContainerManager.GetCurrentObjectContainer().Get<ILocalClientService>();
            // Pwd is empty and OldMobile carries the current mobile. The name comes from
            // Identity.UName, while the edit tab reads Profile.UName.
            var result = bll.UpdateAccount(new AccountModel()
            {
                ClientId = SCM.ClientService.BossContext.Current.Profile.Identity.Id,
                Mobile = newMobile,
                OldMobile = SCM.ClientService.BossContext.Current.Profile.Mobile,
                ValidCode = code,
                Pwd = string.Empty,
                Name = SCM.ClientService.BossContext.Current.Profile.Identity.UName
            });
            if (result != null && result.Code == EvmeTorCode.Success)
            {
                MsgBox.Information("更新成功,确认将退出系统，请重新登录!");
                SCM.ClientService.SqliteContext.Current.DelProfile("Profile");
                this.Visible = false;
                ObjectContainerManager.GetCurrentObjectContainer().DisposeResource();
                HostManager.Current.CloseServices();
                Environment.Exit(0);
            }
            else
                MsgBox.Warning(result == null ? "更新失败,请重试" : result.Message);
        }

        #region Initialize Controls

        /// <summary>
        /// Builds the three pages inside a flat-button tab control with fixed 26 by 5 headers, each
        /// page placed at (4, 9), and wires the click handlers. accLnk uses Click while the other
        /// links use LinkClicked.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabAccount = new EvmeTor.ClientBoss.TabControlEx();
            this.tabAccHome = new System.Windows.Forms.TabPage();
            this.accLnk = new System.Windows.Forms.LinkLabel();
            this.pwdLnk = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtViewAccUname = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtViewAcc = new System.Windows.Forms.TextBox();
            this.tabAccEdit = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.AccModifyBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.vCodeBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.txtNewAccName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lnkPwdRt = new System.Windows.Forms.LinkLabel();
            this.txtNewConfirmPwd = new System.Windows.Forms.TextBox();
            this.txtNewPwd = new System.Windows.Forms.TextBox();
            this.txtPwdValidCode = new System.Windows.Forms.TextBox();
            this.txtPwdAccount = new System.Windows.Forms.TextBox();
            this.tabAccChanged = new System.Windows.Forms.TabPage();
            this.lnkRtChanged = new System.Windows.Forms.LinkLabel();
            this.changeBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.vCodeChangedBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.txtNewValidCode = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.txtNewAccount = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txtAccountChanged = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.tabAccount.SuspendLayout();
            this.tabAccHome.SuspendLayout();
            this.tabAccEdit.SuspendLayout();
            this.tabAccChanged.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAccount
            // 
            this.tabAccount.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabAccount.Controls.Add(this.tabAccHome);
            this.tabAccount.Controls.Add(this.tabAccEdit);
            this.tabAccount.Controls.Add(this.tabAccChanged);
            this.tabAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabAccount.ItemSize = new System.Drawing.Size(26, 5);
            this.tabAccount.Location = new System.Drawing.Point(0, 0);
            this.tabAccount.Name = "tabAccount";
            this.tabAccount.SelectedIndex = 0;
            this.tabAccount.Size = new System.Drawing.Size(915, 659);
            this.tabAccount.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabAccount.TabIndex = 0;
            // 
            // tabAccHome
            // 
            this.tabAccHome.BackColor = System.Drawing.Color.White;
            this.tabAccHome.Controls.Add(this.accLnk);
            this.tabAccHome.Controls.Add(this.pwdLnk);
            this.tabAccHome.Controls.Add(this.label1);
            this.tabAccHome.Controls.Add(this.txtViewAccUname);
            this.tabAccHome.Controls.Add(this.label2);
            this.tabAccHome.Controls.Add(this.txtViewAcc);
            this.tabAccHome.Location = new System.Drawing.Point(4, 9);
            this.tabAccHome.Margin = new System.Windows.Forms.Padding(0);
            this.tabAccHome.Name = "tabAccHome";
            this.tabAccHome.Size = new System.Drawing.Size(907, 646);
            this.tabAccHome.TabIndex = 2;
            this.tabAccHome.Text = "tabPage3";
            // 
            // accLnk
            // 
            this.accLnk.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.accLnk.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.accLnk.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.accLnk.Location = new System.Drawing.Point(446, 341);
            this.accLnk.Name = "accLnk";
            this.accLnk.Size = new System.Drawing.Size(143, 23);
            this.accLnk.TabIndex = 6;
            this.accLnk.TabStop = true;
            this.accLnk.Text = "修改用户登录账套>>";
            this.accLnk.Click += new System.EventHandler(this.accLnk_Click);
            // 
            // pwdLnk
            // 
            this.pwdLnk.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pwdLnk.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.pwdLnk.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.pwdLnk.Location = new System.Drawing.Point(276, 341);
            this.pwdLnk.Name = "pwdLnk";
            this.pwdLnk.Size = new System.Drawing.Size(143, 23);
            this.pwdLnk.TabIndex = 5;
            this.pwdLnk.TabStop = true;
            this.pwdLnk.Text = "修改用户登录密码>>";
            this.pwdLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.pwdLnk_LinkClicked);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(327, 229);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "登录账套:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtViewAccUname
            // 
            this.txtViewAccUname.BackColor = System.Drawing.Color.White;
            this.txtViewAccUname.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtViewAccUname.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtViewAccUname.Location = new System.Drawing.Point(425, 269);
            this.txtViewAccUname.Name = "txtViewAccUname";
            this.txtViewAccUname.ReadOnly = true;
            this.txtViewAccUname.Size = new System.Drawing.Size(201, 22);
            this.txtViewAccUname.TabIndex = 3;
            this.txtViewAccUname.Text = "xxxx";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(327, 271);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "登录用户昵称:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtViewAcc
            // 
            this.txtViewAcc.BackColor = System.Drawing.Color.White;
            this.txtViewAcc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtViewAcc.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtViewAcc.Location = new System.Drawing.Point(425, 225);
            this.txtViewAcc.Name = "txtViewAcc";
            this.txtViewAcc.ReadOnly = true;
            this.txtViewAcc.Size = new System.Drawing.Size(201, 22);
            this.txtViewAcc.TabIndex = 1;
            this.txtViewAcc.Text = "xxxx";
            // 
            // tabAccEdit
            // 
            this.tabAccEdit.BackColor = System.Drawing.Color.White;
            this.tabAccEdit.Controls.Add(this.label7);
            this.tabAccEdit.Controls.Add(this.label6);
            this.tabAccEdit.Controls.Add(this.label5);
            this.tabAccEdit.Controls.Add(this.label4);
            this.tabAccEdit.Controls.Add(this.AccModifyBtn);
            this.tabAccEdit.Controls.Add(this.vCodeBtn);
            this.tabAccEdit.Controls.Add(this.txtNewAccName);
            this.tabAccEdit.Controls.Add(this.label3);
            this.tabAccEdit.Controls.Add(this.lnkPwdRt);
            this.tabAccEdit.Controls.Add(this.txtNewConfirmPwd);
            this.tabAccEdit.Controls.Add(this.txtNewPwd);
            this.tabAccEdit.Controls.Add(this.txtPwdValidCode);
            this.tabAccEdit.Controls.Add(this.txtPwdAccount);
            this.tabAccEdit.Location = new System.Drawing.Point(4, 9);
            this.tabAccEdit.Name = "tabAccEdit";
            this.tabAccEdit.Size = new System.Drawing.Size(907, 646);
            this.tabAccEdit.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(311, 176);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 17);
            this.label7.TabIndex = 40;
            this.label7.Text = "登录账套:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(311, 335);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 17);
            this.label6.TabIndex = 39;
            this.label6.Text = "确认密码:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(311, 289);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 17);
            this.label5.TabIndex = 38;
            this.label5.Text = "新  密  码:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(311, 214);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 17);
            this.label4.TabIndex = 37;
            this.label4.Text = "验  证  码:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AccModifyBtn
            // 
            this.AccModifyBtn.Location = new System.Drawing.Point(432, 379);
            this.AccModifyBtn.Name = "AccModifyBtn";
            this.AccModifyBtn.Size = new System.Drawing.Size(110, 26);
            this.AccModifyBtn.TabIndex = 36;
            this.AccModifyBtn.Text = "保    存";
            this.AccModifyBtn.Click += new System.EventHandler(this.AccModifyBtn_Click);
            // 
            // vCodeBtn
            // 
            this.vCodeBtn.Location = new System.Drawing.Point(548, 176);
            this.vCodeBtn.Name = "vCodeBtn";
            this.vCodeBtn.Size = new System.Drawing.Size(110, 26);
            this.vCodeBtn.TabIndex = 35;
            this.vCodeBtn.Text = "发送验证码";
            this.vCodeBtn.Click += new System.EventHandler(this.vCodeBtn_Click);
            // 
            // txtNewAccName
            // 
            this.txtNewAccName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNewAccName.Location = new System.Drawing.Point(383, 249);
            this.txtNewAccName.MaxLength = 32;
            this.txtNewAccName.Name = "txtNewAccName";
            this.txtNewAccName.Size = new System.Drawing.Size(158, 23);
            this.txtNewAccName.TabIndex = 34;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(297, 253);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 17);
            this.label3.TabIndex = 33;
            this.label3.Text = "用户昵称:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lnkPwdRt
            // 
            this.lnkPwdRt.AutoSize = true;
            this.lnkPwdRt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkPwdRt.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkPwdRt.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.lnkPwdRt.Location = new System.Drawing.Point(304, 386);
            this.lnkPwdRt.Name = "lnkPwdRt";
            this.lnkPwdRt.Size = new System.Drawing.Size(59, 19);
            this.lnkPwdRt.TabIndex = 31;
            this.lnkPwdRt.TabStop = true;
            this.lnkPwdRt.Text = "<<返回";
            this.lnkPwdRt.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.lnkPwdRt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPwdRt_LinkClicked);
            // 
            // txtNewConfirmPwd
            // 
            this.txtNewConfirmPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNewConfirmPwd.Location = new System.Drawing.Point(384, 331);
            this.txtNewConfirmPwd.MaxLength = 18;
            this.txtNewConfirmPwd.Name = "txtNewConfirmPwd";
            this.txtNewConfirmPwd.Size = new System.Drawing.Size(158, 23);
            this.txtNewConfirmPwd.TabIndex = 29;
            this.txtNewConfirmPwd.UseSystemPasswordChar = true;
            // 
            // txtNewPwd
            // 
            this.txtNewPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNewPwd.Location = new System.Drawing.Point(384, 286);
            this.txtNewPwd.MaxLength = 18;
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.Size = new System.Drawing.Size(158, 23);
            this.txtNewPwd.TabIndex = 27;
            this.txtNewPwd.UseSystemPasswordChar = true;
            // 
            // txtPwdValidCode
            // 
            this.txtPwdValidCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPwdValidCode.Location = new System.Drawing.Point(383, 212);
            this.txtPwdValidCode.MaxLength = 16;
            this.txtPwdValidCode.Name = "txtPwdValidCode";
            this.txtPwdValidCode.Size = new System.Drawing.Size(158, 23);
            this.txtPwdValidCode.TabIndex = 25;
            // 
            // txtPwdAccount
            // 
            this.txtPwdAccount.BackColor = System.Drawing.Color.White;
            this.txtPwdAccount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPwdAccount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPwdAccount.Location = new System.Drawing.Point(383, 175);
            this.txtPwdAccount.Name = "txtPwdAccount";
            this.txtPwdAccount.ReadOnly = true;
            this.txtPwdAccount.Size = new System.Drawing.Size(159, 22);
            this.txtPwdAccount.TabIndex = 23;
            this.txtPwdAccount.Text = "xxx";
            // 
            // tabAccChanged
            // 
            this.tabAccChanged.BackColor = System.Drawing.Color.White;
            this.tabAccChanged.Controls.Add(this.lnkRtChanged);
            this.tabAccChanged.Controls.Add(this.changeBtn);
            this.tabAccChanged.Controls.Add(this.vCodeChangedBtn);
            this.tabAccChanged.Controls.Add(this.txtNewValidCode);
            this.tabAccChanged.Controls.Add(this.label46);
            this.tabAccChanged.Controls.Add(this.txtNewAccount);
            this.tabAccChanged.Controls.Add(this.label44);
            this.tabAccChanged.Controls.Add(this.txtAccountChanged);
            this.tabAccChanged.Controls.Add(this.label45);
            this.tabAccChanged.Location = new System.Drawing.Point(4, 9);
            this.tabAccChanged.Name = "tabAccChanged";
            this.tabAccChanged.Size = new System.Drawing.Size(907, 646);
            this.tabAccChanged.TabIndex = 1;
            this.tabAccChanged.Text = "tabPage2";
            // 
            // lnkRtChanged
            // 
            this.lnkRtChanged.AutoSize = true;
            this.lnkRtChanged.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkRtChanged.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkRtChanged.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.lnkRtChanged.Location = new System.Drawing.Point(286, 349);
            this.lnkRtChanged.Name = "lnkRtChanged";
            this.lnkRtChanged.Size = new System.Drawing.Size(59, 19);
            this.lnkRtChanged.TabIndex = 38;
            this.lnkRtChanged.TabStop = true;
            this.lnkRtChanged.Text = "<<返回";
            this.lnkRtChanged.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.lnkRtChanged.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRtChanged_LinkClicked);
            // 
            // changeBtn
            // 
            this.changeBtn.Location = new System.Drawing.Point(430, 343);
            this.changeBtn.Name = "changeBtn";
            this.changeBtn.Size = new System.Drawing.Size(92, 26);
            this.changeBtn.TabIndex = 37;
            this.changeBtn.Text = "修改账套";
            this.changeBtn.Click += new System.EventHandler(this.changeBtn_Click);
            // 
            // vCodeChangedBtn
            // 
            this.vCodeChangedBtn.Location = new System.Drawing.Point(529, 215);
            this.vCodeChangedBtn.Name = "vCodeChangedBtn";
            this.vCodeChangedBtn.Size = new System.Drawing.Size(110, 26);
            this.vCodeChangedBtn.TabIndex = 36;
            this.vCodeChangedBtn.Text = "发送验证码";
            this.vCodeChangedBtn.Click += new System.EventHandler(this.vCodeChangedBtn_Click);
            // 
            // txtNewValidCode
            // 
            this.txtNewValidCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNewValidCode.Location = new System.Drawing.Point(364, 260);
            this.txtNewValidCode.Name = "txtNewValidCode";
            this.txtNewValidCode.Size = new System.Drawing.Size(158, 23);
            this.txtNewValidCode.TabIndex = 31;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(287, 265);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(55, 17);
            this.label46.TabIndex = 30;
            this.label46.Text = "验 证 码:";
            // 
            // txtNewAccount
            // 
            this.txtNewAccount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNewAccount.Location = new System.Drawing.Point(365, 216);
            this.txtNewAccount.Name = "txtNewAccount";
            this.txtNewAccount.Size = new System.Drawing.Size(158, 23);
            this.txtNewAccount.TabIndex = 26;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(288, 221);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(55, 17);
            this.label44.TabIndex = 25;
            this.label44.Text = "新 账 套:";
            // 
            // txtAccountChanged
            // 
            this.txtAccountChanged.BackColor = System.Drawing.Color.White;
            this.txtAccountChanged.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAccountChanged.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAccountChanged.Location = new System.Drawing.Point(365, 183);
            this.txtAccountChanged.Name = "txtAccountChanged";
            this.txtAccountChanged.ReadOnly = true;
            this.txtAccountChanged.Size = new System.Drawing.Size(159, 22);
            this.txtAccountChanged.TabIndex = 24;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(288, 185);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(59, 17);
            this.label45.TabIndex = 23;
            this.label45.Text = "当前账套:";
            // 
            // AccUControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tabAccount);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AccUControl";
            this.Size = new System.Drawing.Size(915, 659);
            this.tabAccount.ResumeLayout(false);
            this.tabAccHome.ResumeLayout(false);
            this.tabAccHome.PerformLayout();
            this.tabAccEdit.ResumeLayout(false);
            this.tabAccEdit.PerformLayout();
            this.tabAccChanged.ResumeLayout(false);
            this.tabAccChanged.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
