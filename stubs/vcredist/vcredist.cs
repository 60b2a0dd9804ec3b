// Stand-in for Microsoft's Visual C++ 2010 runtime installer (vcredist_x64.exe, vcredist_x86.exe), a host
// program that cannot run here. HtLaunch downloads it from http://downloads.example/ and starts it when Windows
// Installer reports no runtime (stubs/msi); this stand-in installs nothing, says so and ends.
using System;

namespace VcRedist
{
    static class Program
    {
        static void Main()
        {
            Console.WriteLine("Visual C++ 2010 runtime installer stand-in: nothing is installed.");
        }
    }
}
