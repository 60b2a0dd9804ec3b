/*
 * Checks whether a forum host and a list of update servers can be reached, and prints one status
 * line per host to the console. Each host is pinged first, and a successful reply shows its
 * round-trip time. If the ping fails or throws, a DNS lookup decides whether the host is reported
 * as reachable or unreachable. The domestic servers are checked in array order, then the foreign
 * list, which is empty here, so only a zero-count notice prints. All probes share one Ping object
 * and run synchronously, and the program waits for input before exiting.
 */
using System;
using System.Net.NetworkInformation;

namespace ConsoleApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
            int f = 0;
            Console.Title = "更新服务器检查";
            string[] foreignServers;
            string[] domesticServers = {
                "cdn.updatecheck.example"
                , "serve1.updatecheck.example"
                , "serve.updatecheck.example"
                , "serve2.updatecheck.example"
                , "serve3.updatecheck.example"
            };
            foreignServers = new string[0];
            Console.WriteLine("开始执行服务器状态检查...");
            Ping p = new Ping();
            // A host name that does not resolve makes Send throw; that counts as a failed ping.
            PingReply pr = null;
            // No timeout is passed here, so Ping's default applies instead of the 1000 ms limit
            // used for the update servers.
            try { pr = p.Send("bbs.updatecheck.example"); } catch { }
            if (pr != null && pr.Status == IPStatus.Success)
            {
                Console.WriteLine("论坛服务器检查，运行正常！时延:{0}ms", pr.RoundtripTime);
            }
            else
            {
                try
                {
                    // The fallback resolves a different host name from the one pinged. Only
                    // whether resolution throws matters, and the returned entry is discarded.
                    System.Net.Dns.GetHostEntry("www.updatecheck.example");
                    Console.WriteLine("论坛服务器检查，运行正常！");
                }
                catch
                {
                    Console.WriteLine("论坛服务器检查，网络不通！");
                }
            }
            Console.WriteLine("开始执行检查国内服务器状态");
            Console.WriteLine("=================开始执行检查国内服务器状态=================");
            for (int i = 0; i < domesticServers.Length; i++)
            {
                PingReply reply = null;
                // With the 1000 ms timeout, a slow host returns a non-Success status rather than
                // throwing, so the DNS fallback below still runs.
                try { reply = p.Send(domesticServers[i], 1000); } catch { }
                if (reply != null && reply.Status == IPStatus.Success)
                {
                    // Servers are numbered from 1, so index 0 prints as server 1.
                    Console.WriteLine("国内更新服务器【{0}】，运行正常！时延:{1}ms", i + 1, reply.RoundtripTime);
                }
                else
                {
                    // When the ping fails, a successful DNS lookup of the server still counts as
                    // reachable, but no latency is shown because there is no round-trip time.
                    try
                    {
                        System.Net.Dns.GetHostEntry(domesticServers[i]);
                        Console.WriteLine("国内更新服务器【{0}】，运行正常！", i + 1);
                        f++;
                    }
                    catch
                    {
                        Console.WriteLine("国内更新服务器【{0}】，网络不通！", i + 1);
                    }
                }
            }
            Console.WriteLine("=================开始执行检查国外服务器状态=================");
            // Because the foreign list is empty, this notice prints and the loop below runs zero
            // times.
            if (foreignServers.Length == 0)
            {
                Console.WriteLine("国外更新服务器数量为零！");
            }
            for (int i = 0; i < foreignServers.Length; i++)
            {
                PingReply reply = null;
                try { reply = p.Send(foreignServers[i], 1000); } catch { }
                if (reply != null && reply.Status == IPStatus.Success)
                {
                    Console.WriteLine("国外更新服务器【{0}】，运行正常！时延:{1}ms", i + 1, reply.RoundtripTime);
                    f++;
                }
                else
                {
                    try
                    {
                        System.Net.Dns.GetHostEntry(foreignServers[i]);
                        Console.WriteLine("国外更新服务器【{0}】，运行正常！", i + 1);
                        f++;
                    }
                    catch
                    {
                        Console.WriteLine("国外更新服务器【{0}】，网络不通！", i + 1);
                    }
                }
            }

            Console.WriteLine("============================完成============================");
            Console.WriteLine("按任意键退出");
            // Blocks until a line is entered, which keeps the console open so the results can be
            // read.
            Console.ReadLine();
        }
    }
}
