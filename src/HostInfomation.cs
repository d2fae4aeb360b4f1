/*
 * Holds one host's name, IP address and MAC address as public strings; the constructor only copies
 * its three arguments.
 */
using System;

namespace RemoteOperation
{
	/// <summary>
	/// 主机信息：主机名、IP地址、MAC地址
	/// </summary>
	public class HostInfomation
	{
		public String hostName;
		public String ipAddress;
		public String macAddress;

		public HostInfomation(String name, String ip, String mac)
		{
			hostName = name;
			ipAddress = ip;
			macAddress = mac;
		}
	}
}
