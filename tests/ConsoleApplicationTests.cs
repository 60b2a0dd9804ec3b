using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class ConsoleApplicationTests
    {
        [Fact]
        public void ServerCheckReportsEveryHostAndWaitsForEnter()
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "ConsoleApplication1.exe")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            using (Process process = Process.Start(start))
            {
                process.StandardInput.WriteLine();
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                Assert.Matches(@"论坛服务器检查，运行正常！时延:\d+ms", output);
                for (int i = 1; i <= 5; i++)
                {
                    Assert.Matches(@"国内更新服务器【" + i + @"】，运行正常！时延:\d+ms", output);
                }
                Assert.Contains("国外更新服务器数量为零！", output);
                Assert.Contains("完成", output.Substring(output.IndexOf("国外更新服务器数量为零！")));
                Assert.Equal(0, process.ExitCode);
            }
        }
    }
}
