/*
 * Builds the main window's view: it attaches the form, tray, grid and tab handlers, binds the
 * product combo box, and rebuilds the shop grid whenever BossContext raises RefreshEvent. Picking
 * a grid row, whether by click or by arrow key, runs productDgv_SelectionChanged. That handler
 * finds the shop by ShopId in BossContext.Current.Shops, fills the detail panel, checks the
 * callback address, database state and a live ping, and loads the QR image on a background task.
 * The selection fields _currentRow, _selectedIndex, _isClearSelection and _isAllowAutoSelection
 * are shared with ClearDgvSelectedState. Timer ticks and refresh callbacks reach the controls
 * through ThreadInvoke.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using SCM.MiddleWare.ClientServices; 
using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.ClientModel;
using EvmeTor.ClientBoss.Common;
using SCM.ClientService;
using EvmeTor.ClientBoss.Remoting;
using EvmeTor.ClientBoss.Controls;
using SCM.ClientService.Model;
using System.Drawing;
using EvmeTor.Remoting.Service;

namespace EvmeTor.ClientBoss
{
    public  partial class MainFrm : Form
    {
        private static MainFrm _pFrm = null;
        /// <summary>
        /// 初始化界面元素
        /// </summary>
        private void InitViewPortalElement()
        {
            // Handlers are only attached here, so calling InitViewPortalElement a second time
            // would attach each one again and make it fire twice per event.
            FormClosing += MainFrm_FormClosing;
            SizeChanged += MainFrm_SizeChanged;
            cmsTray.ItemClicked += cmsTray_ItemClicked;
            // Starts from the form itself, so every TextBox already in the control tree gets
            // Enter-as-Tab handling; controls added later are not covered.
            BindControl(this);

            _timer.Tick += _timer_Tick;

            BindComboxItem();

            // The callback first closes the waiting dialog, then rebuilds the grid through
            // ThreadInvoke, so it can be raised from any thread.
            BossContext.Current.RefreshEvent = () =>
            {
                WaitingFrm.HideFrm();
                ThreadInvoke(RefreshDatabaseGridView);
            };
            productDgv.RowPostPaint += productDgv_RowPostPaint;
            productDgv.CellClick += productDgv_CellClick;
            productDgv.KeyUp += productDgv_KeyUp;

            // Focusing the account box empties both the account and password fields and shows the
            // account text in plain form.
            txtEditShopDbAcc.GotFocus += (s, e) =>
            {
                txtEditShopDbAcc.UseSystemPasswordChar = false;
                txtEditShopDbAcc.Text = string.Empty;
                txtEditShopDbPwd.Text = string.Empty;
            };
            tabShopInfoContainer.SelectedIndexChanged += (s, e) =>
            {
                // Selecting any tab other than the edit tab masks the account box again.
                if (tabShopInfoContainer.SelectedTab.Name != "tabShopEditInfo") txtEditShopDbAcc.UseSystemPasswordChar = true;
            };
        }

        private void productDgv_KeyUp(object sender, KeyEventArgs e)
        {
            // Arrow keys move the current row without a click, so the selection refresh is forced
            // here; null arguments are fine because the handler never reads them.
            if (e.KeyData == Keys.Down || e.KeyData == Keys.Up) productDgv_SelectionChanged(null, null);
        }

        private void productDgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report RowIndex -1 and are ignored.
            if (e.RowIndex < 0) return;
            productDgv_SelectionChanged(null, null);
        }

        void productDgv_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // Each row's status cell is recolored on paint by exact match against three status
            // texts; any other text keeps its current color.
            DataGridViewCell pCell = productDgv.Rows[e.RowIndex].Cells["DataBaseStatus"];
            if (pCell.Value.ToString() == "连接正常")
            {
                pCell.Style.ForeColor = Color.DarkGreen;
            }
            else if (pCell.Value.ToString() == "正验证中...")
            {
                pCell.Style.ForeColor = SystemColors.ControlDarkDark;
            }
            else if (pCell.Value.ToString() == "连接异常")
            {
                pCell.Style.ForeColor = Color.Red;
            }
        }

        void productDgv_SelectionChanged(object sender, EventArgs e)
        {
            // When the current row is the one already shown, the panel stays as it is, so clicking
            // the same row again neither pings nor reloads the QR image.
            if (productDgv.CurrentRow != null && productDgv.CurrentRow == _currentRow)
                return;
            // The panel is cleared before the checks below, so every early return leaves the
            // detail view empty.
            ClearSelectionViewItem();
            if (productDgv.CurrentRow != null)
            {
                // ClearDgvSelectedState sets this flag while it unbinds the grid, so selection
                // events raised then only reset _selectedIndex.
                if (_isClearSelection)
                {
                    _selectedIndex = -1;
                    return;
                }
                // _currentRow is left unchanged here, so a later event on the same row passes the
                // guard above and is handled again.
                if (!_isAllowAutoSelection)
                {
                    return;
                }
                // The row is recorded before the shop lookup, so if no shop matches, the guard
                // still skips this row the next time.
                _currentRow = productDgv.CurrentRow;
                var pItem = productDgv.CurrentRow.DataBoundItem as ProductViewItem;
                if (pItem != null && BossContext.Current.Shops != null)
                {
                    // The first shop with a matching ShopId is used; with no match the tab still
                    // switches but the panel stays empty.
                    var shopItem = BossContext.Current.Shops.FirstOrDefault(s => s.ShopId == pItem.ShopId);
                    tabShopInfoContainer.SelectedTab = tabShopinfo;
                    if (shopItem != null)
                    {
                        //显示信息
                        viewTitle.Text = pItem.ProductName;
                        viewShopRemoteAddress.Text = shopItem.RemotingAddress;
                        viewCode.Text = shopItem.ShopNo;
                        viewCount.Text = string.Format("{0}人", shopItem.WeiXinUserLimitCount);
                        viewExpiredTime.Text = Convert.ToDateTime(shopItem.ExpiredTime).ToString("yyyy-MM-dd");
                        viewInviteCode.Text = shopItem.InviteCode;
                        viewAddress.Text = shopItem.ShopAddress;
                        viewShopName.Text = shopItem.ShopName;
                        viewState.Text = string.Empty;
                        //测试远程状态
                        viewRemotingAddress.Text = string.Format("http://{0}:{1}", BossContext.Current.Internet,
                            BossContext.Current.Port);

                        if (viewRemotingAddress.Text != viewShopRemoteAddress.Text)
                        {
                            viewState.Text = "服务调用地址不一致";
                            viewState.ForeColor = Color.Red;
                        }
                        else
                        {
                            //数据库状态
                            if (shopItem.ViewState == ViewDatabaseState.Disabled)
                            {
                                viewState.Text = "数据库连接异常";
                                viewState.ForeColor = Color.Red;
                            }
                            else
                            {
                                // The ping goes to the same base address plus /remote/invoke, and
                                // its result is awaited inline before the status label changes.
                                string pingUrl = string.Format("http://{0}:{1}/remote/invoke", BossContext.Current.Internet, BossContext.Current.Port);
                                var pingRes = _clientSer.CheckCurrentRemotingServiceState(pingUrl);
                                // A null response is handled the same way as any non-success code.
                                if (pingRes == null || pingRes.Code != EvmeTorCode.Success)
                                {
                                    viewState.Text = "回调地址无法访问,请设置网络!";
                                    viewState.ForeColor = Color.Red;
                                }
                                else
                                {
                                    viewState.Text = "连接正常";
                                    viewState.ForeColor = Color.DarkGreen;
                                }
                            }
                        }
                        // The panel was cleared above, so the QR code loads again in the background.
                        Task.Factory.StartNew(() =>
                        {
                            //获取二维码
                            LoadQrcImg(pItem, shopItem, false);
                        }); 
                        // _selectedIndex is only updated when a shop was found and shown.
                        _selectedIndex = productDgv.CurrentRow.Index;
                    }
                }
            }
        }

        /// <summary>
        /// 刷新数据库列表
        /// </summary>
        private void RefreshDatabaseGridView()
        {
            // Pending messages are processed first; the grid is then unbound, so it stays empty
            // when Shops is null or has no items.
            Application.DoEvents();
            productDgv.DataSource = null;
            if (BossContext.Current.Shops != null && BossContext.Current.Shops.Count > 0)
            {
                BindDgvGridView(BossContext.Current.Shops);
            }
        }
        #region  窗体UI操作辅助

        /// <summary>
        /// 添加快捷键操作
        /// </summary>
        /// <param name="pControl"></param>
        private void BindControl(Control pControl)
        {
            // Recurses through all child controls, attaching the KeyPress handler to each TextBox
            // it reaches.
            TextBox pTextBox = pControl as TextBox;
            if (pTextBox != null)
            {
               pTextBox.KeyPress+=new KeyPressEventHandler(TextBox_KeyPress);
            }
            if (pControl.HasChildren)
            {
                foreach (Control pChildControl in pControl.Controls)
                {
                    BindControl(pChildControl);
                }
            }
        }
        /// <summary>
        /// 按下回车键，就模拟按下Tab键，转换到下一个TextBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Sending Tab moves focus to the next control in tab order.
                SendKeys.Send("{TAB}");
            }
        }

        #region 获取验证码

        private void EnableTimer()
        {
            // Both send buttons stay disabled until _timer_Tick's final tick enables them again.
            vCodeRegBtn.Enabled = vCodeBtn.Enabled = false;
            _timer.Start();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // _countdown counts down the seconds; at 1 or less the buttons come back and it is reset
            // to 60 for the next send.
            if (_countdown <= 1)
            {
                // Trace starting from 60: the first tick shows "59", and the tick that starts at 2
                // shows "01". The next tick, at 1, enables the buttons and resets the count, so
                // one full cycle takes 60 ticks.
                ThreadInvoke(() =>
                {
                    vCodeRegBtn.Enabled = vCodeBtn.Enabled = true;
                    vCodeRegBtn.Text = vCodeBtn.Text = "发送验证码";
                    _timer.Stop();
                    _countdown = 60;
                });
            }
            else
            {
                _countdown--;
                ThreadInvoke(() =>
                {
                    vCodeRegBtn.Enabled = vCodeBtn.Enabled = false;
                    // The "00" format pads to two digits, so 5 shows as "05".
                    vCodeRegBtn.Text = vCodeBtn.Text = string.Format("剩余{0}秒重发", _countdown.ToString("00"));
                });
            }
        }
        #endregion

        public void ThreadInvoke(Action action)
        {
            // From a non-UI thread, Invoke blocks the caller until the nested call runs on the UI
            // thread, where InvokeRequired is false and the action runs.
            if (InvokeRequired)
                Invoke(new Action(() => {
                    ThreadInvoke(action);
                }));
            else
                action.Invoke();
        }
        /// <summary>
        /// 绑定ComBox数据
        /// </summary>
        private void BindComboxItem()
        {
            var products =Product.GetProducts();
            // Nothing is bound when GetProducts returns an empty list. The database name is then
            // set directly from the first product rather than left to the SelectedIndexChanged
            // handler.
            if (products.Count > 0)
            {
                regComb.DataSource = products;
                regComb.DisplayMember = "ChName";
                regComb.SelectedIndexChanged += regComb_SelectedIndexChanged;
                regComb.SelectedIndex = 0;
                txtRegDbName.Text = products.First().DataBaseName;
            }
        }
        /// <summary>
        /// 数据库选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void regComb_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = regComb.SelectedItem as Product;
            // A null or non-Product selection leaves the database name unchanged.
            if (item != null) txtRegDbName.Text = item.DataBaseName;
        }
        /// <summary>
        /// 关闭窗体事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the form is already hidden, the close goes ahead without any prompt.
            if (!Visible) return;
            // Tray hiding is only offered when a profile identity with a non-empty Id exists;
            // otherwise the process exits at once.
            if (BossContext.Current.Profile.Identity != null && !string.IsNullOrEmpty(BossContext.Current.Profile.Identity.Id))
            {
                //是否第一次关闭
                var firstCloseFlg = SqliteContext.Current.GetValue("IsMini");
                // An empty "IsMini" value means the user has not chosen yet. Yes stores "true" and
                // hides to the tray, while No hides the form and exits the process from a
                // background task. Once "IsMini" is set, every later close goes straight to the
                // tray.
                if (string.IsNullOrEmpty(firstCloseFlg))
                {
                    if (MsgBox.Confirm("助手默认隐藏到系统托盘，双击即可恢复助手界面？\r[是]--将会保存设置\r[否]--将会直接退出程序", ""))
                    {
                        SqliteContext.Current.SetKeyValue("IsMini", "true");
                        ShowInTaskbar = false;
                        Visible = false;
                        niTray.Visible = true;
                        // Cancelling the close keeps the form alive, so the tray icon can restore
                        // it later.
                        e.Cancel = true;
                    }
                    else
                    {
                        Visible = false;
                        Task.Factory.StartNew(() =>
                        {
                            Environment.Exit(0);
                        });
                    }
                }
                else
                {
                    ShowInTaskbar = false;
                    Visible = false;
                    niTray.Visible = true;
                    e.Cancel = true;
                }
            }
            else
                Environment.Exit(0);

        }

        /// <summary>
        /// 处理窗体最小化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainFrm_SizeChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                ShowInTaskbar = false;
                niTray.Visible = true;
                // Minimizing hides the window into the tray and shows a balloon tip for 2000 ms.
                niTray.ShowBalloonTip(2000, "Fabrikam老板助手", "双击即可恢复老板助手界面", ToolTipIcon.Info);
                Visible = false;
            }
        }

        private void ClearDgvSelectedState()
        {

            // The flag is true only while these steps run, so the selection events they raise do
            // nothing beyond resetting _selectedIndex.
            _isClearSelection = true;
            productDgv.CurrentCell = null;
            if (productDgv.CurrentRow != null) productDgv.CurrentRow.Selected = false;
            productDgv.ClearSelection();
            productDgv.DataSource = null;
            _isClearSelection = false;
        }
        #endregion
    }
}
