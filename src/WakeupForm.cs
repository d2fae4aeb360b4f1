/*
 * Lets the user type one MAC address and send a wake packet for it. The dialog stays open after
 * each attempt so several addresses can be tried in turn, and only Close or Escape ends it.
 */
using System;
using System.Windows.Forms;

namespace RemoteOperation
{
	/// <summary>
	/// 远程开机：输入MAC地址唤醒主机
	/// </summary>
	public class WakeupForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMac;
		private System.Windows.Forms.TextBox tbMac;
		private System.Windows.Forms.Button btnWakeup;
		private System.Windows.Forms.Button btnClose;

		public WakeupForm()
		{
			InitializeComponent();
		}

		// 唤醒
		private void btnWakeup_Click(object sender, System.EventArgs e)
		{
			String mac = tbMac.Text.Trim();
			if (mac == "")
			{
				MessageBox.Show("请输入MAC地址","远程开机");
				return ;
			}
			// False means the text failed the six hex-pair check in wakeup; true only means the
			// packet was sent, not that a host woke.
			if (RemoteOperation.wakeup(mac))
				MessageBox.Show("唤醒数据包已发送","远程开机");
			else
				MessageBox.Show("MAC地址无效，格式如 00-1A-2B-3C-4D-5E","远程开机");
		}

		private void InitializeComponent()
		{
			this.lblMac = new System.Windows.Forms.Label();
			this.tbMac = new System.Windows.Forms.TextBox();
			this.btnWakeup = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMac
			// 
			this.lblMac.Location = new System.Drawing.Point(12, 15);
			this.lblMac.Name = "lblMac";
			this.lblMac.Size = new System.Drawing.Size(60, 20);
			this.lblMac.Text = "MAC地址";
			// 
			// tbMac
			// 
			this.tbMac.Location = new System.Drawing.Point(78, 12);
			this.tbMac.Name = "tbMac";
			this.tbMac.Size = new System.Drawing.Size(160, 21);
			// 
			// btnWakeup
			// 
			this.btnWakeup.Location = new System.Drawing.Point(82, 45);
			this.btnWakeup.Name = "btnWakeup";
			this.btnWakeup.Size = new System.Drawing.Size(75, 23);
			this.btnWakeup.Text = "唤醒";
			this.btnWakeup.Click += new System.EventHandler(this.btnWakeup_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(163, 45);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = "关闭";
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// WakeupForm
			// 
			this.AcceptButton = this.btnWakeup;
			this.CancelButton = this.btnClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(252, 80);
			this.Controls.Add(this.lblMac);
			this.Controls.Add(this.tbMac);
			this.Controls.Add(this.btnWakeup);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WakeupForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "远程开机";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
