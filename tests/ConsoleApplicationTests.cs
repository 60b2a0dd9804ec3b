/*
 * Runs ConsoleApplication1.exe under Mono from the test folder and checks its server report. The
 * forum server and five domestic update servers must answer with a latency, foreign servers must
 * be reported as zero, and the run must finish with exit code 0. A second run binds a filtered
 * hosts file over /etc/hosts in a private mount namespace and expects the fifth server to be
 * reported unreachable.
 */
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
            string output = RunServerCheck("mono", "ConsoleApplication1.exe");
            Assert.Matches(@"论坛服务器检查，运行正常！时延:\d+ms", output);
            for (int i = 1; i <= 5; i++)
            {
                Assert.Matches(@"国内更新服务器【" + i + @"】，运行正常！时延:\d+ms", output);
            }
            Assert.Contains("国外更新服务器数量为零！", output);
            // 完成 is searched for only after the foreign-server line, so it must come after that
            // line.
            Assert.Contains("完成", output.Substring(output.IndexOf("国外更新服务器数量为零！")));
        }

        [Fact]
        public void ServerWhoseNameDoesNotResolveIsReportedUnreachable()
        {
            // The check runs with a hosts file that lacks serve3 (the fifth server), in a mount namespace of its own.
            string hosts = Path.GetTempFileName();
            // Every hosts line that mentions the fifth server's name is dropped, so that name no
            // longer resolves through the file.
            File.WriteAllLines(hosts, Array.FindAll(File.ReadAllLines("/etc/hosts"), line => !line.Contains("serve3.updatecheck.example")));
            string output = RunServerCheck("unshare", "-m sh -c \"mount --bind " + hosts + " /etc/hosts && mono ConsoleApplication1.exe\"");
            Assert.Matches(@"国内更新服务器【4】，运行正常！时延:\d+ms", output);
            Assert.Contains("国内更新服务器【5】，网络不通！", output);
            Assert.Contains("完成", output);
        }

        static string RunServerCheck(string fileName, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(fileName, arguments)
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            using (Process process = Process.Start(start))
            {
                // A newline is sent before reading, so a wait for Enter is already answered and
                // ReadToEnd does not block.
                process.StandardInput.WriteLine();
                string output = process.StandardOutput.ReadToEnd();
                // Fails if the program has not exited within 60 seconds or ends with a nonzero
                // code.
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }
    }
}
