/*
 * Static helpers that read and write spreadsheet files through Aspose.Cells and turn sheets into
 * DataTable or DataSet objects. Each method opens the file itself, so no state is shared and the
 * calls can be made in any order. Readers export cells as strings and use a chosen row as the
 * column names. Writers change the workbook in memory and save it back to the same path. The CSV
 * list reader works on its own, without Aspose, and returns the names of the sheets that were
 * marked for selection.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Collections;
using Aspose.Cells;

namespace ExcelExt
{
    public class GetDate
    {
        /// <summary>
        /// 获取Cvs选中的sheet表
        /// </summary>
        /// <param name="filepath">选中的sheet列表地址</param>
        /// <returns>选中的sheet表名</returns>
        public static ArrayList GetCvsList(string filepath)
        {
            // Skips the first line as a header. Every later line needs at least three
            // comma-separated fields: field 1 holds the sheet name and field 2 the "是" mark. A file
            // with only the header gives an empty list.
            ArrayList rowlist = new ArrayList();
            // The file is decoded with Encoding.Default, so the "是" test only matches if the file
            // was saved in that same encoding.
            using (StreamReader sr = new StreamReader(filepath, Encoding.Default))
            {
                sr.ReadLine();
                string Info;
                while (true)
                {
                    Info = sr.ReadLine();
                    if (Info == null)
                    {
                        break;
                    }
                    string[] tempinfo = Info.Split(',');
                    // The match is exact, so a field with spaces or quotes around it is not
                    // selected. For example, the line "1,Sheet1,是" adds "Sheet1".
                    if (tempinfo[2] == "是")
                    {
                        rowlist.Add(tempinfo[1]);
                    }
                    if (sr.EndOfStream)
                    {
                        break;
                    }
                }
                sr.Close();
            }
            return rowlist;
        }

        /// <summary>
        /// Excel中Sheet名称总表
        /// </summary>
        /// <param name="filepath">xls或xlsx文件的位置</param>
        /// <returns>ArrayList表名</returns>
        public static ArrayList GetExcelSheetName(string filepath)
        {
            //Excel中Sheet名称总表

            ArrayList rowlist = new ArrayList();

            Workbook book = new Workbook(filepath);
            // Names are added in the workbook's own sheet order.
            foreach (Worksheet sheett in book.Worksheets)
            {
                rowlist.Add(sheett.Name);
            }


            return rowlist;
        }

        /// <summary>
        /// 移除Excel中的sheet表
        /// </summary>
        /// <param name="filepath">xls或xlsx文件的位置</param>
        /// <param name="sheetname">sheet表名</param>
        public static void RmvExcelSheet(string filepath, string sheetname)
        {
            Workbook book = new Workbook(filepath);

            // The name match is exact, and only the first matching sheet is removed; the break
            // stops the loop before the indexes shift. If no sheet matches, the file is still
            // saved again unchanged.
            for (int i = 0; i < book.Worksheets.Count; i++)
            {
                if (sheetname == book.Worksheets[i].Name)
                {
                    book.Worksheets.RemoveAt(i);
                    break;
                }
            }

            // If the removed sheet was the only one, a blank default sheet is added so the saved
            // file still has a sheet.
            if (book.Worksheets.Count == 0)
            {
                book.Worksheets.Add();
            }

            book.Save(filepath);
        }
        /// <summary>
        /// 向Excel中添加sheet表
        /// </summary>
        /// <param name="filepath">xls或xlsx文件的位置</param>
        /// <param name="dt">表中所添加的数据</param>
        /// <param name="sheetname">sheet表名</param>
        /// <param name="ep">异常信息捕捉</param>
        /// <returns>true:操作成功;false:操作失败</returns>
        public static bool AddExcelSheet(string filepath, DataTable dt, string sheetname, out string ep)
        {
            Workbook wk;
            // A new Workbook starts with one default sheet. Clearing it means the new file holds
            // only the sheet added below.
            if (!File.Exists(filepath))
            {
                wk = new Workbook();
                wk.Worksheets.Clear();
            }
            else
            {
                // The existing file is loaded outside the try block, so a load failure is thrown
                // to the caller instead of being reported through ep.
                wk = new Workbook(filepath);
            }

            try
            {
                // Any exception from here through the save is caught, its message is put in ep,
                // and false is returned.
                Worksheet sheet = wk.Worksheets.Add(sheetname);

                sheet.Cells.ImportDataTable(dt, true, 0, 0);//第一个参数是表格;第二个行列名开关;第三个行起始位置;第四个列起始位置.
                // Column widths and row heights are fitted to the imported content before saving.
                sheet.AutoFitColumns();
                sheet.AutoFitRows();
                wk.Save(filepath);

                ep = "";
                return true;
            }
            catch (Exception ex)
            {
                ep = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// 读取Excel中的所有Sheet表，转化成缓存队列
        /// </summary>
        /// <param name="file">文件地址以及类型</param>
        /// <returns>缓存队列所有的数据生成数据集</returns>
        public static DataSet GetExcelToDataSet(string file)
        {
            DataSet myDataSet = new DataSet();

            Workbook wk = new Workbook(file);
            DataTable ds;
            foreach (Worksheet sheett in wk.Worksheets)
            {
                ds = new DataTable();

                try
                {
                    // A sheet is exported only if MaxDataRow, the zero-based index of the last row
                    // with data, is above 0. That means a header row plus at least one data row.
                    // For example, data in rows 0–4 gives MaxDataRow 4: five rows are exported,
                    // the first becomes the column names, and four data rows remain. A sheet with
                    // only a header or no data is left out.
                    if (sheett.Cells.MaxDataRow > 0)
                    {
                        ds = sheett.Cells.ExportDataTableAsString(0, 0, sheett.Cells.MaxDataRow + 1, sheett.Cells.MaxDataColumn + 1, (true));
                        //Add it to the dataset

                        if (ds == null || ds.Rows.Count <= 0) continue;

                        ds.TableName = sheett.Name;
                        myDataSet.Tables.Add(ds.Copy());
                    }
                }
                catch
                {
                    continue;
                }
            }
            return myDataSet;
        }



        /// <summary>
        /// 读取Excel中的所有Sheet表，转化成缓存队列
        /// </summary>
        /// <param name="file">文件地址以及类型</param>
        /// <returns>缓存队列所有的数据生成数据集</returns>
        public static DataSet GetExcelToDataSet(string file, string[] FilerNAME)
        {
            DataSet myDataSet = new DataSet();

            Workbook wk = new Workbook(file);
            // ArrayList.Contains uses Equals, so only exact, case-sensitive sheet names pass the
            // filter.
            ArrayList FilerNAMELst = new ArrayList(FilerNAME);
            DataTable ds;
            foreach (Worksheet sheett in wk.Worksheets)
            {
                if (FilerNAMELst.Contains(sheett.Name))
                {
                    ds = new DataTable();

                    try
                    {
                        if (sheett.Cells.MaxDataRow > 0)
                        {
                            ds = sheett.Cells.ExportDataTableAsString(0, 0, sheett.Cells.MaxDataRow + 1, sheett.Cells.MaxDataColumn + 1, (true));
                            //Add it to the dataset

                            if (ds == null || ds.Rows.Count <= 0) continue;

                            ds.TableName = sheett.Name;
                            myDataSet.Tables.Add(ds.Copy());
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }


            }

            return myDataSet;
        }




        public static DataTable ReadExcel(string strFileName, int SheetIndex)
        {
            Workbook wk = new Workbook(strFileName);
            // SheetIndex is zero-based. This overload has no try block, so errors are thrown to
            // the caller, while the other readers return null.
            Worksheet sheet = wk.Worksheets[SheetIndex];

            Aspose.Cells.Cells cells = sheet.Cells;

            // Row 0 becomes the column names. A sheet with only a header row gives a table with
            // columns and no rows.
            DataTable dataTable = cells.ExportDataTableAsString(0, 0, cells.MaxDataRow + 1, cells.MaxDataColumn + 1, true);

            wk = null;
            return dataTable;
        }


        public static DataTable ReadExcel(string strFileName, string sheetname)
        {
            try
            {

                Workbook wk = new Workbook(strFileName);
                // If there is no such sheet or any later step fails, the catch below returns null.
                Worksheet sheet = wk.Worksheets[sheetname];

                Aspose.Cells.Cells cells = sheet.Cells;



                DataTable dataTable = cells.ExportDataTableAsString(0, 0, cells.MaxDataRow + 1, cells.MaxDataColumn + 1, true);


                return dataTable;
            }
            catch
            {
                return null;
            }

        }



        public static DataTable ReadCsv(string strFileName)
        {
            try
            {
                
           TxtLoadOptions loadOptions = new TxtLoadOptions();


            // The CSV text is decoded as GBK. Only the first sheet of the loaded file is exported.
            loadOptions.Encoding = Encoding.GetEncoding("GBK");



            Workbook wk = new Workbook(strFileName, loadOptions);

            Worksheet sheet = wk.Worksheets[0];




            Aspose.Cells.Cells cells = sheet.Cells;

          
            DataTable dataTable = cells.ExportDataTableAsString(0, 0, cells.MaxDataRow + 1, cells.MaxDataColumn + 1, true);


            return dataTable;
            }
            catch
            {
                return null;
            }

          

          
        }


        public static DataTable ReadExcel(string strFileName, int SheetIndex, int statrow, out ArrayList list)
        {
            try
            {
                list = new ArrayList();
                Workbook wk = new Workbook(strFileName);
                Worksheet sheet = wk.Worksheets[SheetIndex];

                Aspose.Cells.Cells cells = sheet.Cells;
                // The values of cells B1 and B2 (column index 1) are saved as raw objects before
                // the export, whatever statrow is. A cell with no value may add null.
                list.Add(cells[0, 1].Value);
                list.Add(cells[1, 1].Value);
                // statrow is the zero-based row used for the column names. The row count
                // MaxDataRow + 1 − statrow makes the export stop at the last data row. For
                // example, statrow 2 and MaxDataRow 10 export 9 rows: row 2 as the header and 8
                // data rows.
                DataTable dataTable = cells.ExportDataTableAsString(statrow, 0, cells.MaxDataRow + 1 - statrow, cells.MaxDataColumn + 1, true);

                return dataTable;
            }
            catch
            {
                // On failure, list is set to a new empty list, so the caller never gets the partly
                // filled one.
                list = new ArrayList();
                return null;
            }

        }



        public static DataTable ReadExcel(string strFileName, int SheetIndex, int statrow)
        {
            try
            {
                Workbook wk = new Workbook(strFileName);
                Worksheet sheet = wk.Worksheets[SheetIndex];

                Aspose.Cells.Cells cells = sheet.Cells;

                // The export works the same way as in the overload above: row statrow is the
                // header and the export runs to the last data row. Any error returns null.
                DataTable dataTable = cells.ExportDataTableAsString(statrow, 0, cells.MaxDataRow + 1 - statrow, cells.MaxDataColumn + 1, true);

                return dataTable;
            }
            catch
            {
                return null;
            }

        }
    }
}
