// Stand-in for the cloud's calls toward a running client: sends one InvokeService request (a
// ServiceInvokeParameter as ClientServiceEntry reads it) to the client's ClientServiceEntry.svc over
// BasicHttpBinding and prints the reply. "message" is IClientRemoteService.SendMessage through it.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SCM.MiddleWare;
using SCM.MiddleWare.ProvideServices;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel;

namespace CloudApi
{
    public static class InvokeCommand
    {
        public static int Run(string[] args)
        {
            var options = new Dictionary<string, string>();
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                options[args[i]] = args[i + 1];
            }
            string Option(string name, string value = null) => options.TryGetValue(name, out var v) ? v : value;
            var url = Option("--url", "http://127.0.0.1:8090/ClientServiceEntry.svc");
            try
            {
                Type service;
                string method;
                JArray arguments;
                if (args[0] == "message")
                {
                    service = typeof(IClientRemoteService);
                    method = nameof(IClientRemoteService.SendMessage);
                    arguments = new JArray(Option("--text", string.Empty));
                }
                else
                {
                    var name = Option("--interface");
                    method = Option("--method");
                    arguments = JArray.Parse(Option("--args", "[]"));
                    service = typeof(IClientServiceEntry).Assembly.GetTypes()
                        .FirstOrDefault(t => t.IsInterface && (t.FullName == name || t.Name == name));
                    if (service == null || method == null)
                    {
                        Console.Error.WriteLine("usage: CloudApi.exe invoke --url URL --interface NAME --method M [--args JSON-ARRAY] [--merchant ID --product CODE] [--operator OP]");
                        Console.Error.WriteLine("       CloudApi.exe message --url URL --text TEXT");
                        return 2;
                    }
                }
                var target = new[] { service }.Concat(service.GetInterfaces()).SelectMany(t => t.GetMethods())
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == arguments.Count);
                if (target == null)
                {
                    Console.Error.WriteLine("{0} has no method {1} taking {2} arguments", service.FullName, method, arguments.Count);
                    return 2;
                }
                var parameter = new ServiceInvokeParameter
                {
                    TypeData = Serialize(service),
                    InvokeName = method,
                    MerchantId = Option("--merchant"),
                    Product = Option("--product"),
                    OperatorCode = Option("--operator"),
                    IsAnonymous = Option("--merchant") == null
                };
                var types = target.GetParameters().Select(p => p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType).ToList();
                for (int i = 0; i < types.Count; i++)
                {
                    parameter.Arguments.Add(new InvokeArgument { ArgumentType = Serialize(types[i]), ArgumentData = arguments[i].ToString(Formatting.None) });
                }
                var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, SendTimeout = TimeSpan.FromMinutes(3) };
                binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                using (var factory = new ChannelFactory<IClientServiceEntry>(binding, new EndpointAddress(url)))
                {
                    var reply = factory.CreateChannel().InvokeService(parameter);
                    Console.WriteLine(JToken.Parse(reply).ToString(Formatting.Indented));
                }
                return 0;
            }
            catch (FaultException ex)
            {
                Console.WriteLine("Fault {0}: {1}", ex.Code == null ? string.Empty : ex.Code.Name, ex.Message);
                return 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: {0}", ex.Message);
                return 1;
            }
        }

        /// <summary>A System.Type as ServiceInvokeParameter carries it (binary serialized).</summary>
        private static byte[] Serialize(Type type)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, type);
                return stream.ToArray();
            }
        }
    }
}
