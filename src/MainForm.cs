/*
 * Main window of a LAN host manager. A grid of hosts (sequence, host name, IP, MAC, description)
 * is loaded at start from a '$'-separated file in the working directory and written back when the
 * form closes. Right-click menus act either on the current row or on all selected rows. Row
 * actions are wake by MAC, dialogs by IP for shut down, reboot and log off, and copying fields to
 * the clipboard. Bulk actions are wake, shut down, reboot and export. Code that may run off the UI
 * thread touches the grid and the status-bar progress bar only through the Invoke-based wrappers.
 * The scan resolves each address in a range to a MAC through native ARP and to a name through DNS.
 */
using System;
using System.IO;
using System.Net;
using System.Resources;
using System.Drawing;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;

namespace RemoteOperation
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton tsbImportInfo;
		private System.Windows.Forms.ToolStripButton tsbScanInfo;
		private System.Windows.Forms.ToolStripButton tsbWakeup;
		private System.Windows.Forms.ToolStripButton tsbShutdown;
		private System.Windows.Forms.DataGridView dgvHostInfo;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWake;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShut;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReboot;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripAll;
		private System.Windows.Forms.ToolStripMenuItem menuItemWakeupAll;
		private System.Windows.Forms.ToolStripMenuItem menuItemShutdownAll;
		private System.Windows.Forms.ToolStripMenuItem menuItemRebootAll;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripProgressBar probarView;
		private System.Windows.Forms.OpenFileDialog filedlg;

        /// <summary>
        /// Worker thread of the latest bulk wake, which FormClosing aborts if it is still running;
        /// each new bulk wake replaces the reference.
        /// </summary>
        private System.Threading.Thread trd;                // 线程
        /// <summary>
        /// Result of the most recent GetMacAddress call, in dash-separated form or "", overwritten
        /// on every call and also returned by it.
        /// </summary>
        private string macAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSequence;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColHostName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColIpAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColMacAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDomain;
		private System.Windows.Forms.ToolStripButton ttsbAbout;
		private System.Windows.Forms.ToolStripMenuItem menuItemCopyIP;
		private System.Windows.Forms.ToolStripMenuItem menuItemCopyMac;
		private System.Windows.Forms.ToolStripSeparator tsSeparator;
		private System.Windows.Forms.ToolStripSeparator tsSeparatorAll;
		private System.Windows.Forms.ToolStripMenuItem tlmenuItemCopyAll;
		private System.Windows.Forms.ToolStripButton tsbtnReboot;
		private System.Windows.Forms.ToolStripMenuItem tsmExport;
		private System.Windows.Forms.SaveFileDialog sfdIPMac;
		private System.Windows.Forms.ToolStripButton tsbLogOff;
		
		private System.Windows.Forms.ToolStripMenuItem tsmLogoff;
		private System.Windows.Forms.ToolStripMenuItem tsmiShutdown;
		private System.Windows.Forms.ToolStripMenuItem tsmiReboot;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemView;
		
		// 获取本类的容器
		private System.ComponentModel.IContainer components = null;

		// 用于保存数据的文件名
		private string saveFileName = Directory.GetCurrentDirectory() + "\\RMTHosts.dat";

        /// <summary>
        /// SendARP resolves the IPv4 address dest to a hardware address, writing up to length bytes
        /// into mac.
        /// </summary>
        [DllImport("Iphlpapi.dll")]
        private static extern int SendARP(int dest, int host, ref long mac, ref int length); // 取MAC地址(向对方发送)
        /// <summary>
        /// inet_addr turns dotted text into an address held in network byte order.
        /// </summary>
        [DllImport("Ws2_32.dll")]
        private static extern int inet_addr(string ip);
        
        /// <summary>
        /// Construct of MainForm
        /// </summary>
		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        //取MAC地址
        private string GetMacAddress(int ipAddress)
        {
            // The six MAC bytes land in the low bytes of this long in memory order, so on a
            // little-endian host the first byte is the least significant. Example:
            // 00-1A-2B-3C-4D-5E becomes 0x5E4D3C2B1A00.
            long mac = 0;
            // Buffer size in bytes handed to SendARP, which may update it with the count it wrote.
            int len = 6;

			int mRet = 0;
			try
			{
				// Success is judged below only by whether mac was filled in.
				mRet = SendARP(ipAddress, 0, ref mac, ref len);
			}
			catch(Exception ex)
			{
				// If the native call itself throws, a message box is shown and mac stays 0, so the
				// method returns "".
				MessageBox.Show(ex.Message);
			}
			string tmpmac = mac.ToString("X12");
			// Padded to twelve digits (six bytes), so a last byte below 0x10 keeps its leading
			// zeros. All zeros, when nothing was filled in, gives "".
			if (tmpmac!="000000000000" && tmpmac.Length==12)
            {
                // Reading pairs from the right restores the byte order: "5E4D3C2B1A00" yields 00,
                // 1A, 2B, 3C, 4D, 5E, joined as 00-1A-2B-3C-4D-5E.
                string   m_first   =   tmpmac.Substring(10,2);
                string   m_two   =   tmpmac.Substring(8,2);
                string   m_three =   tmpmac.Substring(6,2);
                string   m_four =   tmpmac.Substring(4,2);
                string   m_five =   tmpmac.Substring(2,2);
                string   m_last =   tmpmac.Substring(0,2);
                macAddress = m_first + "-" + m_two + "-" + m_three + "-" 
					+ m_four + "-" + m_five + "-" + m_last;
            }
			else 
			{
				macAddress = "";
			}
            return macAddress;
        }

        #region 工具栏按钮响应

		// 远程唤醒
		private void tsbWakeup_Click(object sender, System.EventArgs e)
		{
			// Opens a modal window and reads nothing back from it.
			WakeupForm wake = new WakeupForm();
			wake.ShowDialog();
		}

		// 导入主机信息
		private void tsbImportInfo_Click(object sender, System.EventArgs e)
		{
			// Only shows a message and returns, so the grid is not changed.
			MessageBox.Show("请购买正式版使用该功能");
			return;
		}

		// 常规关闭
		private void tsbShutdown_Click(object sender, System.EventArgs e)
		{
			// Opened modeless with the form's default operation text. tsbtnReboot_Click and
			// tsbLogOff_Click open the same form but overwrite tbOperation first.
			ShutOrRebootForm shutForm = new ShutOrRebootForm();
			shutForm.Show();	
		}

		// 扫描网络
		private void tsbScanInfo_Click(object sender, System.EventArgs e)
		{
			// Shows the same message as the import button and returns without scanning.
			MessageBox.Show("请购买正式版使用该功能");
			return;
		}
		#endregion

		// 添加一行
		private void addRow(string[] datarow)
		{
			// Must run on the UI thread; code on other threads reaches it through
			// addHostsDelegate. Array elements fill the columns in order: sequence, host name, IP,
			// MAC, description.
			DataGridViewRowCollection collection = dgvHostInfo.Rows;
			collection.Add(datarow);
		}

		// 清除表格
		private void clearTable(bool isclear)
		{
			dgvHostInfo.Rows.Clear();
		}

		// 查找主机名和IP、MAC地址
		private void searchHosts()
		{
			// Range is filled in by the ScanSettings dialog, so it is read only after ShowDialog
			// returns.
			IPScanRange Range = new IPScanRange();
			ScanSettings Settings = new ScanSettings(Range);
			if (Settings.ShowDialog() == DialogResult.Cancel)
			{
				return ;
			}

			//对话框中没有输入就不开始扫描
			if (Range.IPFrom.Trim()=="..." || Range.IPTo.Trim()=="...")
			{
				return ;
			}

			String startip = Range.IPFrom; 
			String endip = Range.IPTo;
			String maskIP = Range.NetMask;
			uint stips, enips;
			
			try
			{
				stips = (uint)IPAddress.HostToNetworkOrder(inet_addr(startip));
				enips = (uint)IPAddress.HostToNetworkOrder(inet_addr(endip));
			}
			catch(Exception ex)
			{
				// An error from either conversion ends the scan before the grid is cleared.
				MessageBox.Show(ex.Message);
				return ;
			}

			// Sequence number for the next row. Only hosts that answer ARP take a number, so the
			// numbers stay consecutive.
			int index=1;
			String mac = "";
			String ip = "";
			String domain = "";

			// One array is reused for every row; addHostsDelegate uses Invoke, which returns only
			// after addRow has run on the UI thread.
			String[] datarow=new string[5];
			
			// 先清空,再开始查找
			clearTableRowsDelegate(true);		// clear all rows
			
			showProgressBarDelegate(true);

			// Step count for the percentage. A single-address range gives 0, which is raised to 1
			// so the division has a non-zero divisor. Example: .1 to .254 gives 253, and the last
			// pass, k = 253, reports 100.
			int ipCount = (int)(enips-stips);
			if (ipCount==0)
				ipCount = 1;
			int k=0;
			while (stips<=enips)
			{
				// The percentage is reported before the address is probed, so the first pass shows
				// 0.
				int percent = (int)(((double)k)/((double)ipCount)*100);
				changeProgressBarDelegate(percent);

				// Swapped back to network order, the form SendARP takes.
				mac = GetMacAddress(IPAddress.NetworkToHostOrder((int)stips));

				// Addresses with no ARP reply are skipped and get no row.
				if (mac != "")
				{
					try
					{
						// new IPAddress(long) expects network order in the low bytes, so the same
						// swapped-back value gives the dotted text.
						ip = new IPAddress((uint)IPAddress.NetworkToHostOrder((int)stips)).ToString();  
						// A failed reverse lookup throws, and the catch below still adds the row.
						domain = (Dns.GetHostEntry(ip)).HostName;
					
						datarow[0]=index.ToString();
						datarow[1]=domain;
						datarow[2]=ip;
						datarow[3]=mac;
						datarow[4]="";
						addHostsDelegate(datarow);
					
						index++;
					}
					catch(Exception ex)
					{
						ex.ToString();

						// Fallback row when the DNS lookup fails, with "Unknown" as host name.
						datarow[0]=index.ToString();
						datarow[1]="Unknown";
						datarow[2]=ip;
						datarow[3]=mac;
						datarow[4]="";
						addHostsDelegate(datarow);
					
						index++;
					}
				}

				// The uint increment walks the last octet and carries into the one before it, e.g.
				// x.x.1.255 to x.x.2.0.
				stips++;
				k++;
			}
			showProgressBarDelegate(false);
		}

        /// <summary>
        /// 代理，添加Hosts信息
        /// </summary>
		private void addHostsDelegate(String[] datarow)
		{
			// Calls addRow directly on the UI thread, or marshals it there with a blocking Invoke.
			// Any exception, including Invoke on a disposed form, is swallowed and that row is not
			// added.
			try
			{
				if (this.dgvHostInfo.InvokeRequired)
				{
					AddRowCallback dcb = new AddRowCallback(addRow);
					// 表格控件调用
					this.Invoke(dcb,new object[]{datarow});
				}
				else
				{
					this.addRow(datarow);
				}
			}
			catch(Exception) {}
		}

		private void setProBar(bool hos)
		{
			// UI-thread target of showProgressBarDelegate.
			probarView.Visible = hos;
		}
		
		// 进度条显示隐藏代理
        private delegate void ShowOrHideProgBar(bool hos);
		private void showProgressBarDelegate(bool hos)
		{
			// probarView is a ToolStripItem, which has no InvokeRequired, so the check uses
			// toolStrip, created on the same UI thread.
			if (this.toolStrip.InvokeRequired)
			{
				ShowOrHideProgBar pb = new ShowOrHideProgBar(setProBar);
				// 表格控件调用
				this.Invoke(pb,new object[]{hos});
			}
			else
			{
				this.probarView.Visible = hos;
			}
		}

        // 清除表格行代理
        private delegate void ClearRows(bool isclear);
		private void clearTableRowsDelegate(bool ctr)
        {
			// Same pattern as addHostsDelegate, except that exceptions from Invoke are not caught
			// here.
			if (this.dgvHostInfo.InvokeRequired)
			{
				ClearRows cb = new ClearRows(clearTable);
				// 表格控件调用
				this.Invoke(cb,new object[]{ctr});
			}
            else
            {
				this.dgvHostInfo.Rows.Clear();
            }
        }

        #region 主机列表菜单响应
		// 响应右键菜单
		private void dgvHostInfo_CellMouseDown(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// With more than one row selected, the bulk menu (wake, shut down or reboot all,
				// export) is shown. Otherwise the single-host menu acts on the current cell's row,
				// and is not shown when there is no current cell (an empty list).
				if (dgvHostInfo.SelectedRows.Count>1)
				{
					contextMenuStripAll.Visible = true;
					contextMenuStripAll.Show(MousePosition.X, MousePosition.Y);
				}
				else if (dgvHostInfo.CurrentCell != null)
				{
					contextMenuStrip.Visible = true;
					contextMenuStrip.Show(MousePosition.X, MousePosition.Y);
				}
			}
		}

		// 双击时，读取选中行的IP地址
		private void dgvHostInfo_DoubleClick(object sender, System.EventArgs e)
		{
			if (dgvHostInfo.Rows.Count==0)
				return ;
			
			int selRowIndex = dgvHostInfo.CurrentCell.RowIndex;

			String ip = dgvHostInfo.Rows[selRowIndex].Cells[2].Value.ToString().Trim();
		}

        // 唤醒一台计算机
        private void toolStripMenuItemWake_Click(object sender, System.EventArgs e)
        {
		    // Acts on the row of the current cell. The MAC text in column 3, e.g.
		    // 00-1A-2B-3C-4D-5E, is passed as shown to RemoteOperation.wakeup.
		    int selRowIndex = dgvHostInfo.CurrentCell.RowIndex;	
		    String mac = dgvHostInfo.Rows[selRowIndex].Cells[3].Value.ToString().Trim(); 

		    RemoteOperation.wakeup(mac);	
	    }

        // 关闭计算机
        private void toolStripMenuItemShut_Click(object sender, System.EventArgs e)
        {
			// The IP comes from column 2 and the flag "-s" goes to UserSelectForm. The reboot and
			// log-off items pass "-r" and "-l" instead.
			int  selRowIndex = dgvHostInfo.CurrentCell.RowIndex;		
			String ip = dgvHostInfo.Rows[selRowIndex].Cells[2].Value.ToString().Trim(); 

			UserSelectForm usform = new UserSelectForm(ip,"-s");
			usform.ShowDialog();
		}

		// 唤醒所有
		private void wakeupAll(DataGridViewRow[] rows)
		{			
			// Runs on the trd thread, so the progress bar is updated only through the delegate
			// wrappers, and the rows were taken from the selection on the UI thread. The
			// percentage is taken after row k is counted, so it reaches 100.
			int selectedCount = rows.Length;
			int k = 0;
			showProgressBarDelegate(true);
			foreach (DataGridViewRow row in rows)	
			{
				String mac = row.Cells[3].Value.ToString().Trim(); 
				// Hosts are woken one after another, and the bar advances once per host. Example:
				// 4 rows give 25, 50, 75, 100.
				RemoteOperation.wakeup(mac);
				k++;
				int percent = (int)(((double)k)/((double)selectedCount)*100);
				changeProgressBarDelegate(percent);
			}
			showProgressBarDelegate(false);
		}

        // 唤醒所有计算机
		private void menuItemWakeupAll_Click(object sender, System.EventArgs e)
		{
			DataGridViewRow[] rows = new DataGridViewRow[dgvHostInfo.SelectedRows.Count];
			dgvHostInfo.SelectedRows.CopyTo(rows, 0);
			// The thread is kept in trd so FormClosing can abort it. A second bulk wake started
			// before the first ends replaces the reference, and both keep running.
			trd = new Thread(delegate() { wakeupAll(rows); });
			trd.Start();
		}

        // 重启计算机
        private void toolStripMenuItemReboot_Click(object sender, System.EventArgs e)
        {
			int  selRowIndex = dgvHostInfo.CurrentCell.RowIndex;			
			String ip = dgvHostInfo.Rows[selRowIndex].Cells[2].Value.ToString().Trim();	
		
			UserSelectForm usform = new UserSelectForm(ip,"-r");
			usform.ShowDialog();
		}

		// 注销计算机
		private void toolStripMenuItemUnreg_Click(object sender, System.EventArgs e)
		{
			int selRowIndex = dgvHostInfo.CurrentCell.RowIndex;			
			String ip = dgvHostInfo.Rows[selRowIndex].Cells[2].Value.ToString().Trim();
		
			UserSelectForm usform = new UserSelectForm(ip,"-l");
			usform.ShowDialog();
		}

		// 关闭所有
		private void menuItemShutdownAll_Click(object sender, System.EventArgs e)
		{
			// Answering No cancels; only Yes goes on.
			if (MessageBox.Show(this,"确实要关闭选中的所有主机吗？","提示",MessageBoxButtons.YesNo) == DialogResult.No)
				return ;
			
			ArrayList ipList = new ArrayList();
			foreach (DataGridViewRow row in dgvHostInfo.SelectedRows)	
			{
				String ip = row.Cells[2].Value.ToString().Trim();
				// Only the IP is filled in each HostInfomation. The list, the flag and the number
				// 5 go to TimeLeftForm, which is shown modeless.
				HostInfomation info = new HostInfomation("",ip,"");
				ipList.Add(info);
			}
			TimeLeftForm timeleftform = new TimeLeftForm(ipList,"-s",5);
			timeleftform.Show();
		}

		// 重启所有
		private void menuItemRebootAll_Click(object sender, System.EventArgs e)
		{
			// Same flow as menuItemShutdownAll_Click, with "-r" as the flag.
			if (MessageBox.Show(this,"确实要重新启动选中的所有主机吗？","提示",MessageBoxButtons.YesNo) == DialogResult.No)
				return ;
			
			ArrayList ipList = new ArrayList();
			foreach (DataGridViewRow row in dgvHostInfo.SelectedRows)		
			{
				String ip = row.Cells[2].Value.ToString().Trim();
				HostInfomation info = new HostInfomation("",ip,"");
				ipList.Add(info);
			}
			TimeLeftForm timeleftform = new TimeLeftForm(ipList,"-r",5);
			timeleftform.Show();
		}
        #endregion 

        private void ttsbAbout_Click(object sender, System.EventArgs e)
		{
			AboutForm aboutForm = new AboutForm();	
			aboutForm.ShowDialog();
		}

        #region 菜单复制IP,MAC
		private void menuItemCopyIP_Click(object sender, System.EventArgs e)
		{
			// Copies the trimmed IP of the current row. The second argument keeps the data on the
			// clipboard after the program exits.
			int selRowIndex = dgvHostInfo.CurrentCell.RowIndex;			
			String content = dgvHostInfo.Rows[selRowIndex].Cells[2].Value.ToString().Trim();
			Clipboard.SetDataObject(content,true);
		}

		private void menuItemCopyMac_Click(object sender, System.EventArgs e)
		{
			int selRowIndex = dgvHostInfo.CurrentCell.RowIndex;			
			String content = dgvHostInfo.Rows[selRowIndex].Cells[3].Value.ToString().Trim();
			Clipboard.SetDataObject(content,true);
		}
		#endregion 

		// 复制整行 
		private void tlmenuItemCopyAll_Click(object sender, System.EventArgs e)
		{
			// Sequence and description are read with Convert.ToString, which turns a null cell
			// into "". Host name, IP and MAC use ToString and so need values. Fields are joined
			// with spaces in the order sequence, host name, IP, MAC, description.
			int selRowIndex = dgvHostInfo.CurrentCell.RowIndex;

			String sequenceNum = Convert.ToString(dgvHostInfo.Rows[selRowIndex].Cells[0].Value).Trim();
			String hostname = dgvHostInfo.Rows[selRowIndex].Cells[1].Value.ToString().Trim();
			String macAdd = dgvHostInfo.Rows[selRowIndex].Cells[3].Value.ToString().Trim();
			String ipAdd = dgvHostInfo.Rows[selRowIndex].Cells[2].Value.ToString().Trim();
			String domain = Convert.ToString(dgvHostInfo.Rows[selRowIndex].Cells[4].Value).Trim();
			
			String content = sequenceNum + " " + hostname + " "
				+ ipAdd + " " + macAdd + " "+domain;
			Clipboard.SetDataObject(content,true);
		}

		// 查看2级菜单页面
		private void toolStripMenuItemView_Click(object sender, System.EventArgs e)
		{
			// Opens InfoScanForm modally for the current row's IP.
			int selRowIndex = dgvHostInfo.CurrentCell.RowIndex;			
			String ip = dgvHostInfo.Rows[selRowIndex].Cells[2].Value.ToString().Trim(); 

			InfoScanForm imfo = new InfoScanForm(ip);
			imfo.ShowDialog();
		}

		// 远程重启菜单(菜单栏切换为远程重启)
		private void tsbtnReboot_Click(object sender, System.EventArgs e)
		{
			// Same form as the shut-down button, with the operation text set before Show.
			ShutOrRebootForm shutForm = new ShutOrRebootForm();
			shutForm.tbOperation.Text = "远程重启";
			shutForm.Show();
		}

		// 当列表信息发生改变时，并导出
		private void tsmExport_Click(object sender, System.EventArgs e)
		{
			// Export needs at least one selected row.
			if (dgvHostInfo.SelectedRows.Count==0)
			{
				MessageBox.Show("请选择要导出的主机","导出列表");	
				return ;
			}
			
			if (sfdIPMac.ShowDialog()==DialogResult.OK)
			{
				String filename = sfdIPMac.FileName;
				StreamWriter writer = null;

				try
				{
					String ip="";
					String mac="";
					String hostname="";
					writer = new StreamWriter(filename);
					// One line per selected row as host||ip||mac, in SelectedRows order.
					foreach (DataGridViewRow row in dgvHostInfo.SelectedRows)	
					{
						hostname = row.Cells[1].Value.ToString().Trim();
						ip = row.Cells[2].Value.ToString().Trim();
						mac = row.Cells[3].Value.ToString().Trim();
						writer.WriteLine(hostname+"||"+ip+"||"+mac);
					}
					writer.Flush();
					writer.Close();
					MessageBox.Show("导出主机列表成功","导出列表");	
				}
				catch(Exception exp)
				{
					// The writer is closed on failure before the error is reported, and a partly
					// written file stays on disk.
					if (writer != null)
						writer.Close();
					exp.ToString();
					MessageBox.Show("导出主机列表错误","导出列表");	
					return ;
				}
			}
		}

		// 当窗口关闭，保存当前信息为下次读取做准备
		private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
            // 结束线程
            if ((trd != null) && trd.IsAlive)
            {
                // Thread.Abort raises ThreadAbortException in the worker. An exception from Abort
                // itself is ignored so saving still happens.
                try
                {
                    trd.Abort();
                }
                catch (Exception exp)
                {
                    exp.ToString();
                }
            }

			StreamWriter m_SWriter = null;
			try
			{

				// Overwrites the file with every grid row as sequence$host$ip$mac$desc, the order
				// MainForm_Load reads back.
				m_SWriter = new StreamWriter(saveFileName);
				foreach (DataGridViewRow row in dgvHostInfo.Rows)
				{
					String sequenceNum = Convert.ToString(row.Cells[0].Value).Trim();
					String hostname = Convert.ToString(row.Cells[1].Value).Trim();
					String macAdd = Convert.ToString(row.Cells[3].Value).Trim();
					String ipAdd = Convert.ToString(row.Cells[2].Value).Trim();
					String desc = Convert.ToString(row.Cells[4].Value).Trim();
					// A blank host name or description is written as a single space.
					if (hostname==null || hostname=="")
						hostname = " ";
					if (desc==null || desc=="")
						desc = " ";
					m_SWriter.WriteLine(sequenceNum+"$"+hostname+"$"+ipAdd+"$"+macAdd+"$"+desc);
				}
				m_SWriter.Flush();
				m_SWriter.Close();
			}
			catch(Exception exp)
			{
				// Any write failure is ignored, and the form still closes.
				if (m_SWriter != null)
					m_SWriter.Close();
				exp.ToString();
			}

		}

		//远程注销菜单
		private void tsbLogOff_Click(object sender, System.EventArgs e)
		{
			ShutOrRebootForm shutForm = new ShutOrRebootForm();
			shutForm.tbOperation.Text = "远程注销";
			shutForm.Show();
		}

		// 打开程序时，显示对应网站信息, 并且自动读取主机列表
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			//标题栏目
			this.Text = RemoteOperation.getDialogTitle();

			// The URL is read from the project resources under the key "website" and passed to
			// iexplore through the shell. Disposing the Process object releases only its handle,
			// not the browser.
			ResourceManager resource = new ResourceManager("RemoteOperation.Properties.Resources",Assembly.GetExecutingAssembly());
			String url = (String)resource.GetObject("website");
			Process gotowebsite = new Process();
			gotowebsite.StartInfo.CreateNoWindow = false;
			gotowebsite.StartInfo.UseShellExecute = true;
			gotowebsite.StartInfo.FileName = "iexplore";
			gotowebsite.StartInfo.Arguments = url;
			gotowebsite.Start();
			gotowebsite.Dispose();

			try
			{
				// Each line is split on '$' into at most five parts that fill the columns in order, so
				// a '$' typed into the description stays in it. A missing or unreadable file just
				// leaves the grid empty, because the exception is ignored.
				StreamReader reader = new StreamReader(saveFileName);
				
				String line;
				String[] datarow=new string[5];
				while ((line=reader.ReadLine())!=null)
				{
					datarow = line.Split(new char[] {'$'}, 5);
					DataGridViewRowCollection collection = dgvHostInfo.Rows;
					collection.Add(datarow);
				}
				reader.Close();
			}
			catch(Exception exp)
			{
				exp.ToString();
			}
		}

		// 远程注销菜单
		private void tsmLogoff_Click(object sender, System.EventArgs e)
		{
			// Log off for the current row's IP, through UserSelectForm with "-l".
			int selRowIndex = dgvHostInfo.CurrentCell.RowIndex;		
			String ip = dgvHostInfo.Rows[selRowIndex].Cells[2].Value.ToString().Trim();		
			UserSelectForm usform = new UserSelectForm(ip,"-l");
			usform.ShowDialog();
		}

		private void tsmiShutdown_Click(object sender, System.EventArgs e)
		{
			// Same pattern as the ordinary shut-down item but through FUserForm with "-s";
			// tsmiReboot_Click passes "-r".
			int selRowIndex = dgvHostInfo.CurrentCell.RowIndex;			
			String ip = dgvHostInfo.Rows[selRowIndex].Cells[2].Value.ToString().Trim(); 
			FUserForm usform = new FUserForm(ip,"-s");
			usform.ShowDialog();
		}

		private void tsmiReboot_Click(object sender, System.EventArgs e)
		{
			int selRowIndex = dgvHostInfo.CurrentCell.RowIndex;			
			String ip = dgvHostInfo.Rows[selRowIndex].Cells[2].Value.ToString().Trim();		
			FUserForm usform = new FUserForm(ip,"-r");
			usform.ShowDialog();
		}

		private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		#region 资源释放

		// 释放资源
		protected override void Dispose(bool disposing) 
		{
			// components owns both context menus, so disposing it frees them along with the form.
			if (disposing ==true && components != null)
			components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.tsbImportInfo = new System.Windows.Forms.ToolStripButton();
			this.tsbScanInfo = new System.Windows.Forms.ToolStripButton();
			this.tsbWakeup = new System.Windows.Forms.ToolStripButton();
			this.tsbShutdown = new System.Windows.Forms.ToolStripButton();
			this.tsbtnReboot = new System.Windows.Forms.ToolStripButton();
			this.tsbLogOff = new System.Windows.Forms.ToolStripButton();
			this.ttsbAbout = new System.Windows.Forms.ToolStripButton();
			this.dgvHostInfo = new System.Windows.Forms.DataGridView();
			this.colSequence = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColHostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColIpAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColMacAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDomain = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemWake = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemShut = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemReboot = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiShutdown = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiReboot = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmLogoff = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemView = new System.Windows.Forms.ToolStripMenuItem();
			this.tsSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemCopyIP = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCopyMac = new System.Windows.Forms.ToolStripMenuItem();
			this.tlmenuItemCopyAll = new System.Windows.Forms.ToolStripMenuItem();
			this.tsSeparatorAll = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuStripAll = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemWakeupAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemShutdownAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRebootAll = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmExport = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.probarView = new System.Windows.Forms.ToolStripProgressBar();
			this.filedlg = new System.Windows.Forms.OpenFileDialog();
			this.sfdIPMac = new System.Windows.Forms.SaveFileDialog();
			this.toolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvHostInfo)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.contextMenuStripAll.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbImportInfo,
            this.tsbScanInfo,
            this.tsbWakeup,
            this.tsbShutdown,
            this.tsbtnReboot,
            this.tsbLogOff,
            this.ttsbAbout});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(502, 25);
			this.toolStrip.TabIndex = 6;
			// 
			// tsbImportInfo
			// 
			this.tsbImportInfo.Image = ((System.Drawing.Image)(resources.GetObject("tsbImportInfo.Image")));
			this.tsbImportInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbImportInfo.Name = "tsbImportInfo";
			this.tsbImportInfo.Size = new System.Drawing.Size(73, 22);
			this.tsbImportInfo.Text = "导入主机";
			this.tsbImportInfo.Click += new System.EventHandler(this.tsbImportInfo_Click);
			// 
			// tsbScanInfo
			// 
			this.tsbScanInfo.Image = ((System.Drawing.Image)(resources.GetObject("tsbScanInfo.Image")));
			this.tsbScanInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbScanInfo.Name = "tsbScanInfo";
			this.tsbScanInfo.Size = new System.Drawing.Size(73, 22);
			this.tsbScanInfo.Text = "扫描网络";
			this.tsbScanInfo.Click += new System.EventHandler(this.tsbScanInfo_Click);
			// 
			// tsbWakeup
			// 
			this.tsbWakeup.Image = ((System.Drawing.Image)(resources.GetObject("tsbWakeup.Image")));
			this.tsbWakeup.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbWakeup.Name = "tsbWakeup";
			this.tsbWakeup.Size = new System.Drawing.Size(73, 22);
			this.tsbWakeup.Text = "远程开机";
			this.tsbWakeup.Click += new System.EventHandler(this.tsbWakeup_Click);
			// 
			// tsbShutdown
			// 
			this.tsbShutdown.Image = ((System.Drawing.Image)(resources.GetObject("tsbShutdown.Image")));
			this.tsbShutdown.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbShutdown.Name = "tsbShutdown";
			this.tsbShutdown.Size = new System.Drawing.Size(73, 22);
			this.tsbShutdown.Text = "远程关机";
			this.tsbShutdown.Click += new System.EventHandler(this.tsbShutdown_Click);
			// 
			// tsbtnReboot
			// 
			this.tsbtnReboot.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnReboot.Image")));
			this.tsbtnReboot.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbtnReboot.Name = "tsbtnReboot";
			this.tsbtnReboot.Size = new System.Drawing.Size(73, 22);
			this.tsbtnReboot.Text = "远程重启";
			this.tsbtnReboot.Click += new System.EventHandler(this.tsbtnReboot_Click);
			// 
			// tsbLogOff
			// 
			this.tsbLogOff.Image = ((System.Drawing.Image)(resources.GetObject("tsbLogOff.Image")));
			this.tsbLogOff.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbLogOff.Name = "tsbLogOff";
			this.tsbLogOff.Size = new System.Drawing.Size(73, 22);
			this.tsbLogOff.Text = "远程注销";
			this.tsbLogOff.Click += new System.EventHandler(this.tsbLogOff_Click);
			// 
			// ttsbAbout
			// 
			this.ttsbAbout.Image = ((System.Drawing.Image)(resources.GetObject("ttsbAbout.Image")));
			this.ttsbAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ttsbAbout.Name = "ttsbAbout";
			this.ttsbAbout.Size = new System.Drawing.Size(49, 22);
			this.ttsbAbout.Text = "关于";
			this.ttsbAbout.Click += new System.EventHandler(this.ttsbAbout_Click);
			// 
			// dgvHostInfo
			// 
			this.dgvHostInfo.AllowUserToAddRows = false;
			this.dgvHostInfo.BackgroundColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvHostInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvHostInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvHostInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSequence,
            this.ColHostName,
            this.ColIpAddress,
            this.ColMacAddress,
            this.colDomain});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvHostInfo.DefaultCellStyle = dataGridViewCellStyle2;
			this.dgvHostInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvHostInfo.Location = new System.Drawing.Point(0, 25);
			this.dgvHostInfo.Name = "dgvHostInfo";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvHostInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dgvHostInfo.RowHeadersVisible = false;
			this.dgvHostInfo.RowTemplate.Height = 23;
			this.dgvHostInfo.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvHostInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvHostInfo.Size = new System.Drawing.Size(502, 303);
			this.dgvHostInfo.TabIndex = 4;
			this.dgvHostInfo.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvHostInfo_CellMouseDown);
			this.dgvHostInfo.DoubleClick += new System.EventHandler(this.dgvHostInfo_DoubleClick);
			// 
			// colSequence
			// 
			this.colSequence.HeaderText = "序号";
			this.colSequence.Name = "colSequence";
			this.colSequence.Width = 40;
			// 
			// ColHostName
			// 
			this.ColHostName.HeaderText = "主机名";
			this.ColHostName.Name = "ColHostName";
			this.ColHostName.ReadOnly = true;
			// 
			// ColIpAddress
			// 
			this.ColIpAddress.HeaderText = "IP地址";
			this.ColIpAddress.Name = "ColIpAddress";
			this.ColIpAddress.ReadOnly = true;
			this.ColIpAddress.Width = 115;
			// 
			// ColMacAddress
			// 
			this.ColMacAddress.HeaderText = "Mac地址";
			this.ColMacAddress.Name = "ColMacAddress";
			this.ColMacAddress.ReadOnly = true;
			this.ColMacAddress.Width = 130;
			// 
			// colDomain
			// 
			this.colDomain.HeaderText = "域名";
			this.colDomain.Name = "colDomain";
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemWake,
            this.toolStripMenuItemShut,
            this.toolStripMenuItemReboot,
            this.tsmiShutdown,
            this.tsmiReboot,
            this.tsmLogoff,
            this.toolStripMenuItemView,
            this.tsSeparator,
            this.menuItemCopyIP,
            this.menuItemCopyMac,
            this.tlmenuItemCopyAll});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(184, 208);
			this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
			// 
			// toolStripMenuItemWake
			// 
			this.toolStripMenuItemWake.Name = "toolStripMenuItemWake";
			this.toolStripMenuItemWake.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Alt)));
			this.toolStripMenuItemWake.Size = new System.Drawing.Size(183, 22);
			this.toolStripMenuItemWake.Text = "远程唤醒";
			this.toolStripMenuItemWake.Click += new System.EventHandler(this.toolStripMenuItemWake_Click);
			// 
			// toolStripMenuItemShut
			// 
			this.toolStripMenuItemShut.Name = "toolStripMenuItemShut";
			this.toolStripMenuItemShut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt)));
			this.toolStripMenuItemShut.Size = new System.Drawing.Size(183, 22);
			this.toolStripMenuItemShut.Text = "常规关机";
			this.toolStripMenuItemShut.Click += new System.EventHandler(this.toolStripMenuItemShut_Click);
			// 
			// toolStripMenuItemReboot
			// 
			this.toolStripMenuItemReboot.Name = "toolStripMenuItemReboot";
			this.toolStripMenuItemReboot.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Alt)));
			this.toolStripMenuItemReboot.Size = new System.Drawing.Size(183, 22);
			this.toolStripMenuItemReboot.Text = "常规重启";
			this.toolStripMenuItemReboot.Click += new System.EventHandler(this.toolStripMenuItemReboot_Click);
			// 
			// tsmiShutdown
			// 
			this.tsmiShutdown.Name = "tsmiShutdown";
			this.tsmiShutdown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Alt)));
			this.tsmiShutdown.Size = new System.Drawing.Size(183, 22);
			this.tsmiShutdown.Text = "强制关机";
			this.tsmiShutdown.Click += new System.EventHandler(this.tsmiShutdown_Click);
			// 
			// tsmiReboot
			// 
			this.tsmiReboot.Name = "tsmiReboot";
			this.tsmiReboot.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Alt)));
			this.tsmiReboot.Size = new System.Drawing.Size(183, 22);
			this.tsmiReboot.Text = "强制重启";
			this.tsmiReboot.Click += new System.EventHandler(this.tsmiReboot_Click);
			// 
			// tsmLogoff
			// 
			this.tsmLogoff.Name = "tsmLogoff";
			this.tsmLogoff.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Alt)));
			this.tsmLogoff.Size = new System.Drawing.Size(183, 22);
			this.tsmLogoff.Text = "远程注销";
			this.tsmLogoff.Click += new System.EventHandler(this.tsmLogoff_Click);
			// 
			// toolStripMenuItemView
			// 
			this.toolStripMenuItemView.Name = "toolStripMenuItemView";
			this.toolStripMenuItemView.Size = new System.Drawing.Size(183, 22);
			this.toolStripMenuItemView.Text = "查看主机信息";
			this.toolStripMenuItemView.Click += new System.EventHandler(this.toolStripMenuItemView_Click);
			// 
			// tsSeparator
			// 
			this.tsSeparator.Name = "tsSeparator";
			this.tsSeparator.Size = new System.Drawing.Size(180, 6);
			// 
			// menuItemCopyIP
			// 
			this.menuItemCopyIP.Name = "menuItemCopyIP";
			this.menuItemCopyIP.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
			this.menuItemCopyIP.Size = new System.Drawing.Size(183, 22);
			this.menuItemCopyIP.Text = "复制IP地址";
			this.menuItemCopyIP.Click += new System.EventHandler(this.menuItemCopyIP_Click);
			// 
			// menuItemCopyMac
			// 
			this.menuItemCopyMac.Name = "menuItemCopyMac";
			this.menuItemCopyMac.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control)));
			this.menuItemCopyMac.Size = new System.Drawing.Size(183, 22);
			this.menuItemCopyMac.Text = "复制MAC地址";
			this.menuItemCopyMac.Click += new System.EventHandler(this.menuItemCopyMac_Click);
			// 
			// tlmenuItemCopyAll
			// 
			this.tlmenuItemCopyAll.Name = "tlmenuItemCopyAll";
			this.tlmenuItemCopyAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
			this.tlmenuItemCopyAll.Size = new System.Drawing.Size(183, 22);
			this.tlmenuItemCopyAll.Text = "复制整行数据";
			this.tlmenuItemCopyAll.Click += new System.EventHandler(this.tlmenuItemCopyAll_Click);
			// 
			// tsSeparatorAll
			// 
			this.tsSeparatorAll.Name = "tsSeparatorAll";
			this.tsSeparatorAll.Size = new System.Drawing.Size(192, 6);
			// 
			// contextMenuStripAll
			// 
			this.contextMenuStripAll.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemWakeupAll,
            this.menuItemShutdownAll,
            this.menuItemRebootAll,
            this.tsSeparatorAll,
            this.tsmExport});
			this.contextMenuStripAll.Name = "contextMenuStripAll";
			this.contextMenuStripAll.Size = new System.Drawing.Size(196, 98);
			// 
			// menuItemWakeupAll
			// 
			this.menuItemWakeupAll.Name = "menuItemWakeupAll";
			this.menuItemWakeupAll.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
			this.menuItemWakeupAll.Size = new System.Drawing.Size(195, 22);
			this.menuItemWakeupAll.Text = "全部唤醒";
			this.menuItemWakeupAll.Click += new System.EventHandler(this.menuItemWakeupAll_Click);
			// 
			// menuItemShutdownAll
			// 
			this.menuItemShutdownAll.Name = "menuItemShutdownAll";
			this.menuItemShutdownAll.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
			this.menuItemShutdownAll.Size = new System.Drawing.Size(195, 22);
			this.menuItemShutdownAll.Text = "全部关闭";
			this.menuItemShutdownAll.Click += new System.EventHandler(this.menuItemShutdownAll_Click);
			// 
			// menuItemRebootAll
			// 
			this.menuItemRebootAll.Name = "menuItemRebootAll";
			this.menuItemRebootAll.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
			this.menuItemRebootAll.Size = new System.Drawing.Size(195, 22);
			this.menuItemRebootAll.Text = "全部重启";
			this.menuItemRebootAll.Click += new System.EventHandler(this.menuItemRebootAll_Click);
			// 
			// tsmExport
			// 
			this.tsmExport.Name = "tsmExport";
			this.tsmExport.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
			this.tsmExport.Size = new System.Drawing.Size(195, 22);
			this.tsmExport.Text = "导出主机";
			this.tsmExport.Click += new System.EventHandler(this.tsmExport_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.probarView});
			this.statusStrip1.Location = new System.Drawing.Point(0, 306);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.statusStrip1.Size = new System.Drawing.Size(502, 22);
			this.statusStrip1.TabIndex = 7;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// probarView
			// 
			this.probarView.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.probarView.Name = "probarView";
			this.probarView.Size = new System.Drawing.Size(100, 16);
			this.probarView.Step = 1;
			this.probarView.Visible = false;
			// 
			// filedlg
			// 
			this.filedlg.DefaultExt = "txt";
			this.filedlg.Filter = "*.txt|*.txt";
			this.filedlg.Title = "请选择文件";
			// 
			// sfdIPMac
			// 
			this.sfdIPMac.FileName = "IP-Mac.txt";
			this.sfdIPMac.Filter = "*.txt|*.txt";
			this.sfdIPMac.Title = "导出主机";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(502, 328);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.dgvHostInfo);
			this.Controls.Add(this.toolStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "局域网助手";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvHostInfo)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			this.contextMenuStripAll.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Signature addHostsDelegate uses to marshal addRow onto the UI thread.
		/// </summary>
		private delegate void AddRowCallback(string[] text);

		#endregion

		#region 代理

		/// <summary>
		/// Signature used to marshal setProValue onto the UI thread.
		/// </summary>
		private delegate void ChangeProgBar(int value);
		private void setProValue(int value)
		{
			// Value must lie within the bar's Minimum and Maximum, left at their default 0 to 100.
			// The callers compute percentages in that range.
			probarView.Value = value;
		}
		private void changeProgressBarDelegate(int value)
		{
			// Checked on toolStrip for the same reason as in showProgressBarDelegate; Invoke
			// blocks the worker until the bar is updated.
			if (this.toolStrip.InvokeRequired)
			{
				ChangeProgBar pb = new ChangeProgBar(setProValue);
				// 表格控件调用
				this.Invoke(pb,new object[]{value});
			}
			else
			{
				probarView.Value = value;
			}
		}
		#endregion 
	}
}
