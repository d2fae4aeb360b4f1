/*
 * Mutable holder for a scan's start IP, end IP and netmask strings, which ScanSettings fills in.
 */
using System;

namespace RemoteOperation
{
	/// <summary>
	/// 扫描范围：起始IP、结束IP、子网掩码
	/// </summary>
	public class IPScanRange
	{
		public String IPFrom;
		public String IPTo;
		public String NetMask;
	}
}
