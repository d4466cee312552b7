/*
 * Starts the client application. It reads the web API and QR addresses from app settings and
 * handles the "clear" and debug arguments. A named mutex then makes sure only one instance runs. A
 * non-administrator launch starts an elevated copy and exits; otherwise MainFrm runs, and the
 * mutex is closed when the application exits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Security.Principal;
using System.Threading;
using SCM.ClientService;
using EvmeTor.ClientBoss.Remoting;
using EvmeTor.Remoting.Service;
using SCM.Core.Base;
using Castle.Windsor;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Description;

namespace EvmeTor.ClientBoss
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            SCM.ClientService.Config.ClientConstant.WebApiAddress = System.Configuration.ConfigurationManager.AppSettings["WebApiAddress"];
            SCM.ClientService.Config.ClientConstant.Weixin_Qrc_Url = System.Configuration.ConfigurationManager.AppSettings["WeixinQrcUrl"];
            if (args != null && args.Length > 0)
            {
                // "clear" must equal a whole argument, case-sensitively; it deletes the UserData
                // folder under the base directory and the stored profile.
                if (args.Contains("clear"))
                {
                    var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserData");
                    if (Directory.Exists(folder)) Directory.Delete(folder, true);
                    SqliteContext.Current.DelProfile("Profile");
                }
            }
            // "DEBUG" is matched case-insensitively anywhere inside any argument, so "-debugmode"
            // also turns on debug logging.
            if (args != null && args.Length > 0 && args.Any(arg => arg.ToUpper().IndexOf("DEBUG") != -1)) ServiceConfig.Current.EnableDebugLog = true;
           
            Thread.CurrentThread.Name = "BossAssistant.v0101001";
            bool createdNew;
            // The mutex is named after Application.ProductName and is owned on creation;
            // createdNew is false when another process already holds that name.
            mutex = new Mutex(true, Application.ProductName, out createdNew);
            if (!createdNew)
            {
                MsgBox.Information("程序已启动，不能重复运行!", "");
                mutex.Close();
                Environment.Exit(0);
            }
            else
            {
                Application.ApplicationExit += Application_ApplicationExit;
                //异常显示
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                var principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                if (!principal.IsInRole(WindowsBuiltInRole.Administrator))
                {

                    // Each argument is wrapped in quotes again, so arguments containing spaces
                    // reach the elevated copy unchanged.
                    ProcessStartInfo psi = new ProcessStartInfo()
                    {
                        UseShellExecute = true,
                        WorkingDirectory = Environment.CurrentDirectory,
                        FileName = Application.ExecutablePath,
                        Arguments = string.Join(" ", args.Select(arg => "\"" + arg + "\"")),
                        Verb = "runas"
                    };
                    try
                    {
                        // The mutex is released first, so the elevated copy (which gets the same
                        // arguments) does not find the program already running.
                        mutex.Close();
                        Process.Start(psi);
                    }
                    catch
                    {
                        // If Process.Start throws, for example when elevation is declined, Main
                        // returns without showing the form.
                        return;
                    }
                    Environment.Exit(0);
                }
                Application.Run(new MainFrm());
            }

        }
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // The catch swallows any error inside this handler, including the case where
                // ExceptionObject is not an Exception.
                var ex = e.ExceptionObject as Exception;
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            catch { }
        }

        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (mutex != null)
                mutex.Close();
        }
        /// <summary>
        /// Held for the whole process lifetime and closed both in Application_ApplicationExit and
        /// on the early-exit paths in Main.
        /// </summary>
        private static Mutex mutex = null;
    }
}
