/*
 * Reports the machine's free physical memory and whether the operating system is 64-bit, through a
 * factory that only returns a new stateless instance.
 */
using System;

namespace HWWirelessOptimizationTools
{
    /// <summary>
    /// 本机内存与系统位数
    /// </summary>
    public class ComputerInfo
    {
        public static ComputerInfo CreateComputer()
        {
            return new ComputerInfo();
        }

        /// <summary>
        /// 剩余物理内存（MB）
        /// </summary>
        public int GetPhisicalMemory()
        {
            // Bytes are divided by 1024 twice with the remainder dropped, giving whole MB; for
            // example 3,221,225,472 bytes gives 3072.
            return (int)(new Microsoft.VisualBasic.Devices.ComputerInfo().AvailablePhysicalMemory / 1024 / 1024);
        }

        /// <summary>
        /// 假：32位系统/真：64位系统
        /// </summary>
        public bool GetAddressWidth()
        {
            return Environment.Is64BitOperatingSystem;
        }
    }
}
