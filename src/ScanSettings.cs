/*
 * Modal dialog that edits an IPScanRange owned by the caller. The boxes start empty, and only OK
 * copies the three texts into that same object, so the caller reads the result from its own
 * instance after ShowDialog returns OK. Cancel leaves the object untouched.
 */
using System;
using System.Windows.Forms;

namespace RemoteOperation
{
	/// <summary>
	/// 扫描设置：起始IP、结束IP、子网掩码
	/// </summary>
	public class ScanSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Label lblMask;
		private System.Windows.Forms.TextBox tbFrom;
		private System.Windows.Forms.TextBox tbTo;
		private System.Windows.Forms.TextBox tbMask;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private IPScanRange range;

		public ScanSettings(IPScanRange range)
		{
			InitializeComponent();
			this.range = range;
		}

		// 确定：写回扫描范围
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Text is stored exactly as typed, without trimming or any address check.
			range.IPFrom = tbFrom.Text;
			range.IPTo = tbTo.Text;
			range.NetMask = tbMask.Text;
		}

		private void InitializeComponent()
		{
			this.lblFrom = new System.Windows.Forms.Label();
			this.lblTo = new System.Windows.Forms.Label();
			this.lblMask = new System.Windows.Forms.Label();
			this.tbFrom = new System.Windows.Forms.TextBox();
			this.tbTo = new System.Windows.Forms.TextBox();
			this.tbMask = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFrom
			// 
			this.lblFrom.Location = new System.Drawing.Point(12, 15);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(60, 20);
			this.lblFrom.Text = "起始IP";
			// 
			// lblTo
			// 
			this.lblTo.Location = new System.Drawing.Point(12, 42);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(60, 20);
			this.lblTo.Text = "结束IP";
			// 
			// lblMask
			// 
			this.lblMask.Location = new System.Drawing.Point(12, 69);
			this.lblMask.Name = "lblMask";
			this.lblMask.Size = new System.Drawing.Size(60, 20);
			this.lblMask.Text = "子网掩码";
			// 
			// tbFrom
			// 
			this.tbFrom.Location = new System.Drawing.Point(78, 12);
			this.tbFrom.Name = "tbFrom";
			this.tbFrom.Size = new System.Drawing.Size(150, 21);
			// 
			// tbTo
			// 
			this.tbTo.Location = new System.Drawing.Point(78, 39);
			this.tbTo.Name = "tbTo";
			this.tbTo.Size = new System.Drawing.Size(150, 21);
			// 
			// tbMask
			// 
			this.tbMask.Location = new System.Drawing.Point(78, 66);
			this.tbMask.Name = "tbMask";
			this.tbMask.Size = new System.Drawing.Size(150, 21);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(72, 99);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(153, 99);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "取消";
			// 
			// ScanSettings
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(242, 134);
			this.Controls.Add(this.lblFrom);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.lblMask);
			this.Controls.Add(this.tbFrom);
			this.Controls.Add(this.tbTo);
			this.Controls.Add(this.tbMask);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScanSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "扫描设置";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
