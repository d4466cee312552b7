/*
 * Reports that this client is alive: each Execute posts the provider id and a machine identifier
 * to the heartbeat API. It does this only while a profile identity and an access token are both
 * present, and otherwise does nothing. The identifier is a static field, so the first constructor
 * that obtains a value sets it for every later job.
 */
using System;
using SCM.FluentScheduler;
using SCM.ClientService.Model;
using SCM.MiddleWare;
using EVMETOR.Core.Utils;

namespace SCM.ClientService.Jobs
{
    /// <summary>
    /// 心跳任务
    /// </summary>
    public class HeartBeatJob : IJob
    {
        /// <summary>
        /// 错误消息
        /// </summary>
       public  string errorMsg = string.Empty;
        /// <summary>
        /// 初始化
        /// </summary>
       public HeartBeatJob()
       {
           try
           {
               if (string.IsNullOrEmpty(Mac))
               {
                   Mac = Computer.GetMacAddress();
               }       
           }
           catch
           {
               if (string.IsNullOrEmpty(Mac))
               {
                   // If reading the MAC address throws, a random 32-digit hex GUID is used
                   // instead.
                   Mac = Guid.NewGuid().ToString("N");
               }    
           }
          
       }
        /// <summary>
        /// 发送心跳
        /// </summary>
        public void Execute()
        {
            if (BossContext.Current.Profile.Identity != null && EvmeTorContext.Current.Token != null)
            {
                var parm = new {
                    ProviderId = BossContext.Current.Profile.Identity.Id,
                    Mac = Mac
                };
                OauthWebClient.OAuthPost("api/clients/provider/heartBeat", parm);
            }
        }

        static string Mac = string.Empty;
    }
}
