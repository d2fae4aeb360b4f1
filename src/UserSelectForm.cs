/*
 * Collects a user name and password for one IP and operation, runs RemoteOperation.shutdown with
 * them, and reports success or failure in a message box before closing. The title shows the IP and
 * the op switch. FUserForm reuses the dialog by passing op with -f.
 */
using System;
using System.Windows.Forms;

namespace RemoteOperation
{
	/// <summary>
	/// 输入远程主机的用户名和密码，执行关机、重启或注销
	/// </summary>
	public class UserSelectForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox tbUser;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private String ip;
		private String op;

		public UserSelectForm(String ip, String op)
		{
			InitializeComponent();
			this.ip = ip;
			this.op = op;
			this.Text = "远程操作 " + ip + " " + op;
		}

		// 确定
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// An empty user keeps the dialog open after the message, so this path never runs a
			// command without credentials.
			if (tbUser.Text.Trim() == "")
			{
				MessageBox.Show("请输入用户名",this.Text);
				return ;
			}
			// The user name is trimmed but the password is passed exactly as typed; the call
			// blocks until net.exe and shutdown.exe finish.
			if (RemoteOperation.shutdown(ip, tbUser.Text.Trim(), tbPassword.Text, op))
				MessageBox.Show("主机 " + ip + " 操作成功",this.Text);
			else
				MessageBox.Show("主机 " + ip + " 操作失败",this.Text);
			this.Close();
		}

		private void InitializeComponent()
		{
			this.lblUser = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.tbUser = new System.Windows.Forms.TextBox();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(12, 15);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(50, 20);
			this.lblUser.Text = "用户名";
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 42);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(50, 20);
			this.lblPassword.Text = "密码";
			// 
			// tbUser
			// 
			this.tbUser.Location = new System.Drawing.Point(68, 12);
			this.tbUser.Name = "tbUser";
			this.tbUser.Size = new System.Drawing.Size(160, 21);
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new System.Drawing.Point(68, 39);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '*';
			this.tbPassword.Size = new System.Drawing.Size(160, 21);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(72, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(153, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "取消";
			// 
			// UserSelectForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(242, 107);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.tbUser);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserSelectForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
