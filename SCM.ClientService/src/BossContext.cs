/*
 * Holds client-wide state (user profile, service address, shop list) and checks each shop's
 * database in the background. StartValidateDataBase queues the shops under a static lock and
 * starts at most one thread-pool worker. The worker takes shops one at a time, pings the shop's
 * SQL Server, writes identifying key/values into it, and marks the matching entry in Shops as
 * Normal or Fault. When the queue is empty, the worker clears its flag and raises RefreshEvent
 * once.
 */
using Newtonsoft.Json;
using SCM.Core.Security;
using SCM.Core.Utility;
using SCM.MiddleWare.Models.ClientModel;
using EVMETOR.Core.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ViewDatabaseState = SCM.MiddleWare.Models.ClientModel.ViewDatabaseState;

namespace SCM.ClientService
{
    public class BossContext
    {
        public RefreshCallBackHandle RefreshEvent;
        public AlertDialogMessageHandle AlertMessageEvent;
        public User Profile { set; get; }
        public string Port { get; set; }
        public string Internet { set; get; }
        public string Version { set; get; }
        public string RemotingAddress
        {
            get
            {
                if (!string.IsNullOrEmpty(Internet) && !string.IsNullOrEmpty(Port))
                {
                    return string.Format("http://{0}:{1}", Internet, Port);
                }
                return string.Empty;

            }
        }
        public IList<ViewShopItem> Shops { get; set; }
        public List<string> Messages = new List<string>();
        /// <summary>
        /// Static, so every instance shares it; it guards the queue, the _isWorking flag and the
        /// raising of RefreshEvent.
        /// </summary>
        private static object _lock = new object();
        /// <summary>
        /// True while a worker is running, so StartValidateDataBase starts at most one worker at a
        /// time.
        /// </summary>
        private bool _isWorking = false;
        private Queue<ViewShopItem> _workingQueue = new Queue<ViewShopItem>();

        public BossContext()
        {
            Profile = new User();
        }

        /// <summary>
        /// Creates the shared instance through Singleton on the first read and returns that same
        /// instance afterwards.
        /// </summary>
        public static BossContext Current
        {
            get
            {
                if (Singleton<BossContext>.Instance == null)
                {
                    Singleton<BossContext>.Instance = new BossContext();
                }
                return Singleton<BossContext>.Instance;
            }
        }

        /// <summary>
        /// 启动工作线程
        /// </summary>
        public void StartValidateDataBase()
        {
            // With Shops null or empty nothing is queued and no worker starts.
            if (Shops != null && Shops.Count > 0)
            {
                lock (_lock)
                {
                    Shops.ToList().ForEach((ViewShopItem shop) =>
                    {
                        // The queued item comes from JsonUtility rather than being the Shops entry
                        // itself, so the worker looks the live entry up by ShopId to set its
                        // state.
                        ViewShopItem item = JsonUtility.DeserializeObject<ViewShopItem>(shop);
                        _workingQueue.Enqueue(item);
                    });

                    // A running worker rechecks the queue count under this lock, so shops added
                    // while it runs are handled without a second worker.
                    if (!_isWorking)
                    {
                        _isWorking = true;
                        System.Threading.ThreadPool.QueueUserWorkItem(
                                new WaitCallback((args) => CheckConnectionDatabaseConnectionState()), null);
                    }
                }
            }

        }

        /// <summary>
        /// 检查BOSS数据的状态
        /// </summary>
        private void CheckConnectionDatabaseConnectionState()
        {
            bool working;
            do
            {
                ViewShopItem shop = null;
                lock (_lock)
                {
                    shop = _workingQueue.Dequeue();
                }

                if (shop != null)
                {
                    try
                    {
                        // The 3-second timeout makes an unreachable database fail quickly into the
                        // catch, which marks the shop Fault.
                        MsSqlHelper helper = new MsSqlHelper(shop.Connection) { CommandTimeout = 3 };
                        helper.ExecuteNonQuery("select 1", System.Data.CommandType.Text);

                        // Only ExpiredTime is stored AES-encrypted (as "ECode"); the other keys
                        // are written as plain values.
                        string ecode = AesSecurity.AESEncrypt(shop.ExpiredTime);
                        DbValueClient.SetShopKeyValue("ECode", ecode, shop.Connection);
                        DbValueClient.SetShopKeyValue("ID", shop.ShopId, shop.Connection);
                        DbValueClient.SetShopKeyValue("AccID", shop.AccId, shop.Connection);
                        DbValueClient.SetShopKeyValue("Code", shop.ShopNo, shop.Connection);
                        DbValueClient.SetShopKeyValue("PCode", shop.ProductCode, shop.Connection);
                        DbValueClient.SetShopKeyValue("ICode", shop.InviteCode, shop.Connection);

                        // Written after every other key, so any failure earlier in this block
                        // leaves "Boss.State" unset and the shop marked Fault.
                        DbValueClient.SetShopKeyValue("Boss.State", "1", shop.Connection);

                        if (Shops.Count > 0)
                        {
                            var match = Shops.FirstOrDefault(f => f.ShopId == shop.ShopId);
                            // A shop no longer in the list (replaced while queued) has no row to mark.
                            if (match != null)
                            {
                                match.ViewState = ViewDatabaseState.Normal;
                            }
                        }
                    }
                    catch
                    {
                        // Every exception from the ping or any key write lands here; the shop is
                        // marked Fault and the loop moves on to the next shop.
                        if (Shops.Count > 0)
                        {
                            var match = Shops.FirstOrDefault(f => f.ShopId == shop.ShopId);
                            if (match != null)
                                match.ViewState = ViewDatabaseState.Fault;
                        }

                    }
                }

                // The empty queue is seen and the flag cleared in one step, so a shop queued
                // meanwhile either is taken by this loop or starts a new worker.
                lock (_lock)
                {
                    working = _isWorking = _workingQueue.Count > 0;
                }
            } while (working);

            // Raised under _lock on the worker thread, so a StartValidateDataBase call from
            // another thread waits until the handler returns.
            lock (_lock)
            {
                if (RefreshEvent != null)
                    RefreshEvent();
            }
        }
    }
}
