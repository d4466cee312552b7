/*
 * Handles calls the server makes into the client. The branch list is always empty and activation
 * always reports success. An incoming message replaces the contents of the shared
 * BossContext.Current.Messages list. A background task then raises AlertMessageEvent if anything
 * is subscribed.
 */
using SCM.MiddleWare.ProvideServices;
using System.Collections.Generic;
using SCM.MiddleWare.Models.ClientModel;

namespace SCM.ClientService.Services
{
    /// <summary>
    /// 供服务端调用客户端的相关服务
    /// </summary>
    public class ClientRemoteService: ServiceBase,IClientRemoteService
    {
        /// <summary>
        /// 获取登录用户权限内的店铺列表信息
        /// </summary>
        /// <returns></returns>
        public override IList<BranchShortItem> GetFilterBranches()
        {
            return new List<BranchShortItem>();
        }
        /// <summary>
        /// 让客户端处于激活状态的方法（作用于手动升级）
        /// </summary>
        /// <returns>true：激活成功</returns>
        public bool InvokeClient()
        {
            return true;
        }

        /// <summary>
        /// 接受服务端发送来消息的方法
        /// </summary>
        /// <param name="message">要发送的消息内容</param>
        /// <returns></returns>
        public bool SendMessage(string message)
        {
            // Clearing before adding means the list holds only the latest message, so a second
            // message arriving before the alert fires replaces the first.
            BossContext.Current.Messages.Clear();
            BossContext.Current.Messages.Add(message);
            // The alert runs on a pool thread after a 500 ms pause, so this method returns true at
            // once without waiting for the handler or learning whether it failed.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                System.Threading.Thread.Sleep(500);
                if (BossContext.Current.AlertMessageEvent != null)
                {
                    BossContext.Current.AlertMessageEvent();
                }
            });
            return true;
        }
    }
}
