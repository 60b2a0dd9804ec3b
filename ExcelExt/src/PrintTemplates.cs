/*
 * Writes blank Aspose.Cells template workbooks whose first row holds fixed column headers, plus a
 * workbook listing table names beside a yes/no export column. Each method builds its own workbook,
 * writes its cells with PutValue and saves to the given path, whose extension sets the file
 * format. The result is true on success and false on any exception, and the exception's message is
 * dropped. The multi-sheet templates add all their sheets first, then fetch each one back by name
 * before writing its cells.
 */
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace ExcelExt
{
    /// <summary>
    /// Holds only static methods, and nothing is shared between them.
    /// </summary>
    public class PrintTemplates
    {
        /// <summary>
        /// 外部数据导入需求模板
        /// </summary>
        public static bool 外部数据核查模板(string savepath)
        {
            #region  Aspose.Cells技术代码
            // The sheets are added in 4G, 3G, 2G order, which is also their tab order in the saved
            // file.
            try
            {
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                workbook.Worksheets.Clear();
                workbook.Worksheets.Add("4G数据表");
                workbook.Worksheets.Add("3G数据表");
                workbook.Worksheets.Add("2G数据表");

                // Fetching each sheet by name works only because these names match the Add calls
                // above exactly; changing one name means changing both places.
                Aspose.Cells.Worksheet lsheet = workbook.Worksheets["4G数据表"];
                Aspose.Cells.Cells lcells = lsheet.Cells;//获取单元格
                Aspose.Cells.Worksheet tsheet = workbook.Worksheets["3G数据表"];
                Aspose.Cells.Cells tcells = tsheet.Cells;//获取单元格
                Aspose.Cells.Worksheet gsheet = workbook.Worksheets["2G数据表"];
                Aspose.Cells.Cells gcells = gsheet.Cells;//获取单元格

                lcells[0, 0].PutValue("基站名称"); //赋值
                lcells[0, 1].PutValue("基站ID");  //赋值
                lcells[0, 2].PutValue("外部基站标识");  //赋值
                lcells[0, 3].PutValue("外部小区标识");  //赋值
                lcells[0, 4].PutValue("小区名称");  //赋值
                lcells[0, 5].PutValue("频点");  //赋值
                lcells[0, 6].PutValue("PCI");  //赋值
                lcells[0, 7].PutValue("TAC");  //赋值


                tcells[0, 0].PutValue("基站名称"); //赋值
                tcells[0, 1].PutValue("基站ID");  //赋值
                tcells[0, 2].PutValue("外部RNCID");  //赋值
                tcells[0, 3].PutValue("外部小区标识");  //赋值
                tcells[0, 4].PutValue("小区名称");  //赋值
                tcells[0, 5].PutValue("频点");  //赋值
                tcells[0, 6].PutValue("扰码");  //赋值
                tcells[0, 7].PutValue("LAC");  //赋值


                // The 2G sheet has nine header columns, one more than the 4G and 3G sheets.
                gcells[0, 0].PutValue("基站名称"); //赋值
                gcells[0, 1].PutValue("基站ID");  //赋值
                gcells[0, 2].PutValue("GSM小区标识");  //赋值
                gcells[0, 3].PutValue("小区名称");  //赋值
                gcells[0, 4].PutValue("LAC");  //赋值
                gcells[0, 5].PutValue("RAC");  //赋值
                gcells[0, 6].PutValue("BCCH频点");  //赋值
                gcells[0, 7].PutValue("NCC");  //赋值
                gcells[0, 8].PutValue("BCC");  //赋值
                workbook.Save(savepath);
                return true;
            }
            catch
            {
                return false;
            }
            #endregion
        }

        /// <summary>
        /// S333基站查询-配置导出
        /// </summary>
        /// <param name="savepath">保存的路径，刚开始使用的</param>
        public static bool S333基站配置导出(string savepath)
        {
            #region  Aspose.Cells技术代码
            try
            {
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                // No Clear here: the new workbook's default first sheet is reused and renamed, so
                // the file has exactly that one sheet.
                Aspose.Cells.Worksheet sheet = workbook.Worksheets[0];
                sheet.Name = "配置模板";
                Aspose.Cells.Cells cells = sheet.Cells;//获取单元格
                cells[0, 0].PutValue("小区名称"); //赋值
                cells[0, 1].PutValue("基站名称");  //赋值
                cells[0, 2].PutValue("小区载波个数");  //赋值
                // Column D is labelled as output the user does not fill in, so only columns A to C
                // are inputs.
                cells[0, 3].PutValue("输出的配置【无需填写】");  //赋值
                workbook.Save(savepath);
                return true;
            }
            catch
            {
                return false;
            }
            #endregion
        }


        /// <summary>
        /// 经纬度计算多站导出
        /// </summary>
        /// <param name="savepath">保存的路径，刚开始使用的</param>
        public static bool 经纬度距离计算多站模板导出(string savepath)
        {
            #region  Aspose.Cells技术代码
            try
            {
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                // Reuses and renames the default first sheet, as the configuration template above
                // does, leaving a single sheet.
                Aspose.Cells.Worksheet sheet = workbook.Worksheets[0];
                sheet.Name = "经纬度配置模板";
                Aspose.Cells.Cells cells = sheet.Cells;//获取单元格
                cells[0, 0].PutValue("基站名称-1"); //赋值
                cells[0, 1].PutValue("第一个基站（经度）");  //赋值
                cells[0, 2].PutValue("第一个基站（纬度）");  //赋值
                cells[0, 3].PutValue("基站名称-2");  //赋值
                cells[0, 4].PutValue("第二个基站（经度）");  //赋值
                cells[0, 5].PutValue("第二个基站（纬度）");  //赋值
                // Column G is labelled as a result column that is left for output, so columns A to
                // F are the inputs.
                cells[0, 6].PutValue("计算结果【无需填写】"); 
                workbook.Save(savepath);
                return true;
            }
            catch
            {
                return false;
            }
            #endregion
        }

        /// <summary>
        /// 工参核查_快捷脚本导出
        /// </summary>
        /// <param name="savepath">保存的路径，刚开始使用的</param>
        public static bool 快捷脚本导出模板(string savepath)
        {
            #region  Aspose.Cells技术代码
            try
            {
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                workbook.Worksheets.Clear();
                // Sheets are added in TD, GSM, LTE order, which is their tab order in the saved
                // file.
                workbook.Worksheets.Add("TD工参表");
                workbook.Worksheets.Add("GSM工参表");
                workbook.Worksheets.Add("LTE工参表");

                Aspose.Cells.Worksheet tsheet = workbook.Worksheets["TD工参表"];
                Aspose.Cells.Cells tcells = tsheet.Cells;//获取单元格
                Aspose.Cells.Worksheet gsheet = workbook.Worksheets["GSM工参表"];
                Aspose.Cells.Cells gcells = gsheet.Cells;//获取单元格
                Aspose.Cells.Worksheet lsheet = workbook.Worksheets["LTE工参表"];
                Aspose.Cells.Cells lcells = lsheet.Cells;//获取单元格

                #region T
                tcells[0, 0].PutValue("RNCID"); //赋值
                tcells[0, 1].PutValue("CELLID");  //赋值
                tcells[0, 2].PutValue("CELL NAME");  //赋值
                tcells[0, 3].PutValue("LAC");  //赋值
                tcells[0, 4].PutValue("UARFCN");  //赋值
                tcells[0, 5].PutValue("CPI");  //赋值
                tcells[0, 6].PutValue("经度");  //赋值
                tcells[0, 7].PutValue("纬度");  //赋值
                tcells[0, 8].PutValue("方位角");  //赋值
                tcells[0, 9].PutValue("站型");  //赋值

                // Only the TD sheet gets this note in A2, under its header row; the GSM and LTE
                // sheets have headers only.
                tcells[1, 0].PutValue("表头不可变更");  //赋值
                #endregion

                #region G
                gcells[0, 0].PutValue("GCI");  //赋值
                gcells[0, 1].PutValue("G-CELLNAME");  //赋值
                gcells[0, 2].PutValue("GLAC");  //赋值
                gcells[0, 3].PutValue("BCCH");  //赋值
                gcells[0, 4].PutValue("NCC");  //赋值
                gcells[0, 5].PutValue("BCC");  //赋值
                gcells[0, 6].PutValue("经度");  //赋值
                gcells[0, 7].PutValue("纬度");  //赋值
                gcells[0, 8].PutValue("方位角");  //赋值
                gcells[0, 9].PutValue("站型");  //赋值
                #endregion

                #region L
                lcells[0, 0].PutValue("eNODEBID"); //赋值
                lcells[0, 1].PutValue("CELLID");  //赋值
                lcells[0, 2].PutValue("CELL NAME");  //赋值
                lcells[0, 3].PutValue("TAC");  //赋值
                lcells[0, 4].PutValue("DlEarfcn");  //赋值
                lcells[0, 5].PutValue("PCI");  //赋值
                lcells[0, 6].PutValue("经度");  //赋值
                lcells[0, 7].PutValue("纬度");  //赋值
                lcells[0, 8].PutValue("方位角");  //赋值
                lcells[0, 9].PutValue("站型");  //赋值
                #endregion

                workbook.Save(savepath);
                return true;
            }
            catch
            {
                return false;
            }
            #endregion
        }




        /// <summary>
        /// Despite its name, this writes a workbook, not CSV. It lists the table names in arr with
        /// a yes/no export column that is prefilled with "是" for every row, and names the single
        /// sheet after the file name without extension, cut to the 31 characters a sheet name may hold,
        /// with each character that a sheet name may not hold replaced by "_".
        /// </summary>
        public static bool ImportToCsv(string filepath, ArrayList arr)
        {
            try
            {
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                workbook.Worksheets.Clear();
                // GetFileNameWithoutExtension drops only the last extension, so report.v1.xlsx
                // yields the sheet name report.v1.
                string name = Regex.Replace(Path.GetFileNameWithoutExtension(filepath), @"[:\\/?*\[\]]", "_");
                Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(name.Length > 31 ? name.Substring(0, 31) : name);
                sheet.Cells[0, 0].PutValue("序号");
                sheet.Cells[0, 1].PutValue("表名称");
                sheet.Cells[0, 2].PutValue("是否导出（填写是即可）"); 
                // Data rows start at row 1 under the header and are numbered 1 to arr.Count; an
                // empty arr saves a sheet with the header row only.
                for (int i = 0; i < arr.Count; i++)
                {
                    sheet.Cells[i + 1, 0].PutValue(i + 1);
                    sheet.Cells[i + 1, 1].PutValue(arr[i]);
                    sheet.Cells[i + 1, 2].PutValue("是");
                }
                // The workbook is saved to the same filepath its sheet name came from, and its
                // format follows that path's extension.
                workbook.Save(filepath);
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
