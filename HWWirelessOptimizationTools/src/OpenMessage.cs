/*
 * Shows the program's message boxes: a plain notice, an error, and a success notice that asks Yes
 * or No and, on Yes, opens the saved file or folder.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace HWWirelessOptimizationTools
{
    /// <summary>
    /// 提示窗口
    /// </summary>
    public class OpenMessage
    {
        /// <summary>
        /// 信息提示
        /// </summary>
        public static void Messags(string text)
        {
            MessageBox.Show(text, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 错误提示
        /// </summary>
        public static void ErrorMessags(string text)
        {
            MessageBox.Show(text, "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 成功提示，询问是否打开保存的文件或文件夹
        /// </summary>
        /// <param name="text">提示内容</param>
        /// <param name="path">保存的文件或文件夹</param>
        /// <param name="isFolder">path是否为文件夹</param>
        public static void NormalMessags(string text, string path, bool isFolder)
        {
            string ask = isFolder ? "\r\n是否打开文件夹？" : "\r\n是否打开文件？";
            if (MessageBox.Show(text + ask, "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                // UseShellExecute hands the path to the shell, so a document or folder opens with
                // its associated program instead of being run as an executable.
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }
        }
    }
}
