/*
 * Event handlers of the main form take the client through startup, service configuration, login
 * and registration, and shop management. Load registers the local host service. It then either
 * opens the service configuration page or restores a saved profile from SQLite and downloads
 * account data on a background task before showing the home page. On the configuration page the
 * check button must pass first: it validates the address and probes the remote invoke endpoint.
 * Saving then stores the address and refreshes it on the server for the user's shops. Shared state
 * lives in BossContext.Current (profile, shops, address, port) and in the SQLite keys Profile,
 * Address and SmS, and UI work from background tasks goes through ThreadInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;

using System.Net.Sockets;
using System.Net;
using System.Net.NetworkInformation;

using EvmeTor.ClientBoss.Common;
using EvmeTor.ClientBoss.Controls;
using EvmeTor.ClientBoss.Managers;

using SCM.FluentScheduler;
using SCM.Core;
using SCM.Core.Base;
using SCM.Core.Utility;

using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.ClientModel;

using SCM.ClientService;
using SCM.ClientService.Model;
using SCM.MiddleWare.ClientServices;
using SCM.MiddleWare;


namespace EvmeTor.ClientBoss
{
    public partial class MainFrm : Form
    {
        #region 初始化

        #region 窗体事件

        /// <summary>
        /// Startup clips the tab controls, runs the update check and registers the local service.
        /// It then either shows the service settings (when registration returned false) or tries
        /// automatic login from the stored profile. InitViewPortalElement runs at the end of every
        /// path that neither returns early nor exits.
        /// </summary>
        private void MainFrm_Load(object sender, EventArgs e)
        {
            // Mono raises Load again each time the window handle is recreated (as ShowInTaskbar
            // changes do for the tray), so the handler is detached to run once, as on Windows.
            Load -= MainFrm_Load;
            // Each tab control's Region is cut to the bounds of one of its pages, so the tab
            // headers outside that rectangle are not drawn and pages are switched only from code.
            MainTab.Region = new Region(new RectangleF(tabCheck.Left, tabCheck.Top, tabCheck.Width, tabCheck.Height));
            tabConfigContainer.Region = new Region(new RectangleF(tabLoading.Left, tabLoading.Top, tabLoading.Width, tabLoading.Height));
            tabBoss.Region = new Region(new RectangleF(tabDataBase.Left, tabDataBase.Top, tabDataBase.Width, tabDataBase.Height));

            //当前所有注册界面载入在loading界面.
            tabConfigContainer.SelectedTab = tabLoading;
            tabShopInfoContainer.Region = new Region(new RectangleF(tabShopinfo.Left, tabShopinfo.Top, tabShopinfo.Width, tabShopinfo.Height));
       
            // Only the updater's first callback sets this; if it is true by the check below,
            // service registration and login are skipped.
            bool isUpdating = false;
            //初始化更新程序.
            AppHelper.GetUpdater(true, false)
                .EnsureNoUpdate(() => {
                    isUpdating = true;
                    return true;
                }, (ex) =>
                {
                });
            // The version is recorded before the early return, so it is set even while an update
            // is under way.
            BossContext.Current.Version = AppHelper.GetProductVersion();
            if (isUpdating) return;
            var isSucceeded = false;
            try
            {
                // Registration can fail two ways: an exception shows a warning and ends the
                // program, while a false return leads to the service configuration page below.
                isSucceeded = HostManager.Current.RegistService();
            }
            catch (Exception)
            { 
                MsgBox.Warning("老板助手服务启动失败,程序将会自动退出!","");
                Environment.Exit(0);
            }
            // The services are taken from the container only after registration; later handlers
            // such as CheckRemoteState and the SMS buttons use these fields.
            _clientSer = ObjectContainerManager.GetCurrentObjectContainer().Get<ILocalClientService>();
            _smsSer = ObjectContainerManager.GetCurrentObjectContainer().Get<ILocalSmSService>();            

            // While registration returns false, no automatic login is tried and the user is sent
            // to fix the address.
            if (!isSucceeded)
            {
                tabConfigContainer.SelectedTab = tabServiceConfig;
            }
            else
            {
                // The Profile key holds the logged-in user as JSON; an empty value means no saved
                // login, so the login area is shown.
                var localUser = SqliteContext.Current.GetValue("Profile");
                if (string.IsNullOrEmpty(localUser))
                {
                    MainTab.SelectedTab = tabMain;
                }
                else
                {
                    BossContext.Current.Profile.Identity =
                        localUser.DeserializeJsonToObject<LocalProfileUser>();
                    BossContext.Current.Profile.Mobile = BossContext.Current.Profile.Identity.Mobile;
                    #region #起线程从Com 下载百货账套数据以供检查.

                    // Account data is downloaded off the UI thread, so every control change inside
                    // this task is passed through ThreadInvoke.
                    Task.Factory.StartNew(() =>
                    {
                        var result = _clientSer.DownAccountData(BossContext.Current.Profile.Identity.Id);
                        // A null result deletes the stored profile, so the next start goes to
                        // login; a non-success code keeps the profile and only shows the server's
                        // message.
                        if (result == null)
                        {
                            ThreadInvoke(() =>
                            {
                                MsgBox.Warning("自动登录失败!,请重新登录","");
                                SqliteContext.Current.DelProfile("Profile");
                                MainTab.SelectedTab = tabMain;
                            });
                            return;
                        }
                        else if (result != null && result.Code != EvmeTorCode.Success)
                        {
                            ThreadInvoke(() =>
                            {
                                MsgBox.Warning(result.Message,"");
                                MainTab.SelectedTab = tabMain;
                            });
                            return;
                        }
                        
                        // Scheduled jobs start only after the account data downloaded
                        // successfully.
                        JobManager.Initialize(new ScheduleRegistry());

                        ThreadInvoke(() =>
                        {
                            #region 
                            // navLeft is made visible after tabMain is selected because
                            // MainTab_SelectedIndexChanged hides it whenever tabMain becomes the
                            // selected tab.
                            MainTab.SelectedTab = tabMain;
                            tabBoss.SelectedTab = tabDataBase;
                            mainGb.Text = "首页"; 
                            navLeft.Visible = true;
                            // Loads the home page as a click on the home button would; it does
                            // nothing if that button is already checked.
                            homeStripBtn_Click(homeStripBtn, null);
                            niTray.Visible = true;
                            viewRemotingAddress.Text =
                                string.Format("http://{0}:{1}",
                                BossContext.Current.Internet, BossContext.Current.Port);

                            // The window title marks debug mode when debug logging is enabled in
                            // the service configuration; both forms end with the profile mobile.
                            if (ServiceConfig.Current.EnableDebugLog)
                            {
                                this.Text = string.Format
                                    ("老板助手(调试模式)--账套:{0}", BossContext.Current.Profile.Mobile);
                            }
                            else
                            {
                                this.Text = string.Format
                                    ("老板助手--账套:{0}", BossContext.Current.Profile.Mobile);
                            }
                            #endregion
                        });
                    });
                    #endregion
                }
            }
            InitViewPortalElement();
        }
        #endregion
        #endregion
        
        /// <summary>
        /// Checking needs a valid address, whose validation also registers the local service again,
        /// and a reachable remote endpoint. Only when both pass does _isChkCompleted become true,
        /// and btnConfig_Click refuses to save until it is.
        /// </summary>
        private void btnChk_Click(object sender, EventArgs e)
        {
            if (LoadConfigData() && CheckRemoteState(true)) 
            {
                _isChkCompleted = true;
            }
        }

        #region 校验wcf状态
        //校验远程服务状态.
        private bool CheckRemoteState(bool isCheck=false)
        {
            try
            {
                var isSucceeded = true;
                var message = string.Empty;
                var address = string.Format("http://{0}:{1}/remote/invoke", _config.Ip, _config.Port);
                var wReq = System.Net.WebRequest.Create(address);
                wReq.Timeout = 2000;
                var webResponse = wReq.GetResponse();

                using (var rdr = new StreamReader(webResponse.GetResponseStream()))
                {
                    // If the JSON has any property, success requires a non-empty Message; an empty
                    // object such as {} leaves isSucceeded true with no message.
                    var jsonObj = JObject.Parse(rdr.ReadToEnd());
                    if (jsonObj.HasValues)
                    {
                        message = jsonObj.Value<string>("Message");
                        isSucceeded = !string.IsNullOrEmpty(message);
                    }
                }
                if (isSucceeded)
                {
                    // A null result from the service is not treated as failure; only a non-null
                    // result whose code is not Success fails the check.
                    var result = _clientSer.CheckCurrentRemotingServiceState(address);
                    if (result != null && result.Code != EvmeTorCode.Success)
                    {
                        isSucceeded = false;
                        MsgBox.Warning(result.Message, "");
                    }
                    else if(isCheck){
                        MsgBox.Information(message, "");
                    }
                }
                return isSucceeded;
            }
            catch(Exception ex)
            {
                // Any exception here, such as a timeout, an error status raised by GetResponse or
                // a body that is not JSON, gives this warning and returns false.
                MsgBox.Warning("服务调用地址无法联通,请检查网络配置信息!", "");
                return false;
            }
        }
        #endregion
        
        #region 基本校验
        //基本校验.
        private bool LoadConfigData() {
            // Validates the IP and port text boxes, stores them in _config and BossContext.Port,
            // then registers the local service again; it returns true only if every step passes.
            var ip = txtWcfIp.Text.Trim();
            var port = txtWcfPort.Text.Trim();

            if (string.IsNullOrEmpty(ip)) {
                MsgBox.Warning("回调地址设置不正确!", "");
                return false;
            }
            if (string.IsNullOrEmpty(port)) {
                MsgBox.Warning("端口不正确!", "");
                return false;
            }
            // The pattern allows only 2 to 6 digits, so "8a" or "-1" fail here, while "123456"
            // passes and is stopped by the range check below.
            if (!new Regex(@"^\d{2,6}$", RegexOptions.IgnoreCase).IsMatch(port)) {
                MsgBox.Warning("端口格式不正确!", "");
                return false;
            }
            // ushort.MaxValue is 65535, so the accepted ports are 81 to 65534. For example,
            // "80" and "65535" are rejected and "8080" passes.
            if (Convert.ToInt32(port) >= ushort.MaxValue || Convert.ToInt32(port) <= 80)
            {
                MsgBox.Warning("端口设置范围不正确!", "");
                return false;
            }
            // _config and the context port change before registration, so they keep the new values
            // even if RegistService then fails or throws.
            _config = new WcfConfig() { Ip = ip, Port = port };
            BossContext.Current.Port = port;            
            try
            {
                if (!HostManager.Current.RegistService()) return false;
            }
            catch (System.Exception ex)
            {
                MsgBox.Warning(ex.Message,"");
                return false;
            }
            return true;
        }
        #endregion
        
        #region 保存

        /// <summary>
        /// Saving repeats validation and the remote probe, without the success message, so edits
        /// made after the check are still verified.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            if (!_isChkCompleted)
            {
                MsgBox.Information("请预先进行服务检查!", "");
                return;
            }
            if (LoadConfigData()) {
                if (CheckRemoteState())
                {
                    BossContext.Current.Internet = _config.Ip;
                    BossContext.Current.Port = _config.Port;
                    // The address is written to SQLite and BossContext before the server is told,
                    // so those values stay changed even if RefreshWCF fails below.
                    SqliteContext.Current.SetKeyValue("Address", string.Format("http://{0}:{1}", _config.Ip, _config.Port));
                    if (BossContext.Current.Profile.Identity != null
                        && !string.IsNullOrEmpty(BossContext.Current.Profile.Identity.Id))
                    {
                        // Only shops whose product code appears in Product.GetProducts() are sent,
                        // with codes compared as strings. For example, with products A and B, a
                        // shop of product C is left out of shopIds.
                        var productCodes = Product.GetProducts().Select(p=>p.ProductCode.ToString()).ToList();
                        var shopIds = BossContext.Current.Shops
                            .Where(w => productCodes.Contains(w.ProductCode.ToString()))
                                .Select(s => s.ShopId).ToList();
                        var result =
                            _clientSer.RefreshWCF(string.Format("http://{0}:{1}", _config.Ip, _config.Port),
                            AppHelper.GetProductVersion(),shopIds);
                        if (result == null || result.Code != EvmeTorCode.Success)
                        {
                            MsgBox.Warning(result == null ? "更新远程调用地址失败,请检查本地网络配置" : 
                                result.Message, "");
                        }
                        else
                        {
                            BossContext.Current.Internet = _config.Ip;
                            BossContext.Current.Port = _config.Port;
                            // As in Load, navLeft is shown after tabMain is selected because the
                            // tab change handler hides it.
                            MainTab.SelectedTab = tabMain;
                            navLeft.Visible = true;                    
                            LoadDataBaseData();
                        }
                    }
                    else
                        MainTab.SelectedTab = tabMain;
                }
            }
        }
        #endregion


        #region 切换配置页面

        /// <summary>
        /// Whenever tabMain becomes selected, the left navigation is hidden and the group title
        /// reset; callers that want the navigation visible set it after selecting the tab.
        /// </summary>
        private void MainTab_SelectedIndexChanged(object sender, EventArgs e) {
            if (MainTab.SelectedTab.Name == "tabMain") {
                navLeft.Visible = false;
                if (!navLeft.Visible) {
                    mainGb.Text = "老板助手";
                }
            }
        }
        #endregion
        #region 切换 主页 用户 账户 界面

        /// <summary>
        /// A click on an already checked button returns at once; callers that need a forced reload,
        /// such as lnkReturn_LinkClicked and regBtn_Click, uncheck it first.
        /// </summary>
        private void homeStripBtn_Click(object sender, EventArgs e)
        {
            var clickedBtn = sender as ToolStripButton;
            if (clickedBtn.Checked)
                return;
            this.ResetStripBtn(sender);
            tabBoss.SelectedTab = tabDataBase;
            mainGb.Text = "首页";
            this.LoadDataBaseData(); 
        }

        /// <summary>
        /// 进入到用户界面.
        /// </summary>
        private void userStripBtn_Click(object sender, EventArgs e)
        {
            var clickedBtn = sender as ToolStripButton;
            if (clickedBtn.Checked) return;
            ResetStripBtn(sender);
            tabBoss.SelectedTab = tabWx;
            mainGb.Text = "助手已绑定微信用户";
             // The WeChat user control is created and docked once, on the first visit; its data is
             // reloaded on every visit.
             if (_wxUc == null) {
                _wxUc = new WeiXinUControl(); //管理中心.
                _wxUc.Dock = DockStyle.Fill;
                _wxUc.BringToFront();
                tabWx.Controls.Add(_wxUc);
            }
            _wxUc.LoadWeiXinUserData();
        }

        /// <summary>
        /// 进入到账户管理界面.
        /// </summary>
        private void accStripBtn_Click(object sender, EventArgs e) {
            var clickedBtn = sender as ToolStripButton;
            if (clickedBtn.Checked)
                return;
            ResetStripBtn(sender);
            tabBoss.SelectedTab = tabAcc;
            mainGb.Text = "账套维护";
            // Unlike the WeChat page, the account control is created on the first visit only and
            // not reloaded afterwards.
            if (_accControl == null) {
                _accControl = new AccUControl();
                _accControl.Dock = DockStyle.Fill;
                _accControl.BringToFront();
                tabAcc.Controls.Add(_accControl);
            }
        }
        #endregion

        /// <summary>
        /// 进入到网络系统配置界面.
        /// </summary>
        private void netStripBtn_Click(object sender, EventArgs e) {
            // Fills the configuration page from BossContext so the current address can be checked
            // and saved again.
            lnkRtHome.Visible = true;
            MainTab.SelectedTab = tabCheck;
            tabConfigContainer.SelectedTab = tabServiceConfig;
            txtWcfIp.Text = BossContext.Current.Internet;
            txtWcfPort.Text = BossContext.Current.Port;
        }

        #region Functions.

        /// <summary>
        /// Runs the update check on demand, with the updater's second flag set to true, unlike the
        /// call in Load.
        /// </summary>
        private void chkStripBtn_Click(object sender, EventArgs e) {
            // As at start, a newer version is downloaded and started by the updater, which then
            // ends the program.
            AppHelper.GetUpdater(true, true)
                .EnsureNoUpdate(() => {
                    return true;
                }, (ex) =>
                {
                }); 
        }

        /// <summary>
        ///注销.
        /// </summary>
        private void logoutStripBtn_Click(object sender, EventArgs e)
        {
            var isYes =
                MsgBox.Confirm("确认要注销当前登录账套?" + "\r" + "注销会影响到其他同账户使用者,请悉知！","");               
            if (isYes)
            {
                //删除 远程地址.
                _clientSer.LoginOutClient(BossContext.Current.Profile.Identity.Id);
                // After the server logout, the stored profile is deleted so that the restarted
                // program finds no Profile key and shows login instead of logging in again.
                SqliteContext.Current.DelProfile("Profile"); 
                this.Visible = false;
                BossContext.Current.Profile.Identity = null;
                //dispose object container.
                ObjectContainerManager.GetCurrentObjectContainer().DisposeResource();
                // Services are closed after the container is disposed and before Restart, which
                // starts a new instance and closes this one.
                HostManager.Current.CloseServices();
                Application.Restart();
            }
        }

        /// <summary>
        /// 点击了关于系统菜单栏.
        /// </summary>
        private void aboutStripBtn_Click(object sender, EventArgs e)
        {
            new FrmAbout().ShowDialog();
        }

        /// <summary>
        /// 重置菜单状态.
        /// </summary>
        private void ResetStripBtn(object stripBtn, bool checkedState = true) {
            // Unchecks every ToolStripButton in nav, skipping other item types, then gives the
            // passed button checkedState.
            foreach (var item in nav.Items) {
                var btn = item as ToolStripButton;
                if (btn != null) btn.Checked = false;
            }
            var currentBtn = stripBtn as ToolStripButton;
            if (currentBtn != null) currentBtn.Checked = checkedState;
        }
        #endregion
        #region 登录界面相关

        private void lnkSwitch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Tag null means password mode and "code" means verification-code mode. Each click
            // flips the mode, clears the input, and shows the code button only in code mode.
            if (lnkSwitch.Tag == null) {
                this.lnkSwitch.Tag = "code";
                this.lnkSwitch.Text = "密码登录";
                labValue.Text = "验证码:";
                txtLoginValue.UseSystemPasswordChar = false;
                vCodeBtn.Visible = true;
                txtLoginValue.Text = string.Empty;
                txtLoginValue.Focus();
            }
            else if (lnkSwitch.Tag.ToString() == "code") {
                lnkSwitch.Tag = null;
                lnkSwitch.Text = "验证码登录";
                labValue.Text = "登录密码:";
                txtLoginValue.UseSystemPasswordChar = true;
                vCodeBtn.Visible = false;
                txtLoginValue.Text = string.Empty;
                txtLoginValue.Focus();
            }
        }

        /// <summary>
        /// 验证码按钮点击事件.
        /// </summary>
        private void vCodeBtn_Click(object sender, EventArgs e)
        {            
            // The code request uses the product picked in regComb and the Login code type.
            var mobile = txtLoginName.Text;
            var product = regComb.SelectedItem as Product;
            var sms = new RegistSmSModel()
            {
                ProductCode = product.ProductCode.ToString(),
                Mobile = mobile
            };
            if (!RegexUtility.IsPhoneNumber(mobile)) {
                MsgBox.Warning("手机格式不正确!", "");
                return;
            }
            // The daily quota is counted before sending. The send itself runs in the background;
            // a failed send is told when it ends.
            if (SendSmSCheck(mobile)) {
                Task.Factory.StartNew(() => {                    
                    var result = _smsSer.SendSmS(sms, ValidCodeType.Login);
                    if (result == null || result.Code != EvmeTorCode.Success)
                        ThreadInvoke(() => MsgBox.Warning(result == null ? "验证码发送失败,请稍后重试!" : result.Message, ""));
                });
                EnableTimer();
            }
        }
        #endregion


        #region 注册界面相关

        /// <summary>
        /// A fresh User replaces the current profile before the registration page is shown.
        /// </summary>
        private void lnkRedirect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            BossContext.Current.Profile = new User();
            tabRegContainer.SelectedTab = tabRegist;
        }

        #region  标签行为
        private void lnkReturn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // addBtn_Click sets Tag "HOME" when an extra shop is registered from the home page;
            // then the link returns to the shop list, otherwise to the login page.
            if (lnkReturn.Tag != null && lnkReturn.Tag.ToString() == "HOME") {//返回首页.
                navLeft.Visible = true;
                this.MainTab.SelectedTab = tabMain;
                this.tabBoss.SelectedTab = tabDataBase;                
                mainGb.Text = "首页";

                if (productDgv.Rows.Count > 0)
                    ClearDgvSelectedState();
                // Unchecking the home button makes homeStripBtn_Click reload the data instead of
                // returning early.
                homeStripBtn.Checked = false;
                homeStripBtn_Click(homeStripBtn, null);
            }
            else{
                tabRegContainer.SelectedTab = tabLogin;                            
            }
        }

        private void regLnkEx_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Toggles the custom database panel and resizes the group box to fit: 230 when folded,
            // 315 when expanded.
            pnlSwitchDataBase.Visible = !pnlSwitchDataBase.Visible;
            string content = "展开自定义数据库设置>>";
            int size = 230;
            if (pnlSwitchDataBase.Visible) {
                content = "折叠自定义数据库设置<<";
                size = 315;
            }
            dbGb.Height = size;
            regLnkEx.Text = content;
        }
        #endregion

        #region

        private void btnLogin_Click(object sender, EventArgs e) {
            Login();
        }

        /// <summary>
        /// 验证码按钮点击事件.
        /// </summary>
        private void vCodeRegBtn_Click(object sender, EventArgs e) {            
            var mobile = txtRegAcc.Text;
            var product = regComb.SelectedItem as Product;
            var sms = new RegistSmSModel()
            {
                ProductCode = product.ProductCode.ToString(),
                Mobile = mobile
            };
            if (!RegexUtility.IsPhoneNumber(mobile)) {
                MsgBox.Warning("手机格式不正确!", "");
                return;
            }
            // Same flow as the login code, but the code is requested with the Regist type for the
            // account typed on the registration page.
            if (SendSmSCheck(mobile)) {
                Task.Factory.StartNew(() => {                    
                    var result = _smsSer.SendSmS(sms, ValidCodeType.Regist);
                    if (result == null || result.Code != EvmeTorCode.Success)
                        ThreadInvoke(() => MsgBox.Warning(result == null ? "验证码发送失败,请稍后重试!" : result.Message, ""));
                });
                EnableTimer();
            }
        }

        /// <summary>
        /// Per-number daily send counter stored as JSON under the SmS key: one date plus a list of
        /// numbers with counts. Returns true when a send may go ahead, and records that send before
        /// returning.
        /// </summary>
        private bool SendSmSCheck(string mobile) {
            var result = SqliteContext.Current.GetValue("SmS");
            if (!string.IsNullOrEmpty(result)) {
                var currentInfo = result.DeserializeJsonToObject<CurrentDaySmSDataModel>();
                // A stored date other than today restarts the list with only this number, so the
                // counts of every other number are dropped.
                if (currentInfo.CurrentDay.Date == DateTime.Now.Date) {
                    var mobileInfo = currentInfo.MobileList.FirstOrDefault(f => f.Mobile == mobile);
                    if (mobileInfo == null) {
                        currentInfo.MobileList.Add(new ExcuteMobileInfo() { Mobile = mobile, ExecCount = 1 });
                        SqliteContext.Current.SetKeyValue("SmS", currentInfo.SerializeJson());
                        MsgBox.Information("短信运营服务商在单日内限制发送数量;" + "\r" + "手机号:" +
                            mobile + ",\r" + "本日剩余可接收短信数量为 5 条.", "");
                        return true;
                    }
                    else {
                        // Counts run from 1 to 5. The first send stores 1 and shows 5 left; each
                        // later send shows 5 minus the stored count, then increments it. For
                        // example, a stored 3 shows 2 left and becomes 4. At 5 the send is
                        // refused, so five sends per number per day pass.
                        if (mobileInfo.ExecCount == 5) {
                            MsgBox.Warning("短信运营服务商在单日内限制发送数量;" + "\r" + "手机号:" +
                                mobile + ",\r" + "本日剩余可接收短信数量为 0 条," + "\r" +
                                    "请次日再来使用短信功能.", "");
                            return false;
                        }
                        else {
                            MsgBox.Information("短信运营服务商在单日内限制发送数量;" + "\r" + "手机号:" +
                                mobile + ",\r" + "本日剩余可接收短信数量为 "+(5-mobileInfo.ExecCount)+" 条.", "");
                            mobileInfo.ExecCount++;
                            SqliteContext.Current.SetKeyValue("SmS", currentInfo.SerializeJson());
                            return true;
                        }
                    }
                }
                else {
                    var newDataModel = new CurrentDaySmSDataModel() {
                        CurrentDay = DateTime.Now.Date,
                        MobileList = new List<ExcuteMobileInfo>() {
                            new ExcuteMobileInfo() {
                                ExecCount = 1,
                                Mobile = mobile
                            }
                        }
                    };
                    SqliteContext.Current.SetKeyValue("SmS", newDataModel.SerializeJson());
                    MsgBox.Information("短信运营服务商在单日内限制发送数量;" + "\r" + "手机号:" +
                                mobile + ",\r" + "本日剩余可接收短信数量为 5 条.", "");
                    return true;
                }
            }
            else {
                // With no stored record yet, today's list starts with this number at count 1.
                var currentNewInfo = new CurrentDaySmSDataModel() {
                    CurrentDay = DateTime.Now.Date,
                    MobileList = new List<ExcuteMobileInfo>() {
                            new ExcuteMobileInfo() {
                                ExecCount = 1,
                                Mobile = mobile
                            }
                        }
                };
                SqliteContext.Current.SetKeyValue("SmS", currentNewInfo.SerializeJson());
                MsgBox.Information("短信运营服务商在单日内限制发送数量;" + "\r" + "手机号:" +
                                mobile + ",\r" + "本日剩余可接收短信数量为 5 条.", "");
                return true;
            }
        }
        #endregion
        #endregion

        #region 注册/数据管理
        ///  <summary>
        /// 商家验证.
        ///  </summary>
        private void dbCheckBtn_Click(object sender, EventArgs e) {
            // Runs the shop validation of GetViewShopItem with its flag false; the returned shop
            // is not used here.
            GetViewShopItem(false);
        }

        /// <summary>
        /// Registers the shop built from the form. On success it clears the form, returns to the
        /// home list and downloads the account data again before reloading the home page.
        /// </summary>
        private void regBtn_Click(object sender, EventArgs e) {
            var shop = GetViewShopItem(true);
            if (shop != null) {                
                // No response (the service could not be reached) or a non-200 code stops here.
                var response = _clientSer.Regist(shop, true);
                if (response == null || response.Code != EvmeTorCode.Success) {
                    MsgBox.Warning(response == null ? "网络故障,请稍后重试!" : response.Message, "");
                    return;
                }

                MsgBox.Information("商家注册成功!", "");
                // The chained assignment clears the account, database IP, password, code, shop
                // name and address together; the port goes back to 1433, the SQL Server default.
                this.txtRegAcc.Text = this.txtRegDbIp.Text = txtRegPwd.Text = txtRegCode.Text =
                    this.txtRegShopName.Text = this.txtRegShopAddress.Text = string.Empty;
                txtRegDbPort.Text = "1433";
                navLeft.Visible = true;
                MainTab.SelectedTab = tabMain;
                this.tabBoss.SelectedTab = tabDataBase;
                mainGb.Text = "首页";
                homeStripBtn.Checked = false;
                _selectedIndex = -1;//将绑定的index设置为fault,以便下次进入系统下载数据时可以完成绑定.

                // The download result is not checked; it runs on the UI thread before the home
                // page reload that follows.
                if (BossContext.Current.Profile.Identity != null
                 && !string.IsNullOrEmpty(BossContext.Current.Profile.Identity.Id))
                    _clientSer.DownAccountData(BossContext.Current.Profile.Identity.Id);

                homeStripBtn_Click(homeStripBtn, null);
                return;
            }
        }
        #endregion

        #region 商家操作.
        #region 添加
        /// <summary>
        /// Reuses the registration page for a logged-in user adding another shop. The account is
        /// fixed to the profile mobile, the code and password are filled with fixed values and made
        /// read-only, and the SMS button is disabled, so no verification code is requested.
        /// lnkReturn is tagged HOME so it leads back to the shop list.
        /// </summary>
        private void addBtn_Click(object sender, EventArgs e) {

            tabBoss.SelectedTab = tabHome;
            tabRegContainer.SelectedTab = tabRegist;
            navLeft.Visible = false;
            lnkReturn.Text = "← 返回首页";
            lnkReturn.Tag = "HOME";
            txtRegCode.Text = @"______";
            txtRegCode.UseSystemPasswordChar = true;
            txtRegPwd.Text = @"EVMETOR2017101801";
            txtRegPwd.ReadOnly = true;
            txtRegCode.ReadOnly = true;
            txtRegAcc.Text = BossContext.Current.Profile.Mobile;
            txtRegDbPort.Text = "1433";
            txtRegDbIp.Text = "127.0.0.1";
            txtRegAcc.ReadOnly = true;
            vCodeRegBtn.Enabled = false;
            mainGb.Text = "老板助手";
        }
        #endregion

        #region 移除
        private void rmShopBtn_Click(object sender, EventArgs e)
        {
            if (productDgv.CurrentRow == null)
            {
                MsgBox.Warning("请选择一条商家信息","");
                return;
            }
            var shopItem = productDgv.CurrentRow.DataBoundItem as ProductViewItem;
            if (shopItem != null) {
                // The shop is looked up in BossContext.Shops by the grid row's ShopId so its name
                // can be shown in the confirmation.
                var removeShop = BossContext.Current.Shops.FirstOrDefault(f => f.ShopId == shopItem.ShopId);
                var isYes = MsgBox.Confirm(string.Format("确认要移除商家:{0}",removeShop.ShopName),"");
                if(isYes){
                    // The grid selection is cleared before RemoveShop runs.
                    productDgv.ClearSelection();
                    RemoveShop(shopItem.ShopId);
                }
            } 
        }
         #endregion

        #region 刷新邀请码&二维码.
        /// <summary>
        /// Needs a non-empty grid with a current row whose shop is also found in BossContext.Shops;
        /// success is reported only when LoadQrcImg returns true.
        /// </summary>
        private void refreshInviteQrc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (productDgv.Rows.Count == 0)
            {
                MsgBox.Warning("不存在商家信息,无效刷新","");
                return;
            }
            if (productDgv.CurrentRow == null)
            {
                MsgBox.Warning("请选中一条商家信息","");
                return;
            }
            var viewItem = productDgv.CurrentRow.DataBoundItem as ProductViewItem;
            if (viewItem != null) {
                if (BossContext.Current.Shops != null)
                {
                    var currentShop = BossContext.Current.Shops
                        .FirstOrDefault(s => s.ShopId == viewItem.ShopId);
                    if (currentShop != null)
                    {
                        var isSuccessBind = LoadQrcImg(viewItem, currentShop,true);
                        if (isSuccessBind) MsgBox.Information("刷新成功!","");
                    }
                }
            }    
        }
        #endregion

        #region 拷贝二维码.
        private void lnkCopyQrc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Copies only when the selected row has QR data and the picture box shows an image;
            // otherwise it returns silently.
            if (productDgv.Rows.Count == 0 || productDgv.CurrentRow == null) return;
            var viewItem = productDgv.CurrentRow.DataBoundItem as ProductViewItem;
            if (viewItem.QrcBuffer == null) return;
            if (picQrc.Image == null) return;
            Clipboard.SetImage(picQrc.Image);
            MsgBox.Information("二维码复制成功！","");
        }
        #endregion

        #region 拷贝邀请码.
        private void inviteCodeCopyLnk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try {
                if (string.IsNullOrEmpty(viewInviteCode.Text))
                    return; 
                // SetDataObject with copy false and up to 3 retries 100 ms apart when the
                // clipboard is busy; any remaining failure is swallowed without a message.
                Clipboard.SetDataObject(viewInviteCode.Text, false, 3, 100);
                MsgBox.Information("邀请码复制成功！","");
            }
            catch (Exception) {
            }
        }
        #endregion

        #region “修改相关” # Event.
        private void btnModify_Click(object sender, EventArgs e)
        {
            // The edit page is selected before the selection check, so it stays shown even when
            // the warning below returns.
            tabShopInfoContainer.SelectedTab = tabShopEditInfo;
            if (productDgv.CurrentRow == null || productDgv.Rows.Count == 0)
            {
                MsgBox.Warning("未选择待修改的商家信息","");
                return;
            }
            var gridViewItem = productDgv.CurrentRow.DataBoundItem as ProductViewItem;
            // The grid row supplies the product name and the database address, port and catalog;
            // the rest comes from the matching shop in BossContext.Shops, and nothing is filled if
            // none matches.
            var shopViewItem = BossContext.Current.Shops.FirstOrDefault(f => f.ShopId == gridViewItem.ShopId);
            if (shopViewItem != null)
            {
                this.txtEditViewTitle.Text = gridViewItem.ProductName;
                this.txtEditShopAddress.Text = shopViewItem.ShopAddress;
                this.txtEditViewCode.Text = shopViewItem.ShopNo;
                this.txtEditViewInviteCode.Text = shopViewItem.InviteCode;
                // Expiry is shown as yyyy-MM-dd and the WeChat user limit with a 人 suffix, e.g. 20
                // gives "20人".
                this.txtEditViewExpiredTime.Text = Convert.ToDateTime(shopViewItem.ExpiredTime).ToString("yyyy-MM-dd");
                this.txtEditViewLimitCount.Text = string.Format("{0}人", shopViewItem.WeiXinUserLimitCount);
                this.txtEditShopDbPort.Text = gridViewItem.DataBasePort;
                this.txtEditShopDbIp.Text = gridViewItem.DataSource;
                this.txtEditShopAddress.Text = shopViewItem.ShopAddress;
                this.txtEditShopName.Text = shopViewItem.ShopName;
                txtEditShopDbAcc.Text = "sa";
                this.txtEditShopDbName.Text = gridViewItem.DataBaseInitialCatalog;
                this.txtEditShopDbPwd.Text = "";
                // The sa account and empty password set above are replaced by the shop's stored
                // connection credentials.
                txtEditShopDbAcc.Text = shopViewItem.Conn.UserID;
                txtEditShopDbPwd.Text = shopViewItem.Conn.Password;
            }
        }

        private void editCancelBtn_Click(object sender, EventArgs e)
        {
            tabShopInfoContainer.SelectedTab = tabShopinfo;
        }

        /// <summary>
        /// Builds the updated shop from the edit form and the selected grid row. On success it goes
        /// back to the info page and reloads the grid; on failure it stays on the edit page.
        /// </summary>
        private void editSaveBtn_Click(object sender, EventArgs e)
        {
            if (productDgv.CurrentRow == null){
                MsgBox.Warning("请选这需要待修改的商家信息！","");
                return;
            }
            var gridViewItem = productDgv.CurrentRow.DataBoundItem as ProductViewItem;
            var newShop = GetEditViewShopItem(gridViewItem);

            var result = _clientSer.UpdateShop(newShop);
            if (result == null || result.Code != EvmeTorCode.Success) {
                MsgBox.Warning(result == null ? "更新失败,请重试!" : result.Message, "");
                return;
            }
            tabShopInfoContainer.SelectedTab = tabShopinfo;
            MsgBox.Information("修改成功!","");
            LoadDataBaseData();
        }
        #endregion

        #endregion
    }
}
