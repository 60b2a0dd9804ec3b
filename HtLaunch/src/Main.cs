/*
 * Shows a borderless splash window that checks for updates and then starts HWIntegrationTools.exe
 * from the same folder, quitting at once if that program is already running. On load it opens the
 * update URL as a network test; if that fails, it starts the main program right away. Otherwise it
 * may first download and run a runtime installer when none of the listed MSI product codes is
 * installed. A BackgroundWorker then compares the date in the remote Updater.xml with the UpDate
 * value in conf.config; a newer remote date leads to picking a server, downloading its files one
 * by one into AutoUpdater, and moving or unzipping them into the startup folder. The steps hand
 * results to each other through static fields, so Maininit must run before UpdaterStart, and
 * UpdaterStart before filemove.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using HtLaunch.Properties;
using HWWirelessOptimizationTools;
namespace HtLaunch
{
	public class Main : Form
	{
		/// <summary>
		/// Base address of the update host: Form1_Load opens it as the network test, and
		/// GetTheLastUpdateTime appends "Updater.xml" to it.
		/// </summary>
		private static string dirPath = "http://updates.example/";
		/// <summary>
		/// Staging folder for every download, created by ChackDir first; GetPathInside keeps saved
		/// names inside it.
		/// </summary>
		private static string AutoUpdate = Application.StartupPath + "\\AutoUpdater\\";

		/// <summary>
		/// Remote UpdateTime read by Maininit; it is written to conf.config only after files are
		/// applied, so the next run compares equal and skips the update.
		/// </summary>
		private static string thePreUpdateDate;

		/// <summary>
		/// Parsed Updater.xml; UpdateList removes its UpdateInfo table so that each remaining table
		/// describes one server.
		/// </summary>
		private static DataSet UpdataDs = null;

		/// <summary>
		/// Table of the chosen server; each row is one file, with column 1 the URL and column 2 the
		/// file name.
		/// </summary>
		private static DataTable UpdataDT = null;

		private static DataTable UpdataServe = null;

		/// <summary>
		/// Number of rows in UpdataDT, set by UpdaterStart and compared with fileIndex when each
		/// download completes.
		/// </summary>
		private static int fileCount;

		/// <summary>
		/// Index of the next row to download; DownloadFile raises it when a download starts, so it
		/// equals the count of downloads started.
		/// </summary>
		private static int fileIndex;

		private static string fileName;

		private Main.CNNWebClient downWebClient;

		/// <summary>
		/// Message text from UpdateInfo column 2, shown when the user is asked before updating.
		/// </summary>
		private static string strtxt;

		/// <summary>
		/// Flag from UpdateInfo column 1: "1" asks the user first, and any other value updates
		/// without asking.
		/// </summary>
		private static string strACK;

		/// <summary>
		/// Overwritten by SetUpdataServe with the index of the chosen server.
		/// </summary>
		private int serverNumber = 99;
		private ArrayList VCList;


		private bool NetState;//网络状态
		private bool VCState;//C++状态
		private bool Is64BitSystem;//系统状态（32/64）
		/// <summary>
		/// Set on the worker thread by Maininit and read by backgroundWorker1_RunWorkerCompleted.
		/// </summary>
		private bool IsUpdata;//更新状态
		#region 组件声明

		/// <summary>
		/// Windows Installer call that returns the install state of a product code; ChackVC uses
		/// it.
		/// </summary>
		[DllImport("msi.dll")]
		public static extern int MsiQueryProductState(string szProduct);
		private IContainer components;

		private PictureBox pictureBox1;

		private ProgressBar progressBar1;

		private Label label1;

		private Label label2;

		private Label label3;

		private PictureBox pictureBox2;

		private System.Windows.Forms.Timer timer2;

		private BackgroundWorker backgroundWorker1;
		#endregion
		public Main()
		{
			this.InitializeComponent();
			this.pictureBox1.Image = Resources.HtLaunch;
			this.pictureBox2.Image = Resources._1;
			// Set before Form1_Load runs, because ChackVC and DownloadVCFile read it.
			Is64BitSystem = GetAddressWidth();
		}
		/// <summary>
		/// 加载
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Form1_Load(object sender, EventArgs e)
		{
			// killProcess does not end processes: if one is named exactly HWIntegrationTools, it
			// shows a message, calls Application.Exit and returns true, so loading stops here.
			if (this.killProcess("HWIntegrationTools"))
			{
				return;
			}
			// Making the picture the parent lets the Transparent backgrounds show the background
			// image instead of the form.
			this.pictureBox2.Parent = this.pictureBox1;
			this.pictureBox2.BackColor = Color.Transparent;
			this.label1.Parent = this.pictureBox1;
			this.label2.Parent = this.pictureBox1;
			this.label3.Parent = this.pictureBox1;
			this.label3.BackColor = Color.Transparent;
			this.label1.BackColor = Color.Transparent;
			this.label2.BackColor = Color.Transparent;
			this.label3.Text = this.Getinfo();
			this.progressBar1.Visible = false;
			base.Visible = true;
			base.Show();
			// Each 500 ms tick swaps the animation frame in timer2_Tick.
			this.timer2.Interval = 500;
			this.timer2.Enabled = true;
			// The runtime check runs before the network test so that LoadUpdataInfo can decide
			// whether an installer is needed.
			VCState = ChackVC();
			try
			{
				// Opening and closing a stream on dirPath is the connectivity test. Any exception,
				// including one thrown inside LoadUpdataInfo, reaches the catch, which starts the
				// main program with no update.
				WebClient wc = new WebClient();
				wc.OpenRead(new Uri(dirPath)).Close();
				wc.Dispose();
				NetState = true;
				LoadUpdataInfo();
			}
			catch
			{
				star();
			}
		}
		/// <summary>
		/// VC文件列表
		/// </summary>
		/// <param name="Is64"></param>
		/// <returns></returns>
		private ArrayList GetVcList(bool Is64)
		{
			// ChackVC treats any one of the listed product codes being installed as enough.
			if (Is64)
			{
				//64位系统需要VC的GUID集合
				ArrayList a = new ArrayList();
				a.Add("{DA5E371C-6333-3D8A-93A4-6FD5B20BCC6E}");
				a.Add("{C1A35166-4301-38E9-BA67-02823AD72A1B}");
				a.Add("{1D8E6291-B0D5-35EC-8441-6616F567A0F7}");
				a.Add("{88C73C1C-2DE5-3B01-AFB8-B46EF4AB41CD}");
				return a;
			}
			else
			{
				//32位系统需要VC的GUID集合
				ArrayList a = new ArrayList();
				a.Add("{196BB40D-1578-3D01-B289-BEFC77A11A1E}");
				a.Add("{F0C3E5D1-1ADE-321E-8167-68EF0DE699A5}");
				return a;
			}
		}
		/// <summary>
		/// 获取该系统是否是64位系统
		/// </summary>
		/// <returns>假：32位系统/真：64位系统</returns>
		public bool GetAddressWidth()
		{
			return Environment.Is64BitOperatingSystem;
		}
		/// <summary>
		/// 从XML中读取自动升级配置文件
		/// </summary>
		/// <param name="Dir"></param>
		/// <returns>文件配置集合</returns>
		private DataSet GetUpdataFile(string Dir)
		{
			string path = Dir;
			try
			{
				DataSet up = new DataSet();
				// Reads a local XML file; any failure returns null.
				up.ReadXml(path);
				return up;
			}
			catch
			{
				return null;
			}
		}
		/// <summary>
		/// 检查VC文件
		/// </summary>
		/// <returns></returns>
		private bool ChackVC()
		{
			VCList = GetVcList(this.Is64BitSystem);//获取VC文件列表
			foreach (string a in this.VCList)
			{
				int intPro = Main.MsiQueryProductState(a);
				// 5 is the Windows Installer INSTALLSTATE_DEFAULT value, so only a product in that
				// state counts as present.
				if (intPro == 5)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 获取更新
		/// </summary>
		private void LoadUpdataInfo()
		{
			label1.Text = "更新检测中....";
			// The work continues on the UI thread, so DoEvents is needed to repaint the status
			// text first.
			Application.DoEvents();
			ChackDir(AutoUpdate);
			// LoadUpdataInfo runs only after the network test succeeds, so the installer is
			// downloaded when VCState is false; both branches reach backgroundWorker1 in the end.
			if (NetState && !VCState)
			{
				DownloadVCFile();
			}
			else
			{
				this.backgroundWorker1.RunWorkerAsync();
			}
		}


		/// <summary>
		/// 检查更新文件
		/// </summary>
		/// <param name="dir"></param>
		private void ChackDir(string dir)
		{
			if (!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
		}

		/// <summary>
		/// 下载VC文件
		/// </summary>
		private void DownloadVCFile()
		{
			try
			{
				// On a 64-bit system this gives "vcredist_x64.exe", and "vcredist_x86.exe"
				// otherwise.
				fileName = string.Format("vcredist_x{0}.exe", this.Is64BitSystem ? "64" : "86");
				Uri uri = new Uri(string.Format("http://downloads.example/{0}", fileName));
				this.progressBar1.Visible = true;
				WebClient client = new WebClient();
				label1.Text = "正在下载Visual C++ 2010文件....";
				Application.DoEvents();
				progressBar1.Value = 0;
				// The call returns at once, and the result arrives in progressCompleted; only
				// errors thrown while starting reach the catch below.
				client.DownloadFileAsync(uri, AutoUpdate + fileName);
				client.DownloadProgressChanged += new
				DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
				client.DownloadFileCompleted += new
				AsyncCompletedEventHandler(client_DownloadFileCompleted);
			}
			catch (WebException er)
			{
				VCDownloadFailed(er);
			}

		}

		/// <summary>
		/// Invoking the Action runs progressChanging synchronously on the same thread, just as a
		/// direct call would.
		/// </summary>
		private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			Action<DownloadProgressChangedEventArgs> progressAction = new Action<DownloadProgressChangedEventArgs>(progressChanging);
			progressAction.Invoke(e);
		}

		private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			Action<AsyncCompletedEventArgs> progressAction = new Action<AsyncCompletedEventArgs>(progressCompleted);
			progressAction.Invoke(e);
		}
		/// <summary>
		/// 下载中
		/// </summary>
		/// <param name="de"></param>
		private void progressChanging(DownloadProgressChangedEventArgs de)
		{
			// ProgressPercentage runs from 0 to 100, which matches the progress bar's default
			// range.
			progressBar1.Value = de.ProgressPercentage;
		}
		/// <summary>
		/// 下载完成
		/// </summary>
		/// <param name="de"></param>
		private void progressCompleted(AsyncCompletedEventArgs de)
		{
			// A failed download skips installing but still moves on to the update check through
			// VCDownloadFailed.
			if (de.Error != null)
			{
				VCDownloadFailed(de.Error);
				return;
			}
			label1.Text = string.Format("安装Visual C++ 2010文件....");
			string startinfo = AutoUpdate + fileName;
			ProcessStartInfo process = new ProcessStartInfo(startinfo);//定义程序执行信息  
			process.UseShellExecute = true;//设置是否使用操作系统shell启动进程  
			try
			{
				Process.Start(process);
			}
			catch (Win32Exception er)
			{
				VCDownloadFailed(er);
				return;
			}
			// Waits for the installer to finish: after one second, it checks each second whether
			// any process name contains "vcredist_x64" (or "x86"). The loop ends with VCState
			// false and blocks the UI thread while it waits.
			Thread.Sleep(1000);
			do
			{
				Thread.Sleep(1000);
				VCState = ChackProcess(Path.GetFileNameWithoutExtension(fileName));
			}
			while (VCState == true);
			this.backgroundWorker1.RunWorkerAsync();
		}
		/// <summary>
		/// 下载或安装失败：提示后继续检查更新
		/// </summary>
		private void VCDownloadFailed(Exception er)
		{
			// A failure is only reported; the update check still runs afterwards.
			MeBox(string.Format("下载Visual C++ 2010文件失败，缺失该组件将会导致软件不可用，可尝试手动下载！\r\n失败原因：{0}", er.Message));
			this.backgroundWorker1.RunWorkerAsync();
		}
		/// <summary>
		/// 获取下载地址
		/// </summary>
		/// <param name="ds">更新列表</param>
		/// <returns></returns>
		private DataTable SetUpdataServe(DataSet ds)
		{
			// Picks the server table. If the update host answers a ping, each table's address (row
			// 0, column 0) is pinged with a 1 s timeout, and the fastest reply wins. For example,
			// replies of 40 ms and 15 ms give serverNumber 2 and return Tables[1]. Ping failures
			// for one server are ignored.
			int count = ds.Tables.Count;
			try
			{
				Ping p = new Ping();
				PingReply pr = p.Send("updates.example", 1000);
				if (pr.Status == IPStatus.Success)
				{
					int time = 999999;
					for (int i = 0; i < count; i++)
					{
						label1.Text = string.Format("检查更新服务器[{0}]....", i + 1);
						Application.DoEvents();
						string ip = ds.Tables[i].Rows[0][0].ToString();//取得本服务器地址
						try
						{
							PingReply prr = p.Send(ip, 1000);
							if (prr.Status == IPStatus.Success)
							{
								if (time > prr.RoundtripTime)
								{
									time = (int)prr.RoundtripTime;
									serverNumber = i + 1;
								}
							}
						}
						catch
						{
						}
					}
					return ds.Tables[serverNumber - 1];
				}
				else
				{
					// When the host ping gets no Success reply, this returns the first table whose
					// address resolves through DNS.
					for (int i = 0; i < ds.Tables.Count; i++)
					{
						try
						{
							label1.Text = string.Format("检查更新服务器[{0}]....", i + 1);
							Application.DoEvents();
							string ip = ds.Tables[i].Rows[0][0].ToString();//取得本服务器地址
							Dns.GetHostEntry(ip);
							Thread.Sleep(200);
							serverNumber = i;
							return ds.Tables[i];
						}
						catch
						{
						}
					}
				}
			}
			catch
			{
				serverNumber = 0;
				foreach (DataTable i in ds.Tables)
				{
					try
					{
						serverNumber++;
						label1.Text = string.Format("检查更新服务器[{0}]....", serverNumber);
						Application.DoEvents();
						string ip = i.Rows[0][0].ToString();//取得本服务器地址
						Dns.GetHostEntry(ip);
						Thread.Sleep(200);
						return i;
					}
					catch
					{
					}
				}
			}
			// Returns null when no address resolves, and UpdateList then shows the server error.
			return null;
		}
		/// <summary>
		/// 从远程文件中读取自动升级配置文件
		/// </summary>
		/// <param name="Dir">文件地址</param>
		/// <returns>文件配置集合</returns>
		private static DataSet GetUpdataFileList(string Dir)
		{
			// Reads the remote XML through CNNWebClient with DTD processing prohibited and no
			// resolver. Any failure returns null, which GetTheLastUpdateTime turns into an empty
			// date.
			try
			{
				string path = Dir;
				DataSet up = new DataSet();
				using (CNNWebClient client = new CNNWebClient())
				using (Stream s = client.OpenReadAsyncWithTimeout(new Uri(path)))
				{
					XmlReaderSettings settings = new XmlReaderSettings();
					settings.DtdProcessing = DtdProcessing.Prohibit;
					settings.XmlResolver = null;
					up.ReadXml(XmlReader.Create(s, settings));
					return up;
				}
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// 启动动画
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timer2_Tick(object sender, EventArgs e)
		{
			// Next(1, 4) gives 1, 2 or 3, so each tick shows resource "_1", "_2" or "_3".
			Random ran = new Random();
			ResourceManager resources = new ResourceManager("HtLaunch.Properties.Resources", typeof(Resources).Assembly);
			this.pictureBox2.Image = (Image)resources.GetObject("_" + ran.Next(1, 4).ToString());
			Application.DoEvents();
		}
		/// <summary>
		/// 获取版本信息
		/// </summary>
		/// <returns></returns>
		public string Getinfo()
		{
			// Label text built from the main program's file version; it is empty when the file is
			// missing.
			if (File.Exists(Application.StartupPath + "\\HWIntegrationTools.exe"))
			{
				FileVersionInfo.GetVersionInfo(Path.Combine(Application.StartupPath, "HWIntegrationTools.exe"));
				FileVersionInfo v = FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\HWIntegrationTools.exe");
				return "版本: " + v.FileVersion;
			}
			return "";
		}

		/// <summary>
		/// 进程监视
		/// </summary>
		/// <param name="name"></param>
		/// <returns>真：程序已经运行，启动器退出</returns>
		private bool killProcess(string name)
		{
			Process[] myProcesses = Process.GetProcesses();
			foreach (Process thisProcess in myProcesses)
			{
				// Process names have no ".exe", so this is an exact match on the bare name.
				if (thisProcess.ProcessName == name)
				{
					MeBox("程序已经运行！");
					Application.Exit();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 进程检查
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private bool ChackProcess(string name)
		{
			Process[] myProcesses = Process.GetProcesses();
			foreach (Process thisProcess in myProcesses)
			{
				// A substring match, so longer names that contain the given name also count as
				// running.
				if (thisProcess.ProcessName.Contains(name))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 执行
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on a worker thread, so the network reads in Maininit do not freeze the splash;
			// it only sets fields and touches no controls.
			IsUpdata = Maininit();
		}

		/// <summary>
		/// 完成
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Started from the UI thread, so this handler runs there and can show dialogs.
			if (IsUpdata)
			{
				// With strACK "1", the user sees strtxt and can choose Cancel, which starts the
				// current version unchanged.
				if (strACK == "1")
				{
					DialogResult result = MessageBox.Show(strtxt, "发现新版本，是否更新？", MessageBoxButtons.OKCancel);
					if (result == DialogResult.OK)
					{
						//更新操作代码
						UpdaterStart();
					}
					else
					{
						//取消
						star();
					}
				}
				else
				{
					UpdaterStart();
				}
			}
			else
			{
				star();
			}
		}
		/// <summary>
		/// 启动应用程序
		/// </summary>
		private void star()
		{
			// Starts the main program with the argument "ok" and quits the launcher on every path;
			// a missing file or a failed start shows a message first.
			if (File.Exists(Application.StartupPath + "\\HWIntegrationTools.exe"))
			{
				try
				{
					label1.Text = "软件启动中....";
					Application.DoEvents();
					Thread.Sleep(200);
					string strPath = Application.StartupPath + @"\HWIntegrationTools.exe";//进程路径                                                                                                
					ProcessStartInfo process = new ProcessStartInfo(strPath, "ok");//定义程序执行信息  
					process.UseShellExecute = true;//设置是否使用操作系统shell启动进程  
					Process.Start(process);

					Application.Exit();
				}
				catch
				{
					MeBox("软件启动失败，请重试！");
					Application.Exit();
				}
			}
			else
			{
				MeBox("主程序不存在！");
				Application.Exit();
			}
		}
		/// <summary>
		/// 获取本地配置
		/// </summary>
		/// <returns></returns>
		private bool Maininit()
		{
			try
			{
				// This call must come first: besides the date, it fills UpdataDs, strACK and
				// strtxt, which the completion handler and UpdateList use later.
				thePreUpdateDate = GetTheLastUpdateTime(dirPath);  //获取远程服务器中配置的最后更新日期
				string theLastUpdateDate = GetConfigValue("conf.config", "UpDate");  //获取当前版本中记录的最后更新日期
				// Returns true only when both dates exist and the remote one is strictly later.
				// Equal dates give false, and a date that fails to parse with the invariant
				// culture throws, which also ends in false.
				if (!string.IsNullOrEmpty(thePreUpdateDate) && !string.IsNullOrEmpty(theLastUpdateDate))  //如果远程记录的最后更新日期和本地记录的最后更新日期都不是空
				{
					if (DateTime.Compare(Convert.ToDateTime(thePreUpdateDate, CultureInfo.InvariantCulture), Convert.ToDateTime(theLastUpdateDate, CultureInfo.InvariantCulture)) > 0)  //比较两个日期时间
					{
						return true;
					}
					return false;
				}
				else
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// 文件下载中
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void downWebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			// The bar moves only when the event carries a user state object.
			if (e.UserState != null)
			{
				label1.Text = string.Format(CultureInfo.InvariantCulture, "正在获取更新文件....");
				progressBar1.Value = e.ProgressPercentage;
			}
		}
		/// <summary>
		/// 文件下载完成
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void downWebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			Application.DoEvents();
			// With either VCState value, a failed file shows its message and starts the main
			// program without applying any downloaded files.
			if (VCState == false)
			{
				if (e.Error != null)
				{
					MeBox(e.Error.Message);
					star();
					return;
				}
			}
			else
			{
				if (e.Error != null)
				{
					MeBox(e.Error.Message);
					star();
					return;
				}
			}
			// This chains the downloads. With 3 rows: DownloadFile(0) sets fileIndex to 1, then
			// 3>1 starts row 1, 3>2 starts row 2, and 3>3 fails, so UpdaterClose runs.
			if (Main.fileCount > Main.fileIndex)
			{
				this.DownloadFile(Main.fileIndex);
				return;
			}
			this.UpdaterClose();
		}

		/// <summary>
		/// 写入配置
		/// </summary>
		/// <param name="path">文件路径及文件名e:\conf.xml</param>
		/// <param name="appKey">需存储的节点名称</param>
		/// <param name="appValue">需存储的节点值</param>
		internal static void SetConfigValue(string path, string appKey, string appValue)
		{
			// The path is relative to the startup folder, and the file must already contain an
			// appSettings node.
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			try
			{
				xmlDoc.Load(Application.StartupPath + "\\" + path);
				XmlNode xNode;
				XmlElement xElem1;
				XmlElement xElem2;
				xNode = xmlDoc.SelectSingleNode("//appSettings");
				// A // XPath searches the whole document, not only under appSettings, and appKey
				// is placed inside the quoted predicate as it is.
				xElem1 = (XmlElement)xNode.SelectSingleNode("//add[@key=\"" + appKey + "\"]");
				if (xElem1 != null)
				{
					xElem1.SetAttribute("value", appValue);
				}
				else
				{
					// When the key is missing, a new add element is appended under appSettings.
					xElem2 = xmlDoc.CreateElement("add");
					xElem2.SetAttribute("key", appKey);
					xElem2.SetAttribute("value", appValue);
					xNode.AppendChild(xElem2);
				}
				xmlDoc.Save(Application.StartupPath + "\\" + path);
			}
			catch (XmlException XE)
			{
				MeBox(XE.Message);
				Application.Exit();
			}
		}

		/// <summary>
		/// 读取配置
		/// </summary>
		/// <param name="path">文件路径及文件名e:\conf.cfg</param>
		/// <param name="appKey">需读取的节点名称</param>
		/// <returns>返回节点值</returns>
		internal static string GetConfigValue(string path, string appKey)
		{
			// A missing file, a missing node or a missing key all give "".
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			XmlNode xNode;
			XmlElement xElem1 = null;
			try
			{
				xmlDoc.Load(Application.StartupPath + "\\" + path);
				xNode = xmlDoc.SelectSingleNode("//appSettings");
				xElem1 = (XmlElement)xNode.SelectSingleNode("//add[@key=\"" + appKey + "\"]");
			}
			catch
			{
				return "";
			}
			if (xElem1 != null)
			{
				return xElem1.GetAttribute("value");
			}
			return "";
		}

		/// <summary>
		/// 获取最新的文件更新日期
		/// </summary>
		/// <param name="Dir"></param>
		/// <returns>最新更新日期</returns>
		private static string GetTheLastUpdateTime(string Dir)
		{
			string aLastUpdateTime = "";
			// Builds the address from dirPath plus "Updater.xml".
			string path = Dir + "Updater.xml";
			UpdataDs = GetUpdataFileList(path);
			if (UpdataDs == null)
			{
				return aLastUpdateTime;
			}
			// Reads row 0 of UpdateInfo: columns 1 and 2 by position and the date by name. The
			// date is returned, and the other two values are stored in static fields.
			strACK = UpdataDs.Tables["UpdateInfo"].Rows[0][1].ToString();
			strtxt = UpdataDs.Tables["UpdateInfo"].Rows[0][2].ToString();
			return UpdataDs.Tables["UpdateInfo"].Rows[0]["UpdateTime"].ToString();
		}

		/// <summary>
		/// 更新检查
		/// </summary>
		private void UpdaterStart()
		{
			// Resets the counters and starts the download chain with row 0; with no server it
			// starts the current version instead.
			this.progressBar1.Visible = true;
			UpdataDT = this.UpdateList();
			if (UpdataDT != null)
			{
				Main.fileIndex = 0;
				Main.fileCount = UpdataDT.Rows.Count;
				this.DownloadFile(0);
				return;
			}
			star();
		}

		/// <summary>
		/// 文件更新列表
		/// </summary>
		/// <returns></returns>
		private DataTable UpdateList()
		{
			// Removing UpdateInfo leaves only server tables for SetUpdataServe, so this has to
			// happen after GetTheLastUpdateTime has read that table.
			UpdataDs.Tables.Remove("UpdateInfo");
			Main.UpdataServe = this.SetUpdataServe(Main.UpdataDs);
			if (Main.UpdataServe != null)
			{
				return Main.UpdataServe;
			}
			MessageBox.Show("检测更新服务器异常，请检查网络、\r\n或者进入软件后在备份更新处下载安装包");
			return null;
		}

		/// <summary>
		/// 下载文件准备
		/// </summary>
		/// <param name="row"></param>
		private void DownloadFile(int row)
		{
			try
			{
				this.downWebClient = new Main.CNNWebClient();
				// Column 2 holds the file name, which is also used to name the saved copy.
				Main.fileName = Main.UpdataDT.Rows[row][2].ToString();//所下载的文件
				// Raised before the asynchronous start, so the completion handler knows how many
				// rows have already begun.
				Main.fileIndex++;
				this.label1.Text = string.Format(CultureInfo.InvariantCulture, "正在获取更新文件....");
				this.progressBar1.Value = 0;
				// Every "txt" in the name becomes "config", so "app.txt" is saved as "app.config";
				// filemove applies the same change to find it. GetPathInside throws IOException
				// for a name that leaves AutoUpdater, and the catch below handles it.
				this.downWebClient.DownloadFileAsyncWithTimeout(new Uri(Main.UpdataDT.Rows[row][1].ToString()), GetPathInside(Main.AutoUpdate, Main.fileName.Replace("txt", "config")));//下载该文件并重新改为.config文件
				this.downWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.downWebClient_DownloadProgressChanged);
				this.downWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(this.downWebClient_DownloadFileCompleted);
			}
			catch (WebException ex)
			{
				Main.MeBox(string.Format("获取更新文件失败,服务器名称【{0}】\r\n失败原因：{1}", Main.UpdataDT.TableName, ex.Message));
				this.star();
			}
			catch (IOException ex)
			{
				Main.MeBox(string.Format("获取更新文件失败,服务器名称【{0}】\r\n失败原因：{1}", Main.UpdataDT.TableName, ex.Message));
				this.star();
			}
		}

		/// <summary>
		/// 获取目录内的文件路径
		/// </summary>
		/// <param name="baseDir"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		private static string GetPathInside(string baseDir, string name)
		{
			// The separator is added so that a sibling folder such as "C:\AppX" does not pass the
			// prefix test for root "C:\App". A name like "..\a.dll" resolves outside the root and
			// throws.
			string root = Path.GetFullPath(baseDir);
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				root += Path.DirectorySeparatorChar;
			}
			string full = Path.GetFullPath(Path.Combine(root, name));
			if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
			{
				throw new IOException("文件名无效：" + name);
			}
			return full;
		}
		/// <summary>
		/// 信息提示窗口
		/// </summary>
		/// <param name="txt"></param>
		private static void MeBox(string txt)
		{
			// DefaultDesktopOnly shows the box on the active desktop, with no owner form.
			MessageBox.Show(txt, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
		}

		/// <summary>
		/// 更新关闭（更新成功后执行的操作）
		/// </summary>
		private void UpdaterClose()
		{
			// The finally block always quits, so the launcher ends either way; the main program
			// starts only if filemove returns true.
			try
			{
				if (filemove())//文件覆盖
				{
					progressBar1.Visible = false;
					label1.Text = "更新成功,正在启动程序...";
					Application.DoEvents();
					Thread.Sleep(1000);//等待一秒
									   //更新XML文件中的日期
					string strPath = Application.StartupPath + @"\HWIntegrationTools.exe";//进程路径                                                                                                
					ProcessStartInfo process = new ProcessStartInfo(strPath, "ok");//定义程序执行信息  
					process.UseShellExecute = true;//设置是否使用操作系统shell启动进程  
					Process.Start(process);
					// Storing the remote date makes the next Maininit return false until the
					// server lists a later date.
					SetConfigValue("conf.config", "UpDate", thePreUpdateDate);
				}
			}
			catch (Win32Exception ex)
			{
				MeBox(ex.Message);
				Application.Exit();
			}
			finally
			{
				Application.Exit();
			}
		}
		/// <summary>
		/// 文件移动
		/// </summary>
		/// <returns></returns>
		private bool filemove()
		{
			try
			{
				foreach (DataRow a in Main.UpdataDT.Rows)
				{
					Application.DoEvents();
					// Uses the same name change as DownloadFile so the staged copy is found.
					string saved = a[2].ToString().Replace("txt", "config");//下载时保存的文件名
					string source = GetPathInside(Main.AutoUpdate, saved);
					string target = GetPathInside(Application.StartupPath, saved);
					// A name containing ".zip" or ".ZIP" is unpacked into the startup folder and
					// the staged archive is deleted; a failed unpack stops the whole update.
					if (a[2].ToString().Contains(".zip") || a[2].ToString().Contains(".ZIP"))
					{
						UnZipClass unf = new UnZipClass();
						if (unf.UnZip(source, Application.StartupPath))
						{
							File.Delete(source);
							continue;
						}
						label1.Text = "更新失败！";
						MessageBox.Show("更新失败,请尝试重新启动软件");
						return false;
					}
					// The existing file is deleted first because File.Move does not overwrite.
					if (File.Exists(target))
					{
						if (a[2].ToString() != "HtLaunch.exe")
						{
							File.Delete(target);

						}
						else
						{
							// 正在运行的启动器不能覆盖，新文件留在AutoUpdater中
							continue;
						}
					}
					File.Move(source, target);
				}
			}
			catch (Exception ex)
			{
				// Any exception stops the loop; files moved earlier stay moved.
				MessageBox.Show(ex.Message);
				return false;
			}
			return true;
		}
		#region 自动生成事件
		private void pictureBox1_LoadCompleted(object sender, AsyncCompletedEventArgs e)
		{
		}

		private void BackDownload_DoWork(object sender, DoWorkEventArgs e)
		{
		}

		private void BackDownload_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}

		private void BackDownload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: label1 shows status, progressBar1 stays hidden until a download starts,
		/// timer2 drives the animation, and backgroundWorker1 is wired to its DoWork and completion
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Main));
			this.progressBar1 = new ProgressBar();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.pictureBox2 = new PictureBox();
			this.pictureBox1 = new PictureBox();
			this.backgroundWorker1 = new BackgroundWorker();
			((ISupportInitialize)this.pictureBox2).BeginInit();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			base.SuspendLayout();
			this.progressBar1.BackColor = Color.OrangeRed;
			this.progressBar1.ForeColor = Color.Chartreuse;
			this.progressBar1.Location = new Point(177, 199);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(137, 10);
			this.progressBar1.TabIndex = 5;
			this.label1.BackColor = Color.Transparent;
			this.label1.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label1.ForeColor = SystemColors.Info;
			this.label1.Location = new Point(47, 175);
			this.label1.Name = "label1";
			this.label1.Size = new Size(397, 21);
			this.label1.TabIndex = 4;
			this.label1.Text = "软件初始化.....";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			this.label2.BackColor = Color.Transparent;
			this.label2.Font = new Font("宋体", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label2.ForeColor = Color.White;
			this.label2.Location = new Point(93, 230);
			this.label2.Name = "label2";
			this.label2.Size = new Size(303, 29);
			this.label2.TabIndex = 6;
			this.label2.Text = "欢迎使用华为集成工具";
			this.label2.TextAlign = ContentAlignment.MiddleCenter;
			this.label3.AutoSize = true;
			this.label3.BackColor = Color.Transparent;
			this.label3.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label3.ForeColor = Color.White;
			this.label3.Location = new Point(8, 7);
			this.label3.Name = "label3";
			this.label3.Size = new Size(147, 14);
			this.label3.TabIndex = 7;
			this.label3.Text = "欢迎使用华为集成工具";
			this.timer2.Tick += new EventHandler(this.timer2_Tick);
			this.pictureBox2.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.pictureBox2.BackColor = Color.Transparent;
			this.pictureBox2.Location = new Point(180, 44);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new Size(128, 128);
			this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 8;
			this.pictureBox2.TabStop = false;
			this.pictureBox1.BackColor = Color.Transparent;
			this.pictureBox1.Dock = DockStyle.Fill;
			this.pictureBox1.Image = Resources.HtLaunch;
			this.pictureBox1.Location = new Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(496, 304);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.LoadCompleted += new AsyncCompletedEventHandler(this.pictureBox1_LoadCompleted);
			this.backgroundWorker1.WorkerReportsProgress = true;
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(496, 304);
			base.Controls.Add(this.pictureBox2);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.progressBar1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.pictureBox1);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.Name = "Main";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "华为集成工具";
			base.Load += new EventHandler(this.Form1_Load);
			((ISupportInitialize)this.pictureBox2).EndInit();
			((ISupportInitialize)this.pictureBox1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		#endregion

		public delegate void TimeoutCaller(object userdata);
		/// <summary>
		/// Watchdog that raises TimeOver from a background thread once Timeout seconds pass since
		/// the last Reset.
		/// </summary>
		public class Calculagraph
		{
			private DateTime _startTime;
			/// <summary>
			/// Default span of 10 seconds, used when Timeout is never set.
			/// </summary>
			private TimeSpan _timeout = new TimeSpan(0, 0, 10);
			private bool _hasStarted;
			private object _userdata;

			/// <summary>
			/// 到达设置的值后触发此事件。
			/// </summary>
			public event TimeoutCaller TimeOver;

			/// <summary>
			/// 使用object类型参数来初始化计时器
			/// </summary>
			/// <param name="userdata">重要的必要参数</param>
			public Calculagraph(object userdata)
			{
				// Subscribing its own OnTimeOver makes stopping the default; handlers added later
				// run as well.
				TimeOver += new TimeoutCaller(OnTimeOver);
				_userdata = userdata;
			}

			/// <summary>
			/// 当到达Timeout的值时执行此方法。
			/// </summary>
			/// <param name="userdata">你在构造函数中传递的参数</param>
			public virtual void OnTimeOver(object userdata)
			{
				//默认行为是Stop()
				Stop();

			}

			/// <summary>
			/// 设置Timeout时间。秒为单位，参数小于等于0 时，使用默认的10 秒。
			/// </summary>
			public int Timeout
			{
				get
				{
					return _timeout.Seconds;
				}
				set
				{
					// Values of zero or less leave the current span unchanged.
					if (value <= 0)
						return;
					_timeout = new TimeSpan(0, 0, value);
				}
			}

			/// <summary>
			/// 指示计时器是否已经开始。
			/// </summary>
			public bool HasStarted
			{
				get { return _hasStarted; }
			}

			/// <summary>
			/// 启动Calculagraph计时器
			/// </summary>
			public void Start()
			{
				Reset();
				_hasStarted = true;
				// Each Start creates a new background thread, which does not keep the process
				// alive.
				Thread th = new Thread(WaitCall);
				th.IsBackground = true;
				th.Start();
			}

			/// <summary>
			/// 重置计时器
			/// </summary>
			public void Reset()
			{
				// Moving the start time forward extends the wait; CNNWebClient calls this on each
				// progress event.
				_startTime = DateTime.Now;
			}

			/// <summary>
			/// 停止计时
			/// </summary>
			public void Stop()
			{
				_hasStarted = false;
			}

			/// <summary>
			/// 检查是否已经到达指定Timeout时间。
			/// </summary>
			/// <remarks>返回true : 当前设置的Timeout事件到达</remarks>
			private bool checkTimeout()
			{
				// Compares elapsed seconds with Timeout; with a 10 s timeout, 10 s since the last
				// Reset counts as timed out.
				return (DateTime.Now - _startTime).Seconds >= Timeout;

			}

			/// <summary>
			/// 计时线程的工作代码
			/// </summary>
			private void WaitCall()
			{
				try
				{
					// Checks once a second, so a timeout is noticed up to a second late.
					while (_hasStarted && !checkTimeout())
					{
						Thread.Sleep(1000);
					}
					if (TimeOver != null)
						TimeOver(_userdata);
				}
				catch (Exception)
				{
					Stop();
				}
			}
		}

		/// <summary>
		/// WebClient that adds HTTP timeouts and cancels an asynchronous download after a stretch
		/// of seconds with no progress.
		/// </summary>
		public class CNNWebClient : WebClient
		{
			private Calculagraph _timer;
			/// <summary>
			/// Seconds; setting a value of zero or less stores 10.
			/// </summary>
			private int _timeOut = 10;

			public int Timeout
			{
				get { return _timeOut; }
				set
				{
					if (value <= 0)
						_timeOut = 10;
					else
						_timeOut = value;
				}
			}

			protected override WebRequest GetWebRequest(Uri address)
			{
				// The cast expects an http or https address.
				HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(address);
				// Converts seconds to milliseconds, so 10 gives 10000 ms for both the response and
				// stream reads.
				request.Timeout = 1000 * Timeout;      // 下载数据流时的  Http 超时
				request.ReadWriteTimeout = 1000 * Timeout;// 读取数据的时长（流方式读取时，使用此设置）
				return request;
			}

			public void DownloadFileAsyncWithTimeout(Uri address, string fileName)
			{
				// The timer and handlers are created once per client, so repeated calls do not add
				// duplicate subscriptions.
				if (_timer == null)
				{
					_timer = new Calculagraph(this);
					_timer.Timeout = Timeout;       // 指定超时秒数（若该时间内未接收到数据，则下载操作被中断）
					_timer.TimeOver += new TimeoutCaller(_timer_TimeOver);
					// Each progress event resets the timer, so cancelling depends on time without
					// progress, not on total download time.
					DownloadProgressChanged += new DownloadProgressChangedEventHandler(CNNWebClient_DownloadProgressChanged);
				}
				DownloadFileAsync(address, fileName);
				_timer.Start();
			}

			/// <summary>
			/// Despite its name, this opens the stream synchronously; the timer starts first, and
			/// since no progress handler is added here, nothing resets it.
			/// </summary>
			public Stream OpenReadAsyncWithTimeout(Uri address)
			{
				if (_timer == null)
				{
					_timer = new Calculagraph(this);
					_timer.Timeout = Timeout;       // 指定超时秒数（若该时间内未接收到数据，则下载操作被中断）
					_timer.TimeOver += new TimeoutCaller(_timer_TimeOver);
				}
				_timer.Start();
				return OpenRead(address);
			}

			private void CNNWebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
			{
				_timer.Reset();
			}

			/// <summary>
			/// CancelAsync ends the pending asynchronous operation, and its completed event then
			/// fires.
			/// </summary>
			private void _timer_TimeOver(object userdata)
			{
				//超时后关闭
				CancelAsync();
			}
		}
	}
}
