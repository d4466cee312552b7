/*
 * Runs the shop search box, the link back to the home page, a remote refresh of one shop's WCF
 * address, and the tray icon menu for the boss assistant window. The search filters the downloaded
 * shops and rebinds the grid. It keeps the last handled text in oldTxt so that unchanged text is
 * skipped. Double-clicking the tray icon goes through the same menu handler as the open item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EvmeTor.ClientBoss
{
    using SCM.MiddleWare.Models.ClientModel;
    using EvmeTor.ClientBoss.Common;
	using EVMETOR.Core.Contracts;
	using SCM.ClientService;
	using SCM.MiddleWare.ClientServices;
	using SCM.MiddleWare.Models;

	///<summary>
	///老板助手窗口
	///</summary>
	public partial class MainFrm : Form
    {
        /// <summary>
        /// 门店项搜索事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDgvSearch_TextChanged(object sender, EventArgs e)
        {
            string txt = this.txtDgvSearch.Text.Trim();
            // The text is trimmed before the comparison, so typing "ab " after "ab" does not
            // filter again.
            if (txt != this.oldTxt)
            {
                // The selection and the QR image are reset before the shop check, so they are
                // cleared even when no shops are loaded.
                this._selectedIndex = -1;
                this.picQrc.Image = SR.noPic;
                // When there are no shops, this returns before oldTxt is stored, so the next
                // change to the text is handled again.
                if (BossContext.Current.Shops == null || BossContext.Current.Shops.Count == 0) return;
                if (string.IsNullOrEmpty(txt))
                {
                    // Empty text shows every shop again.
                    this.BindDgvGridView(BossContext.Current.Shops);
                }
                else
                {
                    // IndexOf(string) uses culture-sensitive matching. Every downloaded shop is
                    // searched (not only the rows an earlier search left), by its product's name or
                    // its database name.
                    var products = SCM.ClientService.Model.Product.GetProducts();
                    var ids = BossContext.Current.Shops.Where(w => products.Any(p => p.ProductCode.ToString() == w.ProductCode && p.ChName.IndexOf(txt) != -1) || w.SqlConnectionClient.Database.IndexOf(txt) != -1).Select(s => s.ShopId).ToList();
                    // Matching shop ids are collected first and then used to pick rows from Shops,
                    // so the grid keeps the original shop order.
                    this.BindDgvGridView(BossContext.Current.Shops.Where(w => ids.Contains(w.ShopId)).ToList());
                }
                this.oldTxt = txt;
            }
        }
        /// <summary>
        ///返回门店界面
        /// </summary>
        private void lnkRtHome_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.navLeft.Visible = true;
            this.MainTab.SelectedTab = tabMain;
            this.tabBoss.SelectedTab = tabDataBase;
            this.mainGb.Text = "首页";
            // The grid selection is cleared only when the grid has rows.
            if (productDgv.Rows.Count > 0)
                ClearDgvSelectedState();
            homeStripBtn.Checked = false;
            this.navLeft.Visible = true;
            // The home button is unchecked first and then its click handler is called with null
            // EventArgs.
            homeStripBtn_Click(homeStripBtn, null);
            this.lnkRtHome.Visible = false;
        }
        /// <summary>
        /// 远程搜索同步门店WCF地址
        /// </summary>
        private void lnkSyncWcfAddress_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // No current row, or a row whose bound item is not a ProductViewItem, leads to the
            // warning.
            var prod = productDgv.CurrentRow == null ? null : productDgv.CurrentRow.DataBoundItem as ProductViewItem;
            if (prod == null)
                MsgBox.Warning("请选择待同步的商家！");
            else
            {
                // Only the selected shop's id is sent, together with the remoting address and the
                // product version.
                var result = _clientSer.RefreshWCF(BossContext.Current.RemotingAddress, AppHelper.GetProductVersion(), new List<string>() { prod.ShopId });
                // Only the one success code counts as success; a null result shows a generic retry
                // message.
                if (result == null || result.Code != ServiceStatusCode.采集方法获取数据_成功)
                {
                    MsgBox.Warning(result == null ? "同步失败,稍后重试!" : result.Message);
                }
                else
                {
                    MsgBox.Information("同步成功,重新加载界面数据！");
                    // The selection is reset before the data is reloaded.
                    _selectedIndex = -1;
                    LoadDataBaseData();
                }
            }
        }
        /// <summary>
        /// 退出系统事件
        /// </summary>
        private void cmsTray_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items are told apart by name; any other item does nothing.
            switch (e.ClickedItem.Name)
            {
                case "tsmiOpen":
                    Show();
                    WindowState = FormWindowState.Normal;
                    ShowInTaskbar = true;
                    break;
                case "tsmiClose":
                    bool isQuit = MsgBox.Confirm("确认退出老板助手？\r\n[是]-确认退出;\r\n[否]-取消退出;");
                    // ExitThread ends the message loop of the current thread only after the user
                    // confirms.
                    if (isQuit) Application.ExitThread();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 双击托盘打开窗口
        /// </summary>
        private void niTray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Passes a new event args object for tsmiOpen to reuse the restore branch.
            cmsTray_ItemClicked(cmsTray, new ToolStripItemClickedEventArgs(tsmiOpen));
        }
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
