/***********************************************************************
 * 无线网络LST和DSP脚本通用导入工具
 * 读入文本文件中的LST/DSP执行结果
 *  *********************************************************************/

using System;
using System.Data;
using System.Windows.Forms;
using System.IO;

using System.Text;

using System.Text.RegularExpressions;
using System.Data.SqlClient;

namespace HWWirelessOptimizationTools
{
    /// <summary>
    /// Reads text files of alarm (LST ALM) or cell (DSP TCELL) query results into the public ALM
    /// tables or the CELL_T array, prompting for the files with a dialog on each call.
    /// </summary>
    public class DSPorLST
    {
        /// <summary>
        /// Current line being parsed; it is a field shared by both readers, so it holds the last
        /// line read after a call.
        /// </summary>
        public string line;
        /// <summary>
        /// Next free row in CELL_T; row 0 holds the headers, so DSP_TCELL resets it to 1 and
        /// increments it once per cell record.
        /// </summary>
        public int k;

        public OpenFileDialog openFileDialog1;
        #region 读取告警内容到DataSet函数
        /// <summary>
        /// Must be assigned by the caller with at least two tables before LST_ALMAF runs. Table 0
        /// receives alarm records and table 1 receives disconnection records. The tables must not
        /// already have these column names, because the columns are added on every call.
        /// </summary>
        public System.Data.DataTable[] ALM;
        /// <summary>
        /// Lets the user pick several text files and parses each one that contains "LST ALM". One
        /// row is added per alarm, filled from the "key = value" lines that follow.
        /// </summary>
        public void LST_ALMAF()
        {

            string name = "";		//网元名称
            string strfilename = "";
            openFileDialog1 = new OpenFileDialog();
            openFileDialog1.FileName = "";

            openFileDialog1.Filter = "(文本文件)|*.TXT";
            openFileDialog1.Multiselect = true;

            // Columns are added before the dialog is shown, so a cancelled dialog still leaves
            // them in place.
            ALM[0].Columns.Add("网元名称");
            ALM[0].Columns.Add("告警名称");
            ALM[0].Columns.Add("告警发生时间");
            ALM[0].Columns.Add("定位信息");
            ALM[0].Columns.Add("附加信息");
            ALM[0].Columns.Add("恢复类型");
            ALM[0].Columns.Add("恢复时间");
            ALM[1].Columns.Add("网元名称");
            ALM[1].Columns.Add("告警名称");

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // One try covers all files, so an exception in any file stops the remaining ones.
                // Rows already added are kept.
                try
                {
                    //遍历所有打开的文件列表
                    foreach (string filename in openFileDialog1.FileNames)
                    {
                        // Kept outside the loop so the catch below can name the file that failed.
                        strfilename = filename;
                        //先检查正确性
                        FileStream fs0 = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        using (StreamReader sr0 = new StreamReader(fs0, System.Text.Encoding.Default))
                        {
                            //检查项
                            string strr = sr0.ReadToEnd();
                            // A file without the command text anywhere is skipped. The using block
                            // still disposes the reader and its stream on continue.
                            if (!strr.Contains("LST ALM"))
                            {
                                MessageBox.Show(Path.GetFileName(filename) + "文件不包含告警信息！");
                                continue;
                            }
                            sr0.Close();
                        }
                        fs0.Close();

                        FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        // Captures what follows the first "=" that has spaces after it. For
                        // example, "告警名称  =  小区不可用" yields "小区不可用". A line with no match is stored
                        // unchanged.
                        Regex reg = new Regex(@"^.*?= +([^ ].*)$", RegexOptions.IgnoreCase);

                        using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default))
                        {
                            // Holds a line already read ahead by the location-info loop below. The
                            // outer loop keeps running while that line is pending, even at end of
                            // stream.
                            string next = null;
                            while (next != null || !sr.EndOfStream)
                            {
                                line = next ?? sr.ReadLine();
                                next = null;
                                // A header line containing "LST ALM" but not "%%" is replaced by
                                // the line after it. That next line, trimmed, becomes the element
                                // name for every following row. If the header is the last line,
                                // ReadLine returns null and Trim throws, which the catch reports.
                                if (line != "" && line.IndexOf("LST ALM") != -1 && line.IndexOf("%%") == -1)
                                {

                                    line = sr.ReadLine();
                                    name = line.Trim();

                                }
                                // Checked before the field keys, so a disconnection line never
                                // creates an alarm row.
                                if (line.IndexOf("网元断连") != -1)
                                {
                                    ALM[1].Rows.Add();
                                    ALM[1].Rows[ALM[1].Rows.Count - 1]["网元名称"] = name;
                                    ALM[1].Rows[ALM[1].Rows.Count - 1]["告警名称"] = "网元断连";

                                }
                                else if (line.IndexOf("告警名称") != -1)
                                {
                                    // Each "告警名称" line starts a new record. The branches below
                                    // fill the last row, so a field line appearing before any
                                    // alarm name throws on row index -1.
                                    ALM[0].Rows.Add();
                                    ALM[0].Rows[ALM[0].Rows.Count - 1]["网元名称"] = name;
                                    ALM[0].Rows[ALM[0].Rows.Count - 1]["告警名称"] = reg.Replace(line, "$1");
                                }
                                else if (line.IndexOf("告警发生时间") != -1)
                                {
                                    ALM[0].Rows[ALM[0].Rows.Count - 1]["告警发生时间"] = reg.Replace(line, "$1");
                                }
                                else if (line.IndexOf("附加信息1") != -1)
                                {
                                    // Only the "附加信息1" line is kept; other additional-info lines
                                    // match no branch.
                                    ALM[0].Rows[ALM[0].Rows.Count - 1]["附加信息"] = reg.Replace(line, "$1");
                                }
                                else if (line.IndexOf("恢复类型") != -1)
                                {
                                    ALM[0].Rows[ALM[0].Rows.Count - 1]["恢复类型"] = reg.Replace(line, "$1");
                                }
                                else if (line.IndexOf("恢复时间") != -1)
                                {
                                    ALM[0].Rows[ALM[0].Rows.Count - 1]["恢复时间"] = reg.Replace(line, "$1");
                                }
                                else if (line.IndexOf("定位信息") != -1)
                                {
                                    ALM[0].Rows[ALM[0].Rows.Count - 1]["定位信息"] = reg.Replace(line, "$1");
                                    // The lines after it continue the value until one holds " = ", which the
                                    // outer loop then handles as the next field or record.
                                    while (!sr.EndOfStream && (next = sr.ReadLine()).IndexOf(" = ") == -1)
                                    {
                                        // Continuation lines are trimmed and appended with no
                                        // separator between them.
                                        ALM[0].Rows[ALM[0].Rows.Count - 1]["定位信息"] += next.Trim();
                                        // Cleared so the appended line is not parsed again. The
                                        // first line containing " = " stays in next for the outer
                                        // loop.
                                        next = null;
                                    }
                                }

                            }
                            sr.Close();

                        }
                        fs.Close();

                    }
                }
                catch
                {
                    // Shows the name of the file being read when the failure happened.
                    MessageBox.Show(Path.GetFileName(strfilename) + "文件异常，请检查！");
                }


            }

        }
        #endregion

        #region 读取小区参数
        /// <summary>
        /// Its LST_a list, filled by DSPCELL_column, supplies the header row copied into CELL_T row
        /// 0.
        /// </summary>
        List1_Class LL = new List1_Class();
        /// <summary>
        /// Fixed grid of 200000 rows by 50 columns. Row 0 holds headers and rows 1 to k-1 hold
        /// cells, with only columns 0 to 7 taken from the file. More than 199999 records or more
        /// than 50 header names goes past the bounds.
        /// </summary>
        public string[,] CELL_T = new string[200000, 50];
        /// <summary>
        /// Only element 0 is used here, holding the file's first line.
        /// </summary>
        public string[] templine = new string[10];
        /// <summary>
        /// Reads a single DSP TCELL result file into CELL_T, one row per cell, taking each field
        /// from a fixed character position.
        /// </summary>
        public void DSP_TCELL()
        {
            k = 1;
            openFileDialog1 = new OpenFileDialog();
            openFileDialog1.FileName = "";

            openFileDialog1.Filter = "(文本文件)|*.txt";
            openFileDialog1.Multiselect = false;
            // Cleared before the dialog, so a cancelled selection also empties earlier results.
            Array.Clear(CELL_T, 0, CELL_T.Length);

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                string filename = Path.GetFullPath(openFileDialog1.FileName);

                LL.DSPCELL_column();

                for (int i = 0; i < LL.LST_a.Count; i++)
                {
                    CELL_T[0, i] = LL.LST_a[i].ToString();
                }

                FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default))
                {

                    templine[0] = sr.ReadLine();
                    // Only the first line is checked; a file starting with anything else, or an
                    // empty file, is rejected.
                    if (templine[0] != null && templine[0].ToString().IndexOf("DSP TCELL") != -1)
                    {

                        while (!sr.EndOfStream)
                        {

                            line = sr.ReadLine();

                            if (line.IndexOf("小区标识") != -1)
                            {
                                // The value is taken from character 20 to the end of the line. A
                                // matched line shorter than 20 characters throws, and this method
                                // has no catch.
                                CELL_T[k, 0] = line.Substring(20, line.ToString().Length - 20);
                            }
                            else if (line.IndexOf("小区名称") != -1)
                            {
                                CELL_T[k, 1] = line.Substring(20, line.ToString().Length - 20);
                            }
                            else if (line.IndexOf("操作状态") != -1)
                            {
                                CELL_T[k, 2] = line.Substring(20, line.ToString().Length - 20);
                            }
                            else if (line.IndexOf("管理状态") != -1)
                            {
                                CELL_T[k, 3] = line.Substring(20, line.ToString().Length - 20);
                            }
                            else if (line.IndexOf("NODEB的最大下行功率") != -1)
                            {
                                // The two power fields start at character 17, and the MCJD field
                                // below starts at 18.
                                CELL_T[k, 4] = line.Substring(17, line.ToString().Length - 17);
                            }
                            else if (line.IndexOf("NODEB的最小下行功率") != -1)
                            {
                                CELL_T[k, 5] = line.Substring(17, line.ToString().Length - 17);
                            }
                            else if (line.IndexOf("小区MCJD功能状态") != -1)
                            {
                                CELL_T[k, 6] = line.Substring(18, line.ToString().Length - 18);
                            }
                            else if (line.IndexOf("状态说明") != -1)
                            {
                                // "状态说明" closes a record. A record without it has its fields
                                // overwritten by the next record, which uses the same row k.
                                CELL_T[k, 7] = line.Substring(20, line.ToString().Length - 20);
                                k++;
                            }
                        }

                    }
                    else
                    {
                        MessageBox.Show("不是DSP TCELL文件，请重新选择!");
                    }
                    sr.Close();


                }

            }
        }
        #endregion

    }
}
