/*
 * Builds the Castle Windsor container once, works out the local port, and opens two WCF hosts on
 * localhost at that port. One is a BasicHttpBinding endpoint for IClientServiceEntry at
 * ClientServiceEntry.svc; the other is a WebHttpBinding endpoint for IRemoteService under remote.
 * RegistService returns false when no port can be found, throws if a host fails to open, and
 * otherwise returns true. Each call first shuts down the hosts from the previous one, and
 * CloseServices can also be called on its own to stop both hosts.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using EvmeTor.ClientBoss.Remoting;
using EvmeTor.Remoting.Service;
using SCM.ClientService;
using SCM.ClientService.Services;
using SCM.ClientService.Services.Boss;
using SCM.ClientService.Services.Client;
using SCM.ClientService.Services.NPop;
using SCM.ClientService.Services.Pop;
using SCM.MiddleWare;
using SCM.MiddleWare.ClientServices;

namespace EvmeTor.ClientBoss.Managers
{
    /// <summary>
    /// 本地服务宿主:对象容器,云端调用入口(ClientServiceEntry.svc)和回调检测服务(/remote)
    /// </summary>
    public class HostManager
    {
        /// <summary>
        /// Single, eagerly created instance shared through Current; the two host fields are its
        /// only state.
        /// </summary>
        private static readonly HostManager _current = new HostManager();
        private ServiceHost _entryHost;
        private WebServiceHost _remoteHost;

        public static HostManager Current
        {
            get { return _current; }
        }

        /// <summary>
        /// 注册服务并在当前端口打开服务宿主,没有端口时返回false
        /// </summary>
        public bool RegistService()
        {
            // Built only by the first call that finds no container; later calls keep the existing
            // one.
            if (EvmeTorContext.Current.Container == null)
            {
                EvmeTorContext.Current.Container = new WindsorObjectContainer(CreateContainer());
            }
            var port = BossContext.Current.Port;
            // With no port in BossContext, the stored Address setting supplies it: an Address on
            // port 8080 sets Internet to its host and Port to "8080". With no Address, the method
            // returns false without opening anything.
            if (string.IsNullOrEmpty(port))
            {
                string address = SqliteContext.Current.GetValue("Address");
                if (string.IsNullOrEmpty(address)) return false;
                var uri = new Uri(address);
                BossContext.Current.Internet = uri.Host;
                BossContext.Current.Port = port = uri.Port.ToString();
            }
            // Closes or aborts the hosts from an earlier call so the port can be bound again.
            CloseServices();
            var baseAddress = string.Format("http://localhost:{0}/", port);

            _entryHost = new ServiceHost(typeof(ClientServiceEntry), new Uri(baseAddress));
            _entryHost.AddServiceEndpoint(typeof(IClientServiceEntry),
                new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, "ClientServiceEntry.svc");
            _remoteHost = new WebServiceHost(typeof(RemoteService), new Uri(baseAddress + "remote"));
            _remoteHost.AddServiceEndpoint(typeof(IRemoteService), new WebHttpBinding(), "");

            // Mono's ServiceHost.Open leaves an ambient transaction on the opening thread, which
            // SQLite connections then enlist in (and lock the profile store), so the hosts are
            // opened on a thread of their own.
            Exception error = null;
            var opener = new Thread(() =>
            {
                try
                {
                    _entryHost.Open();
                    _remoteHost.Open();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            opener.Start();
            // Join blocks the caller until both hosts are open or one fails. A failure is rethrown
            // here, and the hosts stay in the fields until the next CloseServices aborts them.
            opener.Join();
            if (error != null) throw error;
            return true;
        }

        /// <summary>
        /// 关闭服务宿主
        /// </summary>
        public void CloseServices()
        {
            foreach (ServiceHostBase host in new ServiceHostBase[] { _entryHost, _remoteHost })
            {
                if (host == null) continue;
                // Only an opened host is closed gracefully; created or faulted hosts are aborted,
                // since Close on a faulted host throws.
                if (host.State == CommunicationState.Opened) host.Close();
                else host.Abort();
            }
            // Cleared so that repeated calls do nothing.
            _entryHost = null;
            _remoteHost = null;
        }

        private static IWindsorContainer CreateContainer()
        {
            var container = new WindsorContainer();
            // The interceptors are transient. The local client and SMS services use Windsor's
            // default singleton lifestyle, and DatabaseHelper, named "DataBase", is transient.
            container.Register(
                Component.For<LocalLoggerInterceptor>().LifestyleTransient(),
                Component.For<WcfLoggerInterceptor>().LifestyleTransient(),
                Component.For<ILocalClientService>().ImplementedBy<LocalClientService>().Interceptors<LocalLoggerInterceptor>(),
                Component.For<ILocalSmSService>().ImplementedBy<LocalSmSService>().Interceptors<LocalLoggerInterceptor>(),
                Component.For<IDatabaseHelper>().ImplementedBy<DatabaseHelper>().Named("DataBase").LifestyleTransient());
            // Each cloud-called service is proxied for all its interfaces, so the instance
            // ClientServiceEntry resolves is still an IProductBusiness and has the invoked method
            // by name.
            var services = new[]
            {
                typeof(ClientRemoteService), typeof(BossClientService), typeof(KpiClientService),
                typeof(BusinessStatisticsClientService), typeof(MemberService), typeof(BusinessMonitoringService),
                typeof(ClientAnalyzeService), typeof(ClientDescisionService), typeof(ClientMonitorService),
                typeof(NPopClientCommonService), typeof(ClientPopService)
            };
            foreach (var service in services)
            {
                container.Register(Component.For(service.GetInterfaces()).ImplementedBy(service)
                    .Interceptors<WcfLoggerInterceptor>().LifestyleTransient());
            }
            return container;
        }
    }
}
