/*
 * Wraps the three standard dialogs for picking an Excel file to open, an .xlsx path to save to, or
 * a folder. Each returns the chosen path, or null when the user cancels, so every caller must
 * check for null.
 */
using System.Windows.Forms;

namespace HWWirelessOptimizationTools
{
    /// <summary>
    /// 文件选择窗口，取消时返回null
    /// </summary>
    public class fileDialog
    {
        /// <summary>
        /// 打开Excel文件
        /// </summary>
        public static string GetFileName()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel文件|*.xlsx;*.xls";
            return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }

        /// <summary>
        /// 保存Excel文件
        /// </summary>
        /// <param name="name">默认文件名</param>
        /// <param name="flag">文件已存在时是否询问覆盖</param>
        public static string SetFileName(string name, bool flag)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel文件|*.xlsx";
            dialog.FileName = name;
            // With flag false the dialog accepts the name of an existing file without asking.
            dialog.OverwritePrompt = flag;
            return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }

        /// <summary>
        /// 选择文件夹
        /// </summary>
        public static string GetFolderPath()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : null;
        }
    }
}
