/*
 * Drives the HtLaunch launcher's non-public methods by reflection against a loopback HTTP server
 * that stands in for the update server. The tests cover starting HWIntegrationTools.exe, spotting
 * a copy that is already running, the runtime check, comparing the served update time with
 * conf.config, and installing served files. The constructor picks a free port, points the
 * launcher's static server address at it and switches the current directory to the application
 * folder. Dispose closes the server and restores the config and the directory. Message boxes are
 * answered through Dialogs, and new tool processes are found by scanning /proc and then killed.
 */
extern alias htlaunch;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using Launcher = htlaunch::HtLaunch.Main;

namespace Tests
{
    public class HtLaunchTests : IDisposable
    {
        /// <summary>
        /// Response bodies keyed by request path. The tests fill this and Serve reads it on the
        /// listener's threads.
        /// </summary>
        readonly Dictionary<string, byte[]> served = new Dictionary<string, byte[]>();
        /// <summary>
        /// Every requested path, in order. Serve adds to it under a lock because it runs on
        /// listener threads.
        /// </summary>
        readonly List<string> requests = new List<string>();
        readonly HttpListener listener = new HttpListener();
        readonly string server;
        readonly string previousDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// Tests overwrite this config, so the constructor saves its text and Dispose writes it
        /// back.
        /// </summary>
        readonly string config = Path.Combine(Application.StartupPath, "conf.config");
        readonly string savedConfig;
        readonly Launcher launcher = new Launcher();

        public HtLaunchTests()
        {
            // Binding to port 0 makes the system pick a free port. The port is released at once so
            // HttpListener can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The launcher gets a URL with a host name, while the + prefix accepts requests for
            // any host name on that port.
            server = "http://updates.example:" + port + "/";
            listener.Prefixes.Add("http://+:" + port + "/");
            listener.Start();
            // Starts the accept loop; each Serve call queues the next accept.
            listener.BeginGetContext(Serve, null);
            savedConfig = File.ReadAllText(config);
            // Relative paths used during a test resolve in the application folder.
            Environment.CurrentDirectory = Application.StartupPath;
            // Overrides the launcher's static dirPath so its downloads and update info come from
            // this listener.
            typeof(Launcher).GetField("dirPath", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, server);
        }

        public void Dispose()
        {
            // Closing makes the pending EndGetContext throw, which Serve catches to end the loop.
            listener.Close();
            File.WriteAllText(config, savedConfig);
            Environment.CurrentDirectory = previousDirectory;
            launcher.Dispose();
        }

        /// <summary>The loopback update server: answers each path with the bytes served under it.</summary>
        void Serve(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                // The next accept is queued before this request is answered, so several requests
                // can be served at once.
                listener.BeginGetContext(Serve, null);
            }
            catch (Exception)
            {
                // Reached once the listener is closed or stopped; no further accept is queued.
                return;
            }
            lock (requests)
            {
                requests.Add(context.Request.Url.AbsolutePath);
            }
            byte[] body;
            if (served.TryGetValue(context.Request.Url.AbsolutePath, out body))
            {
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            else
            {
                // Paths not in served get 404, which the tests use to make the update info or a
                // download fail.
                context.Response.StatusCode = 404;
            }
            context.Response.Close();
        }

        void ServeUpdate(string updateTime, params string[] files)
        {
            // Builds the Updater.xml the launcher fetches: one UpdateInfo carrying the given
            // UpdateTime, then one Server1 element per file. Each Url points under /files/ on this
            // server.
            StringBuilder xml = new StringBuilder("<Updater><UpdateInfo><Version>2</Version><IsAsk>0</IsAsk><Info>更新</Info><UpdateTime>" + updateTime + "</UpdateTime></UpdateInfo>");
            foreach (string file in files)
            {
                xml.Append("<Server1><Host>updates.example</Host><Url>" + server + "files/" + file + "</Url><FileName>" + file + "</FileName></Server1>");
            }
            served["/Updater.xml"] = Encoding.UTF8.GetBytes(xml.Append("</Updater>").ToString());
        }

        object Call(string method, params object[] arguments)
        {
            // Reaches private and static members by reflection. Exceptions from the method arrive
            // wrapped in TargetInvocationException, which the last test relies on.
            object result = typeof(Launcher).GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).Invoke(launcher, arguments);
            // The launcher ends with Application.Exit, which leaves a quit message for the next message loop: take it here.
            Application.DoEvents();
            return result;
        }

        void SetVCState(bool installed)
        {
            // Sets the private VCState field directly instead of running the real check.
            typeof(Launcher).GetField("VCState", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(launcher, installed);
        }

        /// <summary>Runs the message loop until the condition holds, for 15 s at the most.</summary>
        static void Pump(Func<bool> done)
        {
            // 300 rounds of event processing with a 50 ms sleep each. If the condition never
            // holds, the caller's next assertion reports the failure.
            for (int i = 0; i < 300 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>Ids of the running processes whose command line names the program.</summary>
        static List<int> Running(string program)
        {
            List<int> ids = new List<int>();
            // Each numeric folder under /proc is a process, and its cmdline file holds its command
            // line. The test's own process is left out.
            foreach (string folder in Directory.GetDirectories("/proc"))
            {
                int id;
                try
                {
                    if (int.TryParse(Path.GetFileName(folder), out id) && id != Process.GetCurrentProcess().Id && File.ReadAllText(Path.Combine(folder, "cmdline")).Contains(program))
                    {
                        ids.Add(id);
                    }
                }
                catch (IOException)
                {
                }
            }
            return ids;
        }

        static List<int> WaitForStart(string program, List<int> before)
        {
            // Polls for about 10 s for a matching process not in the before list. Any found are
            // killed so they don't outlive the test, and their ids are returned; an empty list
            // means none started.
            for (int i = 0; i < 100; i++)
            {
                List<int> started = Running(program).Except(before).ToList();
                if (started.Count > 0)
                {
                    started.ForEach(id => Process.GetProcessById(id).Kill());
                    return started;
                }
                Thread.Sleep(100);
            }
            return new List<int>();
        }

        [Fact]
        public void StartsTheToolBesideItselfOrReportsItMissing()
        {
            // Processes already running are recorded first, so only a newly started tool counts.
            List<int> before = Running("HWIntegrationTools.exe");
            Call("star");
            Assert.NotEmpty(WaitForStart("HWIntegrationTools.exe", before));

            string tool = Path.Combine(Application.StartupPath, "HWIntegrationTools.exe");
            // With the tool moved away, star reports 主程序不存在 in a message box. The finally puts the
            // tool back even if the assertion fails.
            File.Move(tool, tool + ".bak");
            try
            {
                using (Dialogs dialogs = new Dialogs())
                {
                    Call("star");
                    Assert.Equal(new[] { "主程序不存在！" }, dialogs.Messages);
                }
            }
            finally
            {
                File.Move(tool + ".bak", tool);
            }
        }

        [Fact]
        public void AToolAlreadyRunningEndsTheLauncherBeforeTheUpdateCheck()
        {
            // A copy of /bin/sleep named HWIntegrationTools runs for 30 s, so a process whose
            // command line names the tool exists while Form1_Load runs.
            string tool = Path.Combine(Files.NewFolder(), "HWIntegrationTools");
            File.Copy("/bin/sleep", tool);
            Process.Start("chmod", "+x " + tool).WaitForExit();
            using (Process running = Process.Start(tool, "30"))
            using (Dialogs dialogs = new Dialogs())
            {
                try
                {
                    Call("Form1_Load", null, EventArgs.Empty);
                    Assert.Equal(new[] { "程序已经运行！" }, dialogs.Messages);
                    // No request reached the listener, so the launcher stopped before fetching
                    // update info.
                    Assert.Empty(requests);
                }
                finally
                {
                    running.Kill();
                }
            }
        }

        [Fact]
        public void FailedDownloadsAreReportedAndTheToolStartsAnyway()
        {
            // The runtime installer comes from http://downloads.example/ on port 80: this server answers there too.
            listener.Prefixes.Add("http://+:80/");
            // The config and the served update time hold the same value in this part.
            File.WriteAllText(config, "<configuration><appSettings><add key=\"UpDate\" value=\"2026-06-01 00:00:00\" /></appSettings></configuration>");
            ServeUpdate("2026-06-01 00:00:00");
            typeof(Launcher).GetField("NetState", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(launcher, true);
            // The installer's path for this system's bitness, served from the port 80 prefix added
            // above.
            string installer = "/vcredist_x" + (Environment.Is64BitOperatingSystem ? "64" : "86") + ".exe";
            // Two rounds. First the installer path answers 404, then it serves bytes that aren't
            // an installer. Each round must show exactly one message and still start the tool.
            foreach (byte[] download in new[] { null, Encoding.UTF8.GetBytes("不是安装程序") })
            {
                if (download != null)
                {
                    served[installer] = download;
                }
                List<int> before = Running("HWIntegrationTools.exe");
                using (Dialogs dialogs = new Dialogs())
                {
                    Call("LoadUpdataInfo");
                    Pump(() => dialogs.Messages.Count > 0);
                    Assert.StartsWith("下载Visual C++ 2010文件失败", Assert.Single(dialogs.Messages));
                    // The message box is answered before the tool starts, so the test waits for
                    // the new process before killing it.
                    Pump(() => Running("HWIntegrationTools.exe").Except(before).Any());
                    Assert.NotEmpty(WaitForStart("HWIntegrationTools.exe", before));
                }
            }

            // An update file that fails to download right after the runtime was installed.
            ServeUpdate("2026-12-01 08:00:00", "missing.zip");
            SetVCState(false);
            List<int> started = Running("HWIntegrationTools.exe");
            using (Dialogs dialogs = new Dialogs())
            {
                // Maininit reports an update is due, because the served update time is later than
                // the configured one.
                Assert.True((bool)Call("Maininit"));
                // missing.zip isn't served, so its download gets 404. The launcher shows one
                // message and still starts the tool.
                Call("UpdaterStart");
                Pump(() => dialogs.Messages.Count > 0);
                Assert.Single(dialogs.Messages);
                Pump(() => Running("HWIntegrationTools.exe").Except(started).Any());
                Assert.NotEmpty(WaitForStart("HWIntegrationTools.exe", started));
            }
        }

        [Fact]
        public void RuntimeCheckAsksWindowsInstallerForThisSystemsProductCodes()
        {
            string previous = Environment.GetEnvironmentVariable("MSI_INSTALLED_PRODUCTS");
            bool is64 = Environment.Is64BitOperatingSystem;
            try
            {
                // The check's result follows this variable's semicolon-separated list of product
                // codes. The list here holds the code matching this system's bitness, so the check
                // passes.
                Environment.SetEnvironmentVariable("MSI_INSTALLED_PRODUCTS", "{0};" + (is64 ? "{1D8E6291-B0D5-35EC-8441-6616F567A0F7}" : "{F0C3E5D1-1ADE-321E-8167-68EF0DE699A5}"));
                Assert.True((bool)Call("ChackVC"));
                // A list holding only a different code makes the check fail. The finally restores
                // the variable either way.
                Environment.SetEnvironmentVariable("MSI_INSTALLED_PRODUCTS", is64 ? "{196BB40D-1578-3D01-B289-BEFC77A11A1E}" : "{DA5E371C-6333-3D8A-93A4-6FD5B20BCC6E}");
                Assert.False((bool)Call("ChackVC"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("MSI_INSTALLED_PRODUCTS", previous);
            }
        }

        [Fact]
        public void UpdateCheckComparesTheServedDateWithTheConfig()
        {
            File.WriteAllText(config, "<configuration><appSettings><add key=\"UpDate\" value=\"2026-06-01 00:00:00\" /></appSettings></configuration>");
            // Maininit returns true only for a later served time. It returns false for an equal
            // time, for a 404 on Updater.xml, and when the server is stopped.
            ServeUpdate("2026-12-01 08:00:00");
            Assert.True((bool)Call("Maininit"));
            ServeUpdate("2026-06-01 00:00:00");
            Assert.False((bool)Call("Maininit"));
            served.Clear();
            Assert.False((bool)Call("Maininit"));
            // Stop leaves the listener object for Dispose to close.
            listener.Stop();
            Assert.False((bool)Call("Maininit"));
        }

        [Fact]
        public void InstallsTheServedFilesAndRecordsTheDate()
        {
            File.WriteAllText(config, "<configuration><appSettings><add key=\"UpDate\" value=\"2026-06-01 00:00:00\" /></appSettings></configuration>");
            MemoryStream zip = new MemoryStream();
            // A zip with one entry inside a subfolder, so installing must create that folder. The
            // zip stream is disposed before ToArray so the archive is complete; ToArray still
            // works on the closed MemoryStream.
            using (ZipOutputStream stream = new ZipOutputStream(zip))
            {
                stream.PutNextEntry(new ZipEntry("更新测试/说明.txt"));
                byte[] text = Encoding.UTF8.GetBytes("版本2");
                stream.Write(text, 0, text.Length);
            }
            served["/files/update-test.zip"] = zip.ToArray();
            served["/files/update-test.txt"] = Encoding.UTF8.GetBytes("<configuration />");
            served["/files/HtLaunch.exe"] = Encoding.UTF8.GetBytes("新启动器");
            // Three files: a new copy of the launcher, a zip to extract, and a .txt the test
            // expects to end up as update-test.config in the application folder.
            ServeUpdate("2026-12-01 08:00:00", "HtLaunch.exe", "update-test.zip", "update-test.txt");
            // AutoUpdate is the launcher's static folder where its own new copy is left. ChackDir
            // runs on it before UpdaterStart.
            string autoUpdate = (string)typeof(Launcher).GetField("AutoUpdate", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            string extracted = Path.Combine(Application.StartupPath, "更新测试", "说明.txt");
            string moved = Path.Combine(Application.StartupPath, "update-test.config");
            List<int> before = Running("HWIntegrationTools.exe");
            try
            {
                using (Dialogs dialogs = new Dialogs())
                {
                    Assert.True((bool)Call("Maininit"));
                    Call("ChackDir", autoUpdate);
                    Call("UpdaterStart");
                    // Waits until the config records the new time or a message box appears,
                    // whichever comes first. No message may have appeared.
                    Pump(() => File.ReadAllText(config).Contains("2026-12-01") || dialogs.Messages.Count > 0);
                    Assert.Empty(dialogs.Messages);
                }
                Assert.Contains("value=\"2026-12-01 08:00:00\"", File.ReadAllText(config));
                Assert.Equal("版本2", File.ReadAllText(extracted));
                Assert.Equal("<configuration />", File.ReadAllText(moved));
                // The running launcher is not replaced: its new copy stays in AutoUpdater.
                Assert.Equal("新启动器", File.ReadAllText(Path.Combine(autoUpdate, "HtLaunch.exe")));
                Assert.NotEmpty(WaitForStart("HWIntegrationTools.exe", before));
                // Processes any messages the launcher left behind before the next test runs.
                Application.DoEvents();
            }
            finally
            {
                // Removes what the install put in the application folder, so later tests and runs
                // don't find it.
                Directory.Delete(Path.GetDirectoryName(extracted), true);
                File.Delete(moved);
                File.Delete(Path.Combine(autoUpdate, "HtLaunch.exe"));
            }

            // GetPathInside refuses a relative path that leads out of the base folder with an
            // IOException. Reflection wraps it in TargetInvocationException.
            TargetInvocationException refused = Assert.Throws<TargetInvocationException>(() => Call("GetPathInside", Application.StartupPath, "../outside.txt"));
            Assert.IsType<IOException>(refused.InnerException);
        }
    }
}
