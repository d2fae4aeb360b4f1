/*
 * Asks for a target IP for the operation named in the public, read-only tbOperation box, which a
 * caller sets to choose the operation. OK maps that text to a shutdown.exe switch and passes the
 * IP to UserSelectForm for credentials.
 */
using System;
using System.Windows.Forms;

namespace RemoteOperation
{
	/// <summary>
	/// 远程关机、重启、注销：输入IP地址
	/// </summary>
	public class ShutOrRebootForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblOperation;
		public System.Windows.Forms.TextBox tbOperation;
		private System.Windows.Forms.Label lblIP;
		private System.Windows.Forms.TextBox tbIP;
		private System.Windows.Forms.Button btnOK;

		public ShutOrRebootForm()
		{
			InitializeComponent();
		}

		// 确定
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			String ip = tbIP.Text.Trim();
			if (ip == "")
			{
				MessageBox.Show("请输入IP地址",tbOperation.Text);
				return ;
			}

			String op = "-s";
			// Any text other than 远程重启 or 远程注销 gives -s, including the default 远程关机.
			if (tbOperation.Text == "远程重启")
				op = "-r";
			else if (tbOperation.Text == "远程注销")
				op = "-l";

			UserSelectForm usform = new UserSelectForm(ip,op);
			usform.ShowDialog();
			// The form closes after the credential dialog returns, whether that dialog succeeded
			// or was cancelled; the empty-IP branch above keeps it open for another try.
			this.Close();
		}

		private void InitializeComponent()
		{
			this.lblOperation = new System.Windows.Forms.Label();
			this.tbOperation = new System.Windows.Forms.TextBox();
			this.lblIP = new System.Windows.Forms.Label();
			this.tbIP = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblOperation
			// 
			this.lblOperation.Location = new System.Drawing.Point(12, 15);
			this.lblOperation.Name = "lblOperation";
			this.lblOperation.Size = new System.Drawing.Size(50, 20);
			this.lblOperation.Text = "操作";
			// 
			// tbOperation
			// 
			this.tbOperation.Location = new System.Drawing.Point(68, 12);
			this.tbOperation.Name = "tbOperation";
			this.tbOperation.ReadOnly = true;
			this.tbOperation.TabStop = false;
			this.tbOperation.Size = new System.Drawing.Size(160, 21);
			this.tbOperation.Text = "远程关机";
			// 
			// lblIP
			// 
			this.lblIP.Location = new System.Drawing.Point(12, 42);
			this.lblIP.Name = "lblIP";
			this.lblIP.Size = new System.Drawing.Size(50, 20);
			this.lblIP.Text = "IP地址";
			// 
			// tbIP
			// 
			this.tbIP.Location = new System.Drawing.Point(68, 39);
			this.tbIP.Name = "tbIP";
			this.tbIP.Size = new System.Drawing.Size(160, 21);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(153, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// ShutOrRebootForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(242, 107);
			this.Controls.Add(this.lblOperation);
			this.Controls.Add(this.tbOperation);
			this.Controls.Add(this.lblIP);
			this.Controls.Add(this.tbIP);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ShutOrRebootForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "远程操作";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
