/*
 * Same credential dialog as UserSelectForm, but " -f" is appended to op, so "-s" becomes "-s -f".
 */
using System;

namespace RemoteOperation
{
	/// <summary>
	/// 强制关机、强制重启：同UserSelectForm，加-f参数
	/// </summary>
	public class FUserForm : UserSelectForm
	{
		public FUserForm(String ip, String op) : base(ip, op + " -f")
		{
		}
	}
}
