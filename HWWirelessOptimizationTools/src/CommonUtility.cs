/*
 * Declares two enums whose member names spell WMI hardware class names and property names, so a
 * class and a field can be picked by enum.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Management;
namespace HWWirelessOptimizationTools
{
    public enum WindowsAPIType
    {
        Win32_PhysicalMemory,
        Win32_Processor,
        win32_DiskDrive,
        Win32_ComputerSystemProduct,
        Win32_DesktopMonitor,
        Win32_VideoController,
        Win32_OperatingSystem
    }
    /// <summary>
    /// Values run from zero in declaration order, so reordering members changes any stored number.
    /// </summary>
    public enum WindowsAPIKeys
    {
        Name,
        VideoProcessor,
        AdapterRAM,
        ScreenWidth,
        ScreenHeight,
        Version,
        Size,
        Capacity,
        NumberOfCores
    }
}
