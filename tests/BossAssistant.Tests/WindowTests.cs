/*
 * Tests MainFrm's private handlers through reflection on a real form whose handle is created but
 * which is never shown. Window builds the form, gives it a LocalClientService and runs
 * InitViewPortalElement. Field and Call reach private members by name. A 100 ms timer closes every
 * other form except WaitingFrm and counts each one as a message box. Pump runs the message loop
 * for results that arrive after a handler returns. Dispose stops the timer and clears the
 * process-wide refresh event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvmeTor.ClientBoss;
using EvmeTor.ClientBoss.Controls;
using SCM.ClientService;
using SCM.ClientService.Model;
using SCM.ClientService.Services.Client;
using SCM.MiddleWare.Models.ClientModel;
using Xunit;

namespace BossAssistant.Tests
{
    /// <summary>
    /// The window's own handlers (MainFrm) on a real, unshown form under xvfb, set up as its Load
    /// sets it up; a timer closes each message box and counts it.
    /// </summary>
    public class WindowTests : IDisposable
    {
        readonly Timer _timer = new Timer { Interval = 100 };
        int _boxes;

        public WindowTests()
        {
            // MainFrm and WaitingFrm are spared, so only message boxes are counted and the waiting
            // form stays open to be checked.
            _timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => !(f is MainFrm) && !(f is WaitingFrm)).ToList().ForEach(f => { _boxes++; f.Close(); });
            _timer.Start();
        }

        public void Dispose()
        {
            _timer.Dispose();
            // BossContext is shared across the process, so a handler left by this form would
            // otherwise reach later tests.
            BossContext.Current.RefreshEvent = null;
        }

        static MainFrm Window()
        {
            var frm = new MainFrm();
            // Reading Handle creates the window handle without showing the form, which the
            // controls and cross-thread Invoke calls need.
            var handle = frm.Handle;
            typeof(MainFrm).GetField("_clientSer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, new LocalClientService());
            Call(frm, "InitViewPortalElement");
            return frm;
        }

        static object Field(MainFrm frm, string name)
        {
            return typeof(MainFrm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
        }

        static object Call(MainFrm frm, string method, params object[] args)
        {
            return typeof(MainFrm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, args);
        }

        /// <summary>Pumps the window's messages until the condition holds or 20 s have passed.</summary>
        static bool Pump(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // The condition is checked once more after the loop, so a success on the last pass
            // still counts.
            return condition();
        }

        [Fact]
        public void Register_WithTheCloudUnreachable_WarnsAndKeepsTheForm()
        {
            var mobile = "13800000701";
            DbValueClient.SetShopKeyValue("Boss.State", "0", SqlServerStub.ConnectionString("okjdv17"));
            using (var frm = Window())
            {
                ((ComboBox)Field(frm, "regComb")).SelectedIndex = 2;
                ((TextBox)Field(frm, "txtRegDbIp")).Text = "127.0.0.1";
                ((TextBox)Field(frm, "txtRegDbPort")).Text = SqlServerStub.Port.ToString();
                ((TextBox)Field(frm, "txtRegAcc")).Text = mobile;
                ((TextBox)Field(frm, "txtRegPwd")).Text = "abc12345";
                ((TextBox)Field(frm, "txtRegCode")).Text = "123456";
                ((TextBox)Field(frm, "txtRegShopName")).Text = "Shop701";
                ((TextBox)Field(frm, "txtRegShopAddress")).Text = "Road 1";

                // Registration runs while the cloud cannot be reached. Exactly one warning box,
                // the filled shop name kept and the main tab not selected together show that the
                // form stays as it was.
                CloudApiStub.Unreachable(() => Call(frm, "regBtn_Click", null, EventArgs.Empty));

                Assert.Equal(1, _boxes);
                Assert.Equal("Shop701", ((TextBox)Field(frm, "txtRegShopName")).Text);
                Assert.NotEqual(Field(frm, "tabMain"), ((TabControl)Field(frm, "MainTab")).SelectedTab);
            }
        }

        [Fact]
        public void ShopList_FailedDownload_HidesTheWaitingFormAndSaysSo()
        {
            CloudApiStub.Start();
            // A profile with an identity but no token; the test expects the shop download to fail.
            BossContext.Current.Profile = new User { Identity = new LocalProfileUser { Id = "x", AppKey = "k", AppSecret = "s", Mobile = "13800000702" } };
            SCM.MiddleWare.EvmeTorContext.Current.Token = null;
            using (var frm = Window())
            {
                Call(frm, "LoadDataBaseData");

                // Pump is used because the box and the hidden waiting form only appear after
                // LoadDataBaseData returns.
                Assert.True(Pump(() => _boxes == 1));
                Assert.True(Pump(() => !Application.OpenForms.OfType<WaitingFrm>().Any(w => w.Visible)));
            }
        }

        [Fact]
        public void CopyQrc_WithRowsButNoCurrentRow_DoesNothing()
        {
            using (var frm = Window())
            {
                var grid = (DataGridView)Field(frm, "productDgv");
                Call(frm, "BindDgvGridView", new List<ViewShopItem>
                {
                    new ViewShopItem { ShopId = "s1", ShopName = "Shop1", ProductCode = "okjdv17", Connection = SqlServerStub.ConnectionString("okjdv17") }
                });
                // Rows remain but there is no current cell, so the copy handler must return
                // without showing a box.
                grid.CurrentCell = null;
                Assert.NotEqual(0, grid.Rows.Count);

                Call(frm, "lnkCopyQrc_LinkClicked", null, null);

                Assert.Equal(0, _boxes);
            }
        }

        [Fact]
        public void ShopList_BoundShorterWithALowerRowSelected_KeepsACurrentRow()
        {
            using (var frm = Window())
            {
                var grid = (DataGridView)Field(frm, "productDgv");
                var shops = new List<ViewShopItem>
                {
                    new ViewShopItem { ShopId = "s1", ShopName = "Shop1", ProductCode = "okdhv15", Connection = SqlServerStub.ConnectionString("okdhv15") },
                    new ViewShopItem { ShopId = "s2", ShopName = "Shop2", ProductCode = "okjdv17", Connection = SqlServerStub.ConnectionString("okjdv17") }
                };
                Call(frm, "BindDgvGridView", shops);
                // Selecting the second row and then binding a one-row list checks that the grid
                // moves its current row to the first row instead of leaving none.
                grid.CurrentCell = grid.Rows[1].Cells[0];

                Call(frm, "BindDgvGridView", shops.Take(1).ToList());

                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal(0, grid.CurrentRow.Index);
            }
        }
    }
}
