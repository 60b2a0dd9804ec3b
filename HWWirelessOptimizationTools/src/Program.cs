using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace HWWirelessOptimizationTools
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Started by HtLaunch through a path written with backslashes, Mono finds no
            // HWIntegrationTools.exe.config and so no binding redirects: an assembly asked for
            // under another version is then taken from the program's folder.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string file = Path.Combine(Application.StartupPath, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new 主窗体());
        }
    }
}
