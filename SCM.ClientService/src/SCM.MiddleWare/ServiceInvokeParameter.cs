/*
 * Describes one remote service call as a data contract. The service type and each argument type
 * travel as BinaryFormatter bytes, and argument values travel as strings, alongside the method
 * name and caller details. GetServiceType and GetArgumentType turn those bytes back into a Type,
 * so TypeData and ArgumentType must hold a serialized Type before either is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace SCM.MiddleWare
{
    /// <summary>
    /// 服务调用参数
    /// </summary>
    [DataContract]
    public class ServiceInvokeParameter
    {
        /// <summary>
        /// 服务接口类型(System.Type的二进制序列化)
        /// </summary>
        [DataMember]
        public byte[] TypeData { get; set; }

        [DataMember]
        public string InvokeName { get; set; }

        [DataMember]
        public List<InvokeArgument> Arguments { get; set; }

        [DataMember]
        public bool IsAnonymous { get; set; }

        [DataMember]
        public string MerchantId { get; set; }

        [DataMember]
        public string OperatorCode { get; set; }

        [DataMember]
        public string Product { get; set; }

        public ServiceInvokeParameter()
        {
            Arguments = new List<InvokeArgument>();
        }

        public Type GetServiceType()
        {
            using (var stream = new MemoryStream(TypeData))
            {
                // The as cast gives null instead of throwing when the bytes deserialize to
                // something other than a Type; a null TypeData makes the MemoryStream constructor
                // throw.
                return new BinaryFormatter().Deserialize(stream) as Type;
            }
        }
    }

    /// <summary>
    /// 服务方法参数
    /// </summary>
    [DataContract]
    public class InvokeArgument
    {
        /// <summary>
        /// 参数类型(System.Type的二进制序列化)
        /// </summary>
        [DataMember]
        public byte[] ArgumentType { get; set; }

        /// <summary>
        /// 参数值(JSON)
        /// </summary>
        [DataMember]
        public string ArgumentData { get; set; }

        /// <summary>
        /// 参数类型
        /// </summary>
        /// <param name="serviceName">所属服务名称</param>
        public Type GetArgumentType(string serviceName)
        {
            using (var stream = new MemoryStream(ArgumentType))
            {
                return new BinaryFormatter().Deserialize(stream) as Type;
            }
        }
    }
}
