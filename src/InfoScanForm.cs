/*
 * Builds a fixed report for one IP address. The constructor runs a reverse DNS lookup and a single
 * ping before the form is shown, and both run synchronously on the calling thread.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace RemoteOperation
{
	/// <summary>
	/// 查看主机信息：IP地址、主机名、能否连通
	/// </summary>
	public class InfoScanForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblIP;
		private System.Windows.Forms.Label lblHostName;
		private System.Windows.Forms.Label lblPing;
		private System.Windows.Forms.Button btnOK;

		public InfoScanForm(String ip)
		{
			InitializeComponent();
			lblIP.Text = "IP地址：" + ip;

			// 反向解析失败时主机名为Unknown
			String hostname = "Unknown";
			try
			{
				hostname = Dns.GetHostEntry(ip).HostName;
			}
			catch(Exception) {}
			lblHostName.Text = "主机名：" + hostname;

			bool answered = false;
			try
			{
				// Ping.Send waits at most 1000 ms; a timeout, any status other than Success, or an
				// exception all show as not reachable.
				answered = new Ping().Send(ip, 1000).Status == IPStatus.Success;
			}
			catch(Exception) {}
			lblPing.Text = answered ? "Ping：可以连通" : "Ping：无法连通";
		}

		private void InitializeComponent()
		{
			this.lblIP = new System.Windows.Forms.Label();
			this.lblHostName = new System.Windows.Forms.Label();
			this.lblPing = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblIP
			// 
			this.lblIP.Location = new System.Drawing.Point(12, 12);
			this.lblIP.Name = "lblIP";
			this.lblIP.Size = new System.Drawing.Size(260, 20);
			// 
			// lblHostName
			// 
			this.lblHostName.Location = new System.Drawing.Point(12, 36);
			this.lblHostName.Name = "lblHostName";
			this.lblHostName.Size = new System.Drawing.Size(260, 20);
			// 
			// lblPing
			// 
			this.lblPing.Location = new System.Drawing.Point(12, 60);
			this.lblPing.Name = "lblPing";
			this.lblPing.Size = new System.Drawing.Size(260, 20);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(197, 88);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "关闭";
			// 
			// InfoScanForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 123);
			this.Controls.Add(this.lblIP);
			this.Controls.Add(this.lblHostName);
			this.Controls.Add(this.lblPing);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InfoScanForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "主机信息";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
