/*
 * Hosts the main window. The user signs in through the local client service with either a password
 * or a four-digit code, and on success the scheduler starts and the home view opens. The user's
 * shops are then downloaded on a worker task and bound into a product grid, and the selected
 * shop's cached or freshly fetched QR image is shown. The registration and edit forms are turned
 * into ClientJsonShop requests only after the entered SQL Server database is probed for its ID and
 * Code values. Worker code reaches controls only through ThreadInvoke, and _selectedIndex,
 * _viewProducts and _isAllowAutoSelection are shared by the loader, the grid binding and the
 * selection handler.
 */
using Newtonsoft.Json;
using SCM.Core.Base;
using SCM.Core.Utility;
using SCM.MiddleWare.ClientServices;
using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.ClientModel;
using EvmeTor.ClientBoss.Common;
using EvmeTor.ClientBoss.Controls;
using EVMETOR.Core.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using SCM.FluentScheduler;
using SCM.ClientService;
using SCM.ClientService.Model;


namespace EvmeTor.ClientBoss
{
    public partial class MainFrm : Form
    {
        #region 变量

        /// <summary>
        /// Starts null, and every shown call through it (login, shop download, QR fetch, removal)
        /// needs it assigned first.
        /// </summary>
        ILocalClientService _clientSer = null;
        ILocalSmSService _smsSer = null;
        /// <summary>
        /// Zero-based grid row to keep selected across reloads, where -1 means none.
        /// LoadDataBaseData resets it to -1, and BindDgvGridView steps it back or resets it when
        /// the rows shrink.
        /// </summary>
        int _selectedIndex = -1;
        WcfConfig _config = null;
        bool _isChkCompleted = false;
        /// <summary>
        /// Rebuilt from scratch on each BindDgvGridView call and handed to the grid as its data
        /// source, so row i and _viewProducts[i] describe the same shop.
        /// </summary>
        IList<ProductViewItem> _viewProducts = new List<ProductViewItem>();
        DataGridViewRow _currentRow = null;
        WeiXinUControl _wxUc = null;
        AccUControl _accControl = null;
        string oldTxt = string.Empty;
        IContainer components = null;
        /// <summary>
        /// Ticks every 1000 ms, so counting _countdown down from 60 one step per tick spans one
        /// minute.
        /// </summary>
        Timer _timer = new Timer { Interval = 1000 };
        int _countdown = 60;
        /// <summary>
        /// 如果存在通知,通知信息关闭的时候清除商户选中状态
        /// </summary>
        bool _isClearSelection = false;
        /// <summary>
        /// 制止在通知信息关闭的时候进行数据源的自动值变更事件之后的选中行事件
        /// </summary>
        bool _isAllowAutoSelection = true;
        #endregion
        #region 构造函数
        public MainFrm()
        {
            // The controls must exist before the Mono alignment change and the handler wiring
            // below touch them.
            InitializeComponent();
            // Mono 6.8 shifts a LinkLabel's link area a second time for any TextAlign but TopLeft: text clipped, link not clickable
            if (Type.GetType("Mono.Runtime") != null)
                foreach (var lnk in new[] { lnkRtHome, lnkRedirect, lnkSwitch, lnkReturn, regLnkEx, lnkCopyQrc, refreshInviteQrc })
                    lnk.TextAlign = ContentAlignment.TopLeft;
           
            Load += new EventHandler(MainFrm_Load);
            MainTab.SelectedIndexChanged += new EventHandler(MainTab_SelectedIndexChanged);

            // One icon is assigned to both the window and the tray so the two match.
            niTray.Icon = Icon = AppHelper.GetOkSysIcon();

            this.Text = "星河老板助手";
            logoPic.SizeMode = PictureBoxSizeMode.Zoom;
            aboutPic.Image = logoPic.Image = SR.logoOk;
            label27.Text = @"(注:微信回调地址为星河老板助手公众号查看数据的调用地址,请保持微信调用地址与本地服务地址一致)";
            // The handler goes through ThreadInvoke so the task dialog opens on the UI thread
            // whichever thread raises the event.
            BossContext.Current.AlertMessageEvent = () =>
                {
                    ThreadInvoke(() =>
                        {
                            TaskStartFrm.ShowTaskDialog();
                        });
                };

            dbGb.Height = 230;
            // The tray icon stays hidden until Login succeeds and makes it visible.
            niTray.Visible = false;
            // Mono 6.8 never shows again an icon shown and hidden before Application.Run, and the icon's finalizer
            // reaches X11 at exit (a hang, or ObjectDisposedException): a fresh icon, never finalized, takes its place.
            if (Type.GetType("Mono.Runtime") != null)
            {
                var shown = niTray;
                // Only the balloon text, menu, icon and text are carried over, and the
                // double-click handler is attached again because handlers do not move with these
                // copied values.
                niTray = new NotifyIcon(components) { BalloonTipText = shown.BalloonTipText, ContextMenuStrip = cmsTray, Icon = shown.Icon, Text = shown.Text };
                niTray.MouseDoubleClick += niTray_MouseDoubleClick;
                shown.Dispose();
                GC.SuppressFinalize(niTray);
            }

            // Kept as the owner passed to WaitingFrm from the worker task in LoadDataBaseData.
            _pFrm = this;
        }
        #endregion

        #region 事件
        /// <summary>
        /// 接受本地口令登录
        /// </summary> 
        void Login()
        {
            // The mode comes from the value box: a masked box means a password login, and an
            // unmasked box means a four-digit code.
            var isPasswordLogin = true;
            string phone = txtLoginName.Text.Trim();
            string value = txtLoginValue.Text.Trim();
            if (!txtLoginValue.UseSystemPasswordChar)
                isPasswordLogin = false;
            // The phone check runs first, so a bad number is reported before the value is looked
            // at.
            if (!RegexUtility.IsPhoneNumber(phone))
            {
                MsgBox.Warning("手机格式错误", "");
                return;
            }
            if (isPasswordLogin)
            {
                if (!RegexUtility.CheckPassWord(value))
                {
                    MsgBox.Warning("请输入正确的登录密码!", "");
                    return;
                }
            }
            else
            {
                // The value must be exactly four digits: "0482" passes, while "482" or "04821"
                // fail.
                if (!new Regex(@"^\d{4}$").IsMatch(value))
                {
                    MsgBox.Warning("验证码格式不正确!", "");
                    return;
                }
            }
            var response = _clientSer.Login(phone, value, isPasswordLogin);
            // A null response is reported as a network problem; otherwise the service's own
            // message is shown.
            if (null==response||response.Code != EvmeTorCode.Success)
            {
                MsgBox.Information(response == null ? "登录异常,请检查网络配置" : response.Message, "");
                return;
            }
            // Scheduled jobs are set up only after a successful login, never on a failed attempt.
            JobManager.Initialize(new ScheduleRegistry());
            navLeft.Visible = true;
            MainTab.SelectedTab = tabMain;
            tabBoss.SelectedTab = tabDataBase;
            mainGb.Text = "首页";
            // Calls the home button's click handler directly so that the same code that serves the
            // button also builds the first view.
            homeStripBtn_Click(homeStripBtn, null);
            niTray.Visible = true;
            // The title shows the account's mobile number and, when debug logging is on, a
            // debug-mode marker.
            this.Text = ServiceConfig.Current.EnableDebugLog ? 
                string.Format("老板助手(调试模式)--账套:{0}",BossContext.Current.Profile.Mobile) :
                string.Format("老板助手--账套:{0}", BossContext.Current.Profile.Mobile);
        }
        /// <summary>
        /// 加载商户列表
        /// </summary>
        void LoadDataBaseData()
        {
            // Runs on a worker task, so every control change inside goes through ThreadInvoke. The
            // method returns before the download finishes.
            Task.Factory.StartNew(() =>
            {
                // Resetting to -1 makes BindDgvGridView select the first row of the fresh list.
                _selectedIndex = -1;
                WaitingFrm.ShowFrm(_pFrm);
                var shops = _clientSer.DownShopsData(BossContext.Current.Profile.Identity.Id);
                // A failed download (null) hides the waiting form and says so.
                if (shops == null)
                {
                    WaitingFrm.HideFrm();
                    ThreadInvoke(() => MsgBox.Warning("下载商家注册信息失败,请检查网络!", ""));
                }
                else if (shops.Count > 0)
                {
                    ThreadInvoke(() =>
                        {
                            BindDgvGridView(shops);
                        });
                }
                else
                {
                    // An empty list clears both the grid selection and the shop detail panel,
                    // leaving the placeholder image.
                    ThreadInvoke(() =>
                        {
                            ClearDgvSelectedState();
                            ClearSelectionViewItem();
                        });
                    WaitingFrm.HideFrm();
                }
            });
        }

        /// <summary>
        /// 加载点击选中的商品二维码图片
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool LoadQrcImg(ProductViewItem item, ViewShopItem shopItem, bool isAlert = false)
        {
            // Lets queued window messages run on the UI thread before the possibly slow image
            // fetch below.
            ThreadInvoke(() =>
            {
                Application.DoEvents();
            });
            // A fetch is needed when any of these hold: no cached bytes, a cache older than its
            // five-minute stamp, a missing shop expiry, a missing QR source, or a shop expiry
            // already past. Convert.ToDateTime parses the expiry text with the current culture and
            // throws FormatException on text it cannot read.
            if (item.QrcBuffer == null || item.QrcExpiredTime < DateTime.Now ||
                  string.IsNullOrEmpty(shopItem.QrcExpiredTime) ||
                  string.IsNullOrEmpty(shopItem.QrcSrc) ||
                  (!string.IsNullOrEmpty(shopItem.QrcExpiredTime) && Convert.ToDateTime(shopItem.QrcExpiredTime) < DateTime.Now))
            {

                // The image is requested by shop id.
                string qrcBase64 = _clientSer.GetQrcImage(shopItem.ShopId);
                if (string.IsNullOrEmpty(qrcBase64))
                {
                    // The user sees a warning only when isAlert is set, but false is returned
                    // either way.
                    if (isAlert)
                        MsgBox.Warning("尚未生成商户二维码,请稍后重试!", "");
                    return false;
                }
                // The service returns the image as Base64 text.
                var buffer = Convert.FromBase64String(qrcBase64);
                item.QrcBuffer = buffer;
                // Caches the bytes for five minutes: bytes fetched at 10:00 are reused until
                // 10:05, unless the shop's own expiry has already passed.
                item.QrcExpiredTime = DateTime.Now.AddMinutes(5);
                MemoryStream ms = new MemoryStream(buffer);
                // The bitmap reads its stream for as long as it lives, so the stream stays open.
                Bitmap bmp = new Bitmap(ms);
                ThreadInvoke(() =>
                   {
                       picQrc.Image = bmp;
                       picQrc.SizeMode = PictureBoxSizeMode.Zoom;
                   });
            }

            else
            {
                // Reuse path, where the cached bytes are decoded again into a new Bitmap instead
                // of being fetched.
                if (item.QrcBuffer != null)
                {
                    MemoryStream ms = new MemoryStream(item.QrcBuffer);
                    Bitmap bmp = new Bitmap(ms);
                    ThreadInvoke(() =>
                        {
                            picQrc.Image = bmp;
                            picQrc.SizeMode = PictureBoxSizeMode.Zoom;
                        });
                }

            }
            // True means an image was fetched or the cache was used.
            return true;
        }

        /// <summary>
        /// 绑定表格数据
        /// </summary>
        /// <param name="items"></param>
        void BindDgvGridView(IList<ViewShopItem> items)
        {
            // Hides the waiting form shown by LoadDataBaseData.
            WaitingFrm.HideFrm();
            _viewProducts = new List<ProductViewItem>();
            productDgv.AutoGenerateColumns = false;
            // Row numbers start at 1 and follow the sorted order, not the order the service
            // returned.
            int index = 1;
            var products = Product.GetProducts();
            // Product codes are compared as strings on both sides, because shop items carry them
            // as text.
            var appCodes = products.Select(p => p.ProductCode.ToString()).ToList();
            ClearDgvSelectedState();
            // Shops whose product code matches no known product are dropped. Sorting is by the
            // code string, so "10" sorts before "9".
            items.Where(w => appCodes.Contains(w.ProductCode)).OrderBy(o => o.ProductCode).ToList().ForEach((shop) =>
            {
                var sqlConnection = shop.SqlConnectionClient;
                ProductViewItem item = new ProductViewItem
                {
                    Ln = index.ToString(),
                    ShopId = shop.ShopId,
                    ProductName = products.First(p => p.ProductCode.ToString() == shop.ProductCode).ChName,
                    DataBaseInitialCatalog = sqlConnection.Database,
                };
                #region 验证当前子产品连接是否成功
                // Any view state other than OK or Error shows as still verifying.
                switch (shop.ViewState)
                {
                    case ViewDatabaseState.OK:
                        item.DataBaseStatus = "连接正常"; break;
                    case ViewDatabaseState.Error:
                        item.DataBaseStatus = "连接异常"; break;
                    default:
                        item.DataBaseStatus = "正验证中...";
                        break;
                }
                #endregion
                int portIndex = sqlConnection.DataSource.LastIndexOf(",");
                if (portIndex == -1)
                {
                    item.DataBasePort = "1433";
                    item.DataSource = sqlConnection.DataSource;
                }
                else
                {
                    item.DataBasePort = sqlConnection.DataSource.Substring(portIndex + 1);
                    item.DataSource = sqlConnection.DataSource.Substring(0, portIndex);
                }
                _viewProducts.Add(item);
                index++;
            });

            productDgv.DataSource = _viewProducts;
            // Keeps the index inside the rows after a trailing row disappears: with 3 rows, index
            // 3 becomes 2.
            if (productDgv.Rows.Count == _selectedIndex)
                _selectedIndex--;
            if (productDgv.Rows.Count > 0)
            {
                // The flag is cleared while the code sets the current cell and selected row, and
                // the selection handler is then called once by hand with null sender and args, so
                // that handler has to accept nulls.
                _isAllowAutoSelection = false;
                productDgv.CurrentCell = productDgv.Rows[_selectedIndex == -1 ? 0 : _selectedIndex].Cells[0];
                productDgv.Rows[_selectedIndex == -1 ? 0 : _selectedIndex].Selected = true;
                _isAllowAutoSelection = true;
                productDgv_SelectionChanged(null, null);
            }
            else
                _selectedIndex = -1;
        }
        /// <summary>
        /// 获取注册和修改表单实体
        /// </summary>
        /// <param name="isReg"></param>
        /// <returns></returns>
        ClientJsonShop GetViewShopItem(bool isReg = false)
        {
            // Builds the request from the registration form. With isReg false, it only tests the
            // database connection and skips all account and shop field checks.
            string dbIp = txtRegDbIp.Text.Trim();

            string dbPort = txtRegDbPort.Text.Trim();
            string acc = txtRegAcc.Text.Trim();
            string pwd = txtRegPwd.Text.Trim();
            string code = txtRegCode.Text.Trim();
            string dbAcc = txtRegDbUser.Text.Trim();
            string dbPwd = txtRegDbPwd.Text.Trim();
            string dbName = txtRegDbName.Text.Trim();
            string shopName = txtRegShopName.Text.Trim();
            string address = txtRegShopAddress.Text.Trim();
            var connectionStringBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();
            // Because `&` is not short-circuit, each check below is evaluated even when isReg is
            // false, but it only fails when isReg is true.
            if (string.IsNullOrEmpty(shopName) & isReg)
            {
                MsgBox.Warning("商家名称不允许为空!", "");
                return null;
            }
            if (string.IsNullOrEmpty(address) & isReg)
            {
                MsgBox.Warning("商家地址不允许为空!", "");
                return null;
            }
            // Only the length is checked: any six characters pass.
            if (code.Length != 6 & isReg)
            {
                MsgBox.Warning("注册验证码格式不正确!", "");
                return null;
            }
            if (!RegexUtility.IsPhoneNumber(acc) & isReg)
            {
                MsgBox.Warning("账套格式不正确!", "");
                return null;
            }
            if (!RegexUtility.CheckPassWord(pwd) & isReg)
            {
                MsgBox.Warning("账套密码格式不正确,\r为六位以上数字与英文的混合密码!", "");
                return null;
            }
            connectionStringBuilder.DataSource = dbIp + (dbPort == "1433" ? "" : "," + dbPort);
            connectionStringBuilder.InitialCatalog = dbName;
            // Default database credentials come from the selected product; the typed credentials
            // replace them when the switch panel is visible.
            var productSelect = regComb.SelectedItem as Product;
            if (productSelect != null)
            {
                connectionStringBuilder.UserID = productSelect.User;
                connectionStringBuilder.Password = productSelect.Pwd;
            }
            if (pnlSwitchDataBase.Visible)
            {
                connectionStringBuilder.UserID = dbAcc;
                connectionStringBuilder.Password = dbPwd;
            }
            // The connection test uses a 2-second timeout so an unreachable server is reported
            // quickly; registration keeps the builder's default.
            if (!isReg) connectionStringBuilder.ConnectTimeout = 2;
            string id = string.Empty;
            string mcode = string.Empty;
            try
            {
                // Probes the database: if the data dictionary lists t_sys_boss, its ID and Code
                // rows are read. Otherwise id and mcode stay empty and the request still goes out.
                var sqlHelper = new MsSqlHelper(connectionStringBuilder.ToString());
                var o = sqlHelper.ExecuteQueryAsSingle(@"SELECT COUNT(0) FROM v_sys_DataDict WHERE TableName='t_sys_boss'",
               CommandType.Text);
                if (int.Parse(o.ToString()) > 0)
                {
                    o = sqlHelper.ExecuteQueryAsSingle(@"SELECT PValue FROM dbo.t_sys_boss WHERE Pkey='ID'",
                        CommandType.Text);
                    if (o != null && o != DBNull.Value)
                        id = o.ToString();
                    o = sqlHelper.ExecuteQueryAsSingle(@"SELECT PValue FROM dbo.t_sys_boss WHERE Pkey='Code'",
                        CommandType.Text);
                    if (o != null && o != DBNull.Value)
                        mcode = o.ToString();
                }
                // In test mode the success message is shown and the item is still built and
                // returned.
                if (!isReg) MsgBox.Information("数据库连接成功!", "");
            }
            catch (Exception err)
            {
                // Any probe failure, including a null count that cannot be parsed, shows the error
                // text and returns null. A null result therefore means the user has already been
                // told.
                MsgBox.Warning(err.Message, "");
                return null;
            }
            // The connection string stored in the request gets a 180-second timeout, unlike the
            // short one used to probe.
            connectionStringBuilder.ConnectTimeout = 180;

            // The shop version sent is the file version of the running executable.
            FileVersionInfo shopVersion =
                  FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            var editShopItem = new ClientJsonShop
            {
                ProductionConnection = connectionStringBuilder.ToString(),
                ProductCode = productSelect.ProductCode.ToString(),
                RemotingAddress = string.Format("http://{0}:{1}", BossContext.Current.Internet, BossContext.Current.Port),
                ClientId = BossContext.Current.Profile.Identity == null ? "" : BossContext.Current.Profile.Identity.Id,
                MerchantCode = mcode,
                MerchantId = id,
                Address = address,
                DataSource = connectionStringBuilder.DataSource,
                DataBaseName = connectionStringBuilder.InitialCatalog,
                Mobile = acc,
                ValidCode = code,
                Pwd = Encrypt.Md5(pwd),
                MerchantName = shopName,
                ShopVer = shopVersion.FileVersion
            };
            // A profile with a non-empty identity id marks the registration as made from inside a
            // signed-in session.
            if (BossContext.Current.Profile.Identity != null && !string.IsNullOrEmpty(BossContext.Current.Profile.Identity.Id))
            {
                editShopItem.ClientId = BossContext.Current.Profile.Identity.Id;
                editShopItem.IsInnerRegist = true;
            }
            return editShopItem;
        }
        void RemoveShop(string shopId)
        {
            // A null result or a non-success code stops here, and the grid is left as it was.
            var result = _clientSer.RemoveShop(shopId);
            if (result == null || result.Code != EvmeTorCode.Success)
            {
                MsgBox.Warning(result == null ? "移除失败" : result.Message, "");
                return;
            }
            picQrc.Image = SR.noPic;
            picQrc.SizeMode = PictureBoxSizeMode.Zoom;
            // LoadDataBaseData returns before its download finishes, so the row count below reads
            // the rows bound before the reload.
            LoadDataBaseData();
            if (productDgv.Rows.Count == 0)
                _selectedIndex = -1;
            MsgBox.Information("移除成功!", "");
        }
        /// <summary>
        /// 清除站点信息
        /// </summary>
        void ClearSelectionViewItem()
        {
            // Empties every detail field and puts back the placeholder image, so no earlier shop's
            // data stays on screen.
            viewAddress.Text = string.Empty;
            viewCode.Text = string.Empty;
            viewCount.Text = string.Empty;
            viewExpiredTime.Text = string.Empty;
            viewInviteCode.Text = string.Empty;
            viewShopRemoteAddress.Text = string.Empty;
            viewShopName.Text = string.Empty;
            viewState.Text = string.Empty;
            viewAddress.Text = string.Empty;
            viewTitle.Text = string.Empty;
            picQrc.Image = SR.noPic;
        }
        /// <summary>
        /// 修改表单配置提交参数
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        ClientJsonShop GetEditViewShopItem(ProductViewItem item)
        {
            // The edit form always uses the typed database credentials and has no test-only mode.
            string dbIp = txtEditShopDbIp.Text.Trim();
            string dbPort = txtEditShopDbPort.Text.Trim();
            string shopName = txtEditShopName.Text.Trim();
            string address = txtEditShopAddress.Text.Trim();
            var connectionStringBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();

            if (string.IsNullOrEmpty(shopName))
            {
                MsgBox.Warning("商家名称不允许为空!", "");
                return null;
            }
            if (string.IsNullOrEmpty(address))
            {
                MsgBox.Warning("商家地址不允许为空!", "");
                return null;
            }
            // The source is built the same way as in GetViewShopItem, so port 1433 is again left
            // out.
            connectionStringBuilder.DataSource = dbIp + (dbPort == "1433" ? "" : "," + dbPort);
            connectionStringBuilder.InitialCatalog = txtEditShopDbName.Text.Trim();
            connectionStringBuilder.UserID = txtEditShopDbAcc.Text.Trim();
            connectionStringBuilder.Password = txtEditShopDbPwd.Text.Trim();
            string id = string.Empty;
            string mcode = string.Empty;
            try
            {
                var sqlHelper = new MsSqlHelper(connectionStringBuilder.ToString());
                var o = sqlHelper.ExecuteQueryAsSingle(@"SELECT COUNT(0) FROM v_sys_DataDict WHERE TableName='t_sys_boss'",
               CommandType.Text);
                if (int.Parse(o.ToString()) > 0)
                {
                    o = sqlHelper.ExecuteQueryAsSingle(@"SELECT PValue FROM dbo.t_sys_boss WHERE Pkey='ID'",
                        CommandType.Text);
                    if (o != null && o != DBNull.Value)
                        id = o.ToString();
                    o = sqlHelper.ExecuteQueryAsSingle(@"SELECT PValue FROM dbo.t_sys_boss WHERE Pkey='Code'",
                        CommandType.Text);
                    if (o != null && o != DBNull.Value)
                        mcode = o.ToString();
                }
                // The database must belong to the shop being edited: its t_sys_boss ID has to
                // equal item.ShopId. When that table is missing, id stays empty and the check
                // fails for any shop with an id.
                if (item.ShopId != id)
                {
                    MsgBox.Warning("数据库不属于该商家,请选择当前商家已绑定的数据库!", "");
                    return null;
                }
            }
            catch (Exception err)
            {
                MsgBox.Warning(err.Message, "");
                return null;
            }
            // As in registration, the saved connection string gets the 180-second timeout.
            connectionStringBuilder.ConnectTimeout = 180;

            FileVersionInfo shopVersion =
                 FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            // Unlike the registration request, this one carries no product code, mobile,
            // validation code or password.
            var editShopItem = new ClientJsonShop
            {
                ProductionConnection = connectionStringBuilder.ToString(),
                RemotingAddress = string.Format("http://{0}:{1}", BossContext.Current.Internet, BossContext.Current.Port),
                ClientId = BossContext.Current.Profile.Identity == null ? "" : BossContext.Current.Profile.Identity.Id,
                MerchantCode = mcode,
                MerchantId = id,
                Address = address,
                DataSource = connectionStringBuilder.DataSource,
                DataBaseName = connectionStringBuilder.InitialCatalog,
                MerchantName = shopName,
                ShopVer = shopVersion.FileVersion
            };
            // Marks the edit as made inside a signed-in session when the identity id is non-empty.
            if (!string.IsNullOrEmpty(BossContext.Current.Profile.Identity.Id))
            {
                editShopItem.ClientId = BossContext.Current.Profile.Identity.Id;
                editShopItem.IsInnerRegist = true;
            }
            return editShopItem;
        }
        #endregion

        #region 控件
        private TabControlEx MainTab;
        private TabPage tabCheck;
        private TabPage tabMain;
        private TabControlEx tabConfigContainer;
        private TabPage tabLoading;
        private TabPage tabServiceConfig;
        private PictureBox picLoading;
        private Label loadingLab;
        private GroupBox wcfGb;
        private Label label4;
        private ButtonEx btnConfig;
        private TextBox txtWcfIp;
        private Label labIp;
        private TextBox txtWcfPort;
        private Label labPort;
        private Label label5;
        private Label nR3;
        private Label label6;
        private Label nR2;
        private Label label9;
        private Label nR1;
        private Label label11;
        private ButtonEx btnChk;
        private Panel navLeft;
        private GroupBox mainGb;
        private Panel navContainer;
        private ToolStrip nav;
        private ToolStripButton homeStripBtn;
        private Label navTitle;
        private ToolStripButton userStripBtn;
        private ToolStripButton netStripBtn;
        private ToolStripButton logoutStripBtn;
        private ToolStripButton aboutStripBtn;
        private TabControlEx tabBoss;
        private TabPage tabDataBase;
        private TabPage tabWx;
        private TabPage tabHome;
        private TabControlEx tabRegContainer;
        private TabPage tabLogin;
        private TabPage tabRegist;
        private TableLayoutPanel loginLayout;
        private Panel loginLayoutPnl;
        private GroupBox loginGb;
        private LinkLabel lnkSwitch;
        private Label label3;
        private TextBox txtLoginValue;
        private TextBox txtLoginName;
        private Label labValue;
        private Label label1;
        private ButtonEx btnLogin;
        private ButtonEx vCodeBtn;
        private LinkLabel lnkRedirect;
        private TableLayoutPanel regLayoutPnl;
        private Panel regPnl;
        private GroupBox registGb;
        private Panel regPnlContainer;
        private GroupBox accGb;
        private GroupBox dbGb;
        private ButtonEx regBtn;
        private Label label2;
        private TextBox txtRegCode;
        private Label label8;
        private TextBox txtRegPwd;
        private Label label7;
        private ButtonEx vCodeRegBtn;
        private TextBox txtRegAcc;
        private Label label12;
        private Label label10;
        private Label label13;
        private LinkLabel lnkReturn;
        private ComboBoxEx regComb;
        private Label label14;
        private TextBox txtRegDbPort;
        private Label label16;
        private TextBox txtRegDbIp;
        private Label label15;
        private TextBox txtRegDbName;
        private Label label17;
        private Panel pnlSwitchDataBase;
        private TextBox txtRegDbPwd;
        private Label label19;
        private TextBox txtRegDbUser;
        private Label label18;
        private LinkLabel regLnkEx;
        private ButtonEx dbCheckBtn;
        private Label label21;
        private Label label20;
        private Label label24;
        private TextBox txtRegShopAddress;
        private Label label25;
        private Label label22;
        private TextBox txtRegShopName;
        private Label label23;
        private GroupBox shopGb;
        private GroupBox databaseGb;
        private Panel pnlShop;
        private Panel pnlQrcContainer;
        private Panel pnlQrc;
        private PictureBox picQrc;
        private Panel pnlShopInfo;
        private Panel pnlGrid;
        private Panel pnlTitle;
        private DataGridView productDgv;
        private Panel pnldgvTitle;
        private Label label37;
        private ButtonEx addBtn;
        private TextBox txtDgvSearch;
        private ToolStripButton accStripBtn;
        /// <summary>
        /// The grid columns are named like the ProductViewItem properties filled in
        /// BindDgvGridView.
        /// </summary>
        private DataGridViewTextBoxColumn Ln;
        private DataGridViewTextBoxColumn ProductName;
        private DataGridViewTextBoxColumn DataBaseInitialCatalog;
        private DataGridViewTextBoxColumn DataSource;
        private DataGridViewTextBoxColumn DataBasePort;
        private DataGridViewTextBoxColumn DataBaseStatus;
        private LinkLabel refreshInviteQrc;
        private LinkLabel lnkCopyQrc;
        private TabControlEx tabShopInfoContainer;
        private TabPage tabShopinfo;
        private LinkLabel inviteCodeCopyLnk;
        private TextBox viewRemotingAddress;
        private TextBox viewShopRemoteAddress;
        private TextBox viewAddress;
        private TextBox viewCount;
        private TextBox viewExpiredTime;
        private TextBox viewInviteCode;
        private TextBox viewCode;
        private TextBox viewShopName;
        private Label label36;
        private ButtonEx rmShopBtn;
        private Label label35;
        private ButtonEx btnModify;
        private Label viewState;
        private Label label34;
        private Label label33;
        private Label label32;
        private Label label31;
        private Label label30;
        private Label label29;
        private Label label28;
        private Label viewTitle;
        private TabPage tabShopEditInfo;
        private Label label47;
        private TextBox txtEditShopDbName;
        private TextBox txtEditShopDbPort;
        private TextBox txtEditShopDbIp;
        private TextBox txtEditShopAddress;
        private TextBox txtEditViewLimitCount;
        private TextBox txtEditViewExpiredTime;
        private TextBox txtEditViewInviteCode;
        private TextBox txtEditViewCode;
        private TextBox txtEditShopName;
        private Label label40;
        private ButtonEx editCancelBtn;
        private TextBox txtEditShopDbPwd;
        private Label label39;
        private TextBox txtEditShopDbAcc;
        private Label label48;
        private Label label38;
        private Label label26;
        private ButtonEx editSaveBtn;
        private Label label41;
        private Label label42;
        private Label label43;
        private Label label44;
        private Label label45;
        private Label label46;
        private Label txtEditViewTitle;
        private TabPage tabAcc;
        private LinkLabel lnkRtHome;
        private PictureBox aboutPic;
        private Panel panel1;
        private PictureBox logoPic;
        private Panel panel2;
        private ContextMenuStrip cmsTray;
        private ToolStripMenuItem tsmiOpen;
        private ToolStripMenuItem tsmiClose;
        /// <summary>
        /// Not readonly: under Mono the constructor puts a new instance in this field, so code must
        /// go through the field rather than keep an earlier reference.
        /// </summary>
        private NotifyIcon niTray;
        private LinkLabel lnkSyncWcfAddress;
        private Label label27;
        private ToolStripButton chkStripBtn;
        #endregion

        #region 成员类
        /// <summary>
        /// A plain holder for the local and remote service settings behind the _config field; its
        /// public fields start empty, except IsEnable, which defaults to true.
        /// </summary>
        class WcfConfig
        {
            /// <summary>
            /// 是否开启WCF本地服务
            /// </summary>
            public bool IsEnable = true;
            /// <summary>
            /// 消息验证地址:
            /// </summary>
            public string ValidateIp;
            /// <summary>
            /// 消息验证端口:
            /// </summary>
            public string ValidatePort;
            /// <summary>
            /// 公网网址
            /// </summary>
            public string Internet;

            public string Ip;

            public string Port;
            /// <summary>
            /// 远程WcfUrlArray
            /// </summary>
            public List<WcfUrl> Urls;
        }
        #endregion
    }
    #region 成员类
    /// <summary>
    /// A named group of remote address maps, held in WcfConfig.Urls.
    /// </summary>
    class WcfUrl
    {
        public string Name;
        /// <summary>
        /// WCF远程地址映射列表
        /// </summary>
        public List<WcfMap> Maps;
    }
    /// <summary>
    /// Pairs one action name with one path.
    /// </summary>
    class WcfMap
    {
        public string Action;
        public string Path;
    }
    #endregion
}
