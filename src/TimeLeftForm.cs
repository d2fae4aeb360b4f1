/*
 * Counts down once per second from the given number of seconds, then runs shutdown for each host
 * in the list with an empty user. Because the user is empty, no IPC connection is made and the
 * current account's rights apply. The label shows the remaining seconds and the host count, and
 * Cancel stops the timer before it can act.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace RemoteOperation
{
	/// <summary>
	/// 倒计时结束后对所有主机执行关机或重启
	/// </summary>
	public class TimeLeftForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTimeLeft;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Timer timer;
		private System.ComponentModel.IContainer components = null;

		private ArrayList hosts;
		private String op;
		private int seconds;

		public TimeLeftForm(ArrayList hosts, String op, int seconds)
		{
			InitializeComponent();
			this.hosts = hosts;
			this.op = op;
			this.seconds = seconds;
			showTimeLeft();
			timer.Start();
		}

		private void showTimeLeft()
		{
			lblTimeLeft.Text = seconds + " 秒后对 " + hosts.Count + " 台主机执行操作";
		}

		// 每秒倒计时，到0时以当前用户身份执行
		private void timer_Tick(object sender, System.EventArgs e)
		{
			// The decrement comes before the check, so seconds = 3 shows 2, 1 and 0 and acts on
			// the third tick, about 3 s after start; a start value of 0 or less acts on the first
			// tick.
			seconds--;
			showTimeLeft();
			if (seconds > 0)
				return ;

			// Stopped first so no further tick fires while the blocking commands run on the UI
			// thread.
			timer.Stop();
			// Every item must be a HostInfomation or the foreach cast throws; per-host results are
			// ignored.
			foreach (HostInfomation host in hosts)
				RemoteOperation.shutdown(host.ipAddress, "", "", op);
			this.Close();
		}

		// 取消
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			timer.Stop();
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblTimeLeft = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblTimeLeft
			// 
			this.lblTimeLeft.Location = new System.Drawing.Point(12, 15);
			this.lblTimeLeft.Name = "lblTimeLeft";
			this.lblTimeLeft.Size = new System.Drawing.Size(220, 20);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(157, 45);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// timer
			// 
			this.timer.Interval = 1000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// TimeLeftForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(244, 80);
			this.Controls.Add(this.lblTimeLeft);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TimeLeftForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "倒计时";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
