/*
 * Returns the hardware address of the first network interface that is up, is not loopback and has
 * a non-empty address, as uppercase hex with no separators.
 */
using System.Linq;
using System.Net.NetworkInformation;

namespace EVMETOR.Core.Utils
{
    /// <summary>
    /// 本机信息
    /// </summary>
    public static class Computer
    {
        /// <summary>
        /// 第一块在用网卡的物理地址
        /// </summary>
        public static string GetMacAddress()
        {
            // First throws InvalidOperationException when no interface meets all three conditions.
            var nic = NetworkInterface.GetAllNetworkInterfaces().First(n => n.OperationalStatus == OperationalStatus.Up
                && n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length > 0);
            return nic.GetPhysicalAddress().ToString();
        }
    }
}
