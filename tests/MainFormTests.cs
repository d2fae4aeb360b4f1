/*
 * Drives the real MainForm end to end through its private controls, which it finds by reflection,
 * while a 50 ms Windows Forms timer answers modal dialogs. Message boxes are recorded and
 * accepted, and every other modal form gets the next action from the acts queue. Each test runs in
 * a fresh temporary directory seeded with two hosts and checks launched commands through the lines
 * of stubs.log. ShowDialog and MessageBox.Show run nested message loops, so the timer keeps
 * ticking inside them, and a click that opens a dialog returns only after the queued action has
 * closed it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using NUnit.Framework;

namespace RemoteOperation.Tests
{
	/// <summary>
	/// 通过主窗口的菜单和按钮测试各项功能
	/// </summary>
	[TestFixture]
	public class MainFormTests
	{
		/// <summary>
		/// Covers public and private instance members, so field and GetMethod reach designer fields
		/// and event handlers.
		/// </summary>
		private const BindingFlags ANY = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		private String dir;
		private MainForm form;
		private DataGridView grid;
		private System.Windows.Forms.Timer timer;
		/// <summary>
		/// Modal forms already dispatched, so a dialog still open on the next tick is not answered
		/// twice.
		/// </summary>
		private List<Form> handled;
		private Queue<Action<Form>> acts;		// 依次处理出现的模态窗口（消息框除外）
		private List<String> messages;			// 出现过的消息框内容

		[SetUp]
		public void setUp()
		{
			// A new GUID directory per test keeps RMTHosts.dat, stubs.log and exports apart; the
			// current directory is switched because these files are used by relative name.
			dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			Environment.CurrentDirectory = dir;
			// Fields are joined by $ as number, name, IP, MAC, description; the first host's
			// description is a single space.
			File.WriteAllLines("RMTHosts.dat", new String[] {
				"1$pc1$127.0.0.1$00-1A-2B-3C-4D-5E$ ",
				"2$pc2$127.0.0.2$00-1A-2B-3C-4D-0E$office" });

			handled = new List<Form>();
			acts = new Queue<Action<Form>>();
			messages = new List<String>();
			// Must run before any click, because this timer is the only thing that closes the
			// modal dialogs the tests trigger.
			timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += answer;
			timer.Start();

			form = new MainForm();
			form.Show();
			grid = (DataGridView)field(form, "dgvHostInfo");
			// 每次打开都用网站地址启动浏览器
			pump(delegate { return File.Exists("stubs.log") && File.ReadAllText("stubs.log").Contains("iexplore about:blank\n"); });
			// Cleared so each test's log holds only the commands that test triggers.
			File.Delete("stubs.log");
		}

		[TearDown]
		public void tearDown()
		{
			timer.Stop();
			// Closes whatever a test left open, such as an IP form kept open after an empty IP.
			foreach (Form f in openForms())
				f.Close();
			// Moves out of the test directory before deleting it recursively.
			Environment.CurrentDirectory = Path.GetTempPath();
			Directory.Delete(dir, true);
		}

		// 消息框记下内容并按“是/确定”，其他模态窗口交给acts
		private void answer(object sender, EventArgs e)
		{
			foreach (Form f in openForms())
			{
				if (!f.Modal || handled.Contains(f))
					continue;
				handled.Add(f);
				if (f.GetType().Name == "MessageBoxForm")
				{
					// Reads the text through the private msgbox_text field of that form type;
					// setting DialogResult on a modal form closes it.
					messages.Add((String)f.GetType().GetField("msgbox_text", ANY).GetValue(f));
					f.DialogResult = DialogResult.Yes;
				}
				else
				{
					// Actions are consumed in the order dialogs appear, so a test must enqueue one
					// per non-message dialog before triggering it; an empty queue makes Dequeue
					// throw inside the tick.
					Action<Form> act = acts.Dequeue();
					// BeginInvoke posts the action so it runs from the dialog's own loop after
					// this handler returns, where it may open message boxes that later ticks
					// answer.
					f.BeginInvoke(act, f);
				}
			}
		}

		private static ArrayList openForms()
		{
			// A copy, so forms can be closed while the loop walks the list without changing the
			// collection being enumerated.
			return new ArrayList(Application.OpenForms);
		}

		// 私有字段，也在基类中查找
		private static Object field(Object owner, String name)
		{
			Type type = owner.GetType();
			// Walks up BaseType so fields declared in a base form are found too, such as
			// UserSelectForm fields on a FUserForm; an unknown name runs past Object and fails.
			while (type.GetField(name, ANY) == null)
				type = type.BaseType;
			return type.GetField(name, ANY).GetValue(owner);
		}

		private static void type(Form f, String name, String text)
		{
			((TextBox)field(f, name)).Text = text;
		}

		private static void press(Form f, String name)
		{
			((Button)field(f, name)).PerformClick();
		}

		private void click(String name)
		{
			((ToolStripItem)field(form, name)).PerformClick();
		}

		private static void pump(Func<bool> done)
		{
			// Pumps messages until done returns true and fails the test after 15 seconds; the 20
			// ms sleep keeps the loop from spinning.
			DateTime end = DateTime.Now.AddSeconds(15);
			while (!done())
			{
				if (DateTime.Now > end)
					Assert.Fail("超时");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		private static String[] log()
		{
			// A missing log counts as no commands, so tests can delete it and compare against an
			// empty list.
			return File.Exists("stubs.log") ? File.ReadAllLines("stubs.log") : new String[0];
		}

		private void selectRows(params int[] rows)
		{
			// Clears first so only the given row indexes stay selected.
			grid.ClearSelection();
			foreach (int row in rows)
				grid.Rows[row].Selected = true;
		}

		// 用户名和密码对话框
		private void login(String user)
		{
			acts.Enqueue(delegate(Form f) {
				type(f, "tbUser", user);
				type(f, "tbPassword", "pw");
				press(f, "btnOK");
				// With an empty user the dialog shows a message and stays open, so the action
				// closes it; otherwise btnOK closes it after running the command.
				if (user == "")
					f.Close();
			});
		}

		#region 打开、保存、购买提示、查看、关于

		[Test]
		public void loadsAndSavesHosts()
		{
			Assert.AreEqual("局域网助手 1.0.0.0", form.Text);
			Assert.AreEqual(2, grid.Rows.Count);
			Assert.AreEqual("00-1A-2B-3C-4D-0E", grid.Rows[1].Cells[3].Value);
			// Added straight to the grid: row 3 has an empty name and row 4 a description
			// containing $.
			grid.Rows.Add("3", "", "127.0.0.3", "00-00-00-00-00-01", "");
			grid.Rows.Add("4", "pc4", "127.0.0.4", "00-00-00-00-00-04", "a$b");
			form.Close();
			// Closing the form saves the grid, and the test expects the empty name written back as
			// a single space.
			CollectionAssert.AreEqual(new String[] {
				"1$pc1$127.0.0.1$00-1A-2B-3C-4D-5E$ ",
				"2$pc2$127.0.0.2$00-1A-2B-3C-4D-0E$office",
				"3$ $127.0.0.3$00-00-00-00-00-01$ ",
				"4$pc4$127.0.0.4$00-00-00-00-00-04$a$b" }, File.ReadAllLines("RMTHosts.dat"));

			// 再次打开，描述中的$保留在描述里
			form = new MainForm();
			form.Show();
			// Waits until the second opening has written its one line to stubs.log.
			pump(delegate { return log().Length == 1; });
			grid = (DataGridView)field(form, "dgvHostInfo");
			Assert.AreEqual(4, grid.Rows.Count);
			// The test requires a $ inside a description to survive the save and reload round
			// trip.
			Assert.AreEqual("a$b", grid.Rows[3].Cells[4].Value);
		}

		[Test]
		public void importAndScanAskForPurchase()
		{
			click("tsbImportInfo");
			click("tsbScanInfo");
			// Both buttons only show the purchase message and leave the two rows unchanged.
			CollectionAssert.AreEqual(new String[] { "请购买正式版使用该功能", "请购买正式版使用该功能" }, messages);
			Assert.AreEqual(2, grid.Rows.Count);
			Assert.AreEqual("127.0.0.2", grid.Rows[1].Cells[2].Value);
		}

		[Test]
		public void viewShowsHostNameAndPing()
		{
			String shown = "";
			acts.Enqueue(delegate(Form f) {
				foreach (Control c in f.Controls)
					shown += c.Text + "\n";
				f.Close();
			});
			// The current row picks the host; row 0 is 127.0.0.1.
			grid.CurrentCell = grid.Rows[0].Cells[0];
			click("toolStripMenuItemView");
			Assert.AreEqual("IP地址：127.0.0.1\n主机名：localhost\nPing：可以连通\n关闭\n", shown);
		}

		[Test]
		public void aboutShowsProductAndVersion()
		{
			String shown = "";
			acts.Enqueue(delegate(Form f) {
				shown = ((Label)field(f, "lblProduct")).Text;
				press(f, "btnOK");
			});
			click("ttsbAbout");
			// Same string as the main window title, built from AssemblyProduct and
			// AssemblyVersion.
			Assert.AreEqual("局域网助手 1.0.0.0", shown);
		}
		#endregion

		#region 远程唤醒

		// 读取唤醒数据包，返回其中的MAC地址
		private static List<String> receive(UdpClient listener, int count)
		{
			List<String> macs = new List<String>();
			IPEndPoint from = null;
			pump(delegate {
				// Drains every queued datagram on each pass, since several packets can arrive
				// between passes.
				while (listener.Available > 0)
				{
					byte[] packet = listener.Receive(ref from);
					Assert.AreEqual(102, packet.Length);
					for (int i=0; i<6; i++)
						Assert.AreEqual(0xFF, packet[i]);
					// Copies 1..15 must each equal copy 0 at bytes 6..11.
					for (int i=1; i<16; i++)
						Assert.AreEqual(BitConverter.ToString(packet, 6, 6), BitConverter.ToString(packet, 6 + i*6, 6));
					// BitConverter.ToString gives upper-case hex pairs joined by -, the same form
					// the hosts file uses.
					macs.Add(BitConverter.ToString(packet, 6, 6));
				}
				return macs.Count >= count;
			});
			return macs;
		}

		[Test]
		public void wakeupFormSendsValidMacOnly()
		{
			// Binds loopback port 9, the port wakeup sends to, so packets arrive here only if the
			// WakeupAddress setting reaches this address.
			UdpClient listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 9));
			try
			{
				acts.Enqueue(delegate(Form f) {
					// Presses with an empty box, then four groups, then a non-hex GG group, then a
					// valid MAC; the timer answers each message before the next step.
					press(f, "btnWakeup");
					type(f, "tbMac", "00-1A-2B-3C");
					press(f, "btnWakeup");
					type(f, "tbMac", "00-1A-2B-3C-4D-GG");
					press(f, "btnWakeup");
					type(f, "tbMac", "00-1A-2B-3C-4D-5E");
					press(f, "btnWakeup");
					press(f, "btnClose");
				});
				click("tsbWakeup");
				Assert.AreEqual(4, messages.Count);
				Assert.AreEqual("请输入MAC地址", messages[0]);
				StringAssert.Contains("MAC地址无效", messages[1]);
				StringAssert.Contains("MAC地址无效", messages[2]);
				Assert.AreEqual("唤醒数据包已发送", messages[3]);
				CollectionAssert.AreEqual(new String[] { "00-1A-2B-3C-4D-5E" }, receive(listener, 1));
				// The extra wait shows that the three rejected inputs sent nothing besides the
				// single good packet.
				Thread.Sleep(200);
				Assert.AreEqual(0, listener.Available);
			}
			finally
			{
				listener.Close();
			}
		}

		[Test]
		public void wakeupRowAndAllSelected()
		{
			UdpClient listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 9));
			try
			{
				// The single-row item wakes only the current row's MAC.
				grid.CurrentCell = grid.Rows[1].Cells[0];
				click("toolStripMenuItemWake");
				CollectionAssert.AreEqual(new String[] { "00-1A-2B-3C-4D-0E" }, receive(listener, 1));

				selectRows(0, 1);
				click("menuItemWakeupAll");
				// AreEquivalent because the two packets may arrive in either order.
				CollectionAssert.AreEquivalent(new String[] { "00-1A-2B-3C-4D-5E", "00-1A-2B-3C-4D-0E" }, receive(listener, 2));
				// Wake-all runs on the form's trd thread; the test waits for that thread to end
				// before reading the progress bar.
				Thread trd = (Thread)field(form, "trd");
				pump(delegate { return !trd.IsAlive; });
				// 全部唤醒后进度条到100再隐藏
				ToolStripProgressBar bar = (ToolStripProgressBar)field(form, "probarView");
				Assert.AreEqual(100, bar.Value);
				Assert.IsFalse(bar.Visible);
			}
			finally
			{
				listener.Close();
			}
		}
		#endregion

		#region 远程关机、重启、注销

		[Test]
		public void rowMenusRunShutdownWithCredentials()
		{
			// Menu item names paired with the switch each must pass; the last two are the forced
			// variants, which add -f.
			String[,] cases = {
				{ "toolStripMenuItemShut", "-s" },
				{ "toolStripMenuItemReboot", "-r" },
				{ "tsmLogoff", "-l" },
				{ "tsmiShutdown", "-s -f" },
				{ "tsmiReboot", "-r -f" } };
			grid.CurrentCell = grid.Rows[1].Cells[0];
			for (int i=0; i<cases.GetLength(0); i++)
			{
				// Each case starts from an empty log and queues one credential answer.
				File.Delete("stubs.log");
				login("admin");
				click(cases[i,0]);
				CollectionAssert.AreEqual(new String[] {
					"net.exe use \\\\127.0.0.2\\ipc$ pw /user:admin",
					"shutdown.exe " + cases[i,1] + " -m \\\\127.0.0.2 -t 0" }, log(), cases[i,0]);
				// Exactly one message per case, so message i belongs to case i.
				Assert.AreEqual("主机 127.0.0.2 操作成功", messages[i]);
			}
		}

		[Test]
		public void toolbarAsksForIPThenRuns()
		{
			String[,] cases = {
				{ "tsbShutdown", "-s" },
				{ "tsbtnReboot", "-r" },
				{ "tsbLogOff", "-l" } };
			for (int i=0; i<cases.GetLength(0); i++)
			{
				File.Delete("stubs.log");
				click(cases[i,0]);
				// The IP form is not modal, so the click returns at once and the test fills in the
				// form directly while the answer timer ignores it.
				ShutOrRebootForm shutForm = (ShutOrRebootForm)Application.OpenForms["ShutOrRebootForm"];
				type(shutForm, "tbIP", "127.0.0.3");
				login("admin");
				// OK opens the modal credential dialog, which the queued login answers, and then
				// closes the IP form.
				press(shutForm, "btnOK");
				CollectionAssert.AreEqual(new String[] {
					"net.exe use \\\\127.0.0.3\\ipc$ pw /user:admin",
					"shutdown.exe " + cases[i,1] + " -m \\\\127.0.0.3 -t 0" }, log(), cases[i,0]);
				Assert.IsNull(Application.OpenForms["ShutOrRebootForm"]);
			}
		}

		[Test]
		public void emptyUserOrIPRunsNothing()
		{
			grid.CurrentCell = grid.Rows[0].Cells[0];
			login("");
			// The empty-user dialog is closed by the login action, and the IP form is then
			// confirmed with no IP.
			click("toolStripMenuItemShut");
			click("tsbShutdown");
			ShutOrRebootForm shutForm = (ShutOrRebootForm)Application.OpenForms["ShutOrRebootForm"];
			press(shutForm, "btnOK");
			CollectionAssert.AreEqual(new String[] { "请输入用户名", "请输入IP地址" }, messages);
			// Neither empty field leads to a launched command.
			CollectionAssert.IsEmpty(log());
		}

		[Test]
		public void shutdownAndRebootAllAfterCountdown()
		{
			selectRows(0, 1);
			// Each all-hosts item asks for confirmation, which the timer answers Yes, and then
			// opens a countdown form.
			click("menuItemShutdownAll");
			click("menuItemRebootAll");
			StringAssert.Contains("关闭选中的所有主机", messages[0]);
			StringAssert.Contains("重新启动选中的所有主机", messages[1]);
			Assert.IsNotNull(Application.OpenForms["TimeLeftForm"]);
			// Nothing runs before the countdown ends.
			CollectionAssert.IsEmpty(log());
			// Four commands: two hosts times shutdown and reboot. No net.exe line appears because
			// the countdown passes an empty user.
			pump(delegate { return log().Length == 4; });
			CollectionAssert.AreEquivalent(new String[] {
				"shutdown.exe -s -m \\\\127.0.0.1 -t 0",
				"shutdown.exe -s -m \\\\127.0.0.2 -t 0",
				"shutdown.exe -r -m \\\\127.0.0.1 -t 0",
				"shutdown.exe -r -m \\\\127.0.0.2 -t 0" }, log());
			pump(delegate { return Application.OpenForms["TimeLeftForm"] == null; });
		}

		[Test]
		public void cancelCountdownRunsNothing()
		{
			selectRows(0, 1);
			click("menuItemShutdownAll");
			// Cancel is pressed at once, stopping the timer before its first tick.
			press(Application.OpenForms["TimeLeftForm"], "btnCancel");
			Assert.IsNull(Application.OpenForms["TimeLeftForm"]);
			// Waits six seconds so that a countdown left running would have had time to act.
			DateTime end = DateTime.Now.AddSeconds(6);
			pump(delegate { return DateTime.Now > end; });
			CollectionAssert.IsEmpty(log());
		}
		#endregion

		#region 复制、导出

		[Test]
		public void copyIPMacAndRow()
		{
			grid.CurrentCell = grid.Rows[1].Cells[0];
			click("menuItemCopyIP");
			Assert.AreEqual("127.0.0.2", Clipboard.GetText());
			click("menuItemCopyMac");
			Assert.AreEqual("00-1A-2B-3C-4D-0E", Clipboard.GetText());
			click("tlmenuItemCopyAll");
			// The whole row is the five cell values joined by single spaces.
			Assert.AreEqual("2 pc2 127.0.0.2 00-1A-2B-3C-4D-0E office", Clipboard.GetText());

			// 空表格上右键表头，没有当前行，不弹出单机菜单
			grid.Rows.Clear();
			MouseEventArgs right = new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0);
			// Invokes the private handler by reflection with column 1, row index -1 and a
			// right-button press at (5, 5).
			form.GetType().GetMethod("dgvHostInfo_CellMouseDown", ANY).Invoke(form, new Object[] { grid, new DataGridViewCellMouseEventArgs(1, -1, 5, 5, right) });
			Assert.IsFalse(((ContextMenuStrip)field(form, "contextMenuStrip")).Visible);
		}

		[Test]
		public void exportSelectedHosts()
		{
			// With nothing selected, export only shows a message and writes no file.
			grid.ClearSelection();
			click("tsmExport");
			Assert.AreEqual("请选择要导出的主机", messages[0]);
			Assert.IsFalse(File.Exists("IP-Mac.txt"));

			selectRows(0, 1);
			// 在保存对话框中输入文件名并保存
			Object sfd = field(form, "sfdIPMac");
			// The save dialog is modal; the action types the full path into its private file name
			// box and presses its save button, both reached through fields of the dialog object.
			acts.Enqueue(delegate(Form f) {
				((ComboBox)field(sfd, "fileNameComboBox")).Text = Path.Combine(dir, "IP-Mac.txt");
				((Button)field(sfd, "openSaveButton")).PerformClick();
			});
			click("tsmExport");
			Assert.AreEqual("导出主机列表成功", messages[1]);
			// Each line is name||IP||MAC; the line order is not checked.
			CollectionAssert.AreEquivalent(new String[] {
				"pc1||127.0.0.1||00-1A-2B-3C-4D-5E",
				"pc2||127.0.0.2||00-1A-2B-3C-4D-0E" }, File.ReadAllLines("IP-Mac.txt"));
		}
		#endregion
	}
}
