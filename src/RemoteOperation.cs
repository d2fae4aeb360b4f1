/*
 * Static helpers behind the forms. They build a title string from assembly metadata, send
 * Wake-on-LAN packets, and do remote shutdown, restart or logoff by running net.exe and
 * shutdown.exe as child processes. Every shutdown path goes through execute, which blocks until
 * the child process exits and turns its exit code or any start error into a bool.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Diagnostics;
using System.Configuration;

namespace RemoteOperation
{
	/// <summary>
	/// 远程唤醒、关机、重启和注销
	/// </summary>
	public class RemoteOperation
	{
		// 窗口标题：产品名和版本
		public static String getDialogTitle()
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
			return product.Product + " " + assembly.GetName().Version.ToString();
		}

		// 远程唤醒：向WakeupAddress的9端口发送魔术包，MAC地址无效时返回false
		public static bool wakeup(String mac)
		{
			String[] parts = mac.Split('-');
			if (parts.Length != 6)
				return false;

			byte[] macBytes = new byte[6];
			for (int i=0; i<6; i++)
			{
				// Each group must be exactly two hex digits, so 00-1A-2B-3C-4D-5E passes while a
				// group like 0 or GG fails; AllowHexSpecifier accepts upper or lower case with no
				// 0x prefix.
				if (parts[i].Length != 2 || !byte.TryParse(parts[i], System.Globalization.NumberStyles.AllowHexSpecifier, null, out macBytes[i]))
					return false;
			}

			// 6个0xFF，再接16遍MAC地址，共102字节
			byte[] packet = new byte[102];
			for (int i=0; i<6; i++)
				packet[i] = 0xFF;
			// Copy i lands at offset 6 + i*6, so copy 15 fills bytes 96..101, the last of the 102.
			for (int i=0; i<16; i++)
				Array.Copy(macBytes, 0, packet, 6 + i*6, 6);

			UdpClient client = new UdpClient();
			client.EnableBroadcast = true;
			// The packet goes over UDP to port 9 of the address in the WakeupAddress app setting,
			// not to an address derived from the MAC; a missing or unparsable setting makes
			// IPAddress.Parse throw instead of returning false.
			client.Send(packet, packet.Length, new IPEndPoint(IPAddress.Parse(ConfigurationManager.AppSettings["WakeupAddress"]), 9));
			client.Close();
			return true;
		}

		// 远程关机、重启或注销，op为-s、-r或-l；有用户名时先建立IPC连接
		public static bool shutdown(String ip, String user, String password, String op)
		{
			// A non-empty user first maps \\ip\ipc$ with the given credentials, and a failure
			// there returns before shutdown.exe runs; an empty user skips this, so the current
			// account's rights apply.
			if (user != "" && !execute("net.exe", "use \\\\" + ip + "\\ipc$ " + password + " /user:" + user))
				return false;
			return execute("shutdown.exe", op + " -m \\\\" + ip + " -t 0");
		}

		// 运行命令，退出码为0时成功
		private static bool execute(String fileName, String arguments)
		{
			// Unix上Mono按shell规则拆分参数，反斜杠要加倍才能原样传给程序
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				arguments = arguments.Replace("\\", "\\\\");
			try
			{
				Process process = new Process();
				process.StartInfo.FileName = fileName;
				process.StartInfo.Arguments = arguments;
				// Shell execution is off so the executable starts directly and CreateNoWindow
				// takes effect.
				process.StartInfo.UseShellExecute = false;
				process.StartInfo.CreateNoWindow = true;
				process.Start();
				process.WaitForExit();
				// The caller blocks until the child exits. A missing program or a start error
				// lands in the catch and counts as failure, like any non-zero exit code.
				return process.ExitCode == 0;
			}
			catch(Exception)
			{
				return false;
			}
		}
	}
}
