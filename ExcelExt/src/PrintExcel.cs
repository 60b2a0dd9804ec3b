/*
 * Turns DataTables and DataSets into Aspose.Cells workbooks or GBK CSV files saved at a given
 * path, and the exporters report failure through a bool or int result and an out message instead
 * of throwing. The multi-table exporters first build a contents sheet, then add one sheet per
 * table, linking each contents row to its sheet's A1 and each sheet's A1 back to the contents
 * sheet. Tables over 300000 rows are cut by PageCount and GetPagedTable into numbered sheets of at
 * most 300000 rows. The rule-driven overload also renames checked columns, counts their filled
 * values and uses StrBetween to read the condition back out of each new name. Several exporters
 * dispose the DataSet or DataTable passed to them.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Collections;

namespace ExcelExt
{
    /// <summary>
    /// Holds only static methods, so each export builds its own workbook and no state carries over
    /// between calls.
    /// </summary>
    public class PrintExcel
    {
        #region Aspose.Cells 多表技术导出多表并附带导出目录 新增计算导出
        /// <summary>
        ///  Aspose.Cells 导出 csv导Excel，有目录
        /// </summary>
        /// <param name="arr">需要修改的名称（一般arr数据选择excel中依次储存表名）</param>
        /// <param name="DS">需要修改名称的DataSet</param>
        /// <param name="savefilename">需要保存文件的路径及文件名</param>
        public static bool OutFileToDisk(ArrayList arr, DataSet DS, string savefilename, out string ep)
        {

            // Sheet names come from arr, not from the tables, and DS.Tables[i] is read for each
            // index of arr, so DS needs at least arr.Count tables in matching order. With fewer
            // tables the lookup throws, the catch puts the message in ep and the result is false.
            // On success ep is empty.
            try
            {
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                // A new workbook starts with a default sheet; clearing it first makes the contents
                // sheet the first tab, ahead of every table sheet.
                workbook.Worksheets.Clear();
                // Every table sheet's back-link targets this sheet by name, so renaming it here
                // means changing each 目录!A1 address too.
                Aspose.Cells.Worksheet mulu = workbook.Worksheets.Add("目录");
                mulu.Cells[0, 0].PutValue("序号");
                mulu.Cells[0, 1].PutValue("名称");
                // mululine is both the next free contents row and the serial number written in
                // column A, so a table split into three pages uses three numbers.
                int mululine = 1;
                for (int i = 0; i < arr.Count; i++)
                {
                    DataTable dt = DS.Tables[i];
                    if (dt.Rows.Count > 300000)
                    {
                        // Example: 650000 rows give PageCount 3, and pages 1 to 3 hold rows
                        // 0-299999, 300000-599999 and 600000-649999.
                        int n = PageCount(dt.Rows.Count, 300000);
                        for (int j = 0; j < n; j++)
                        {
                            // The page suffix is 1-based, so the third page of a table named T
                            // lands on a sheet named T(3).
                            string sheetName = arr[i].ToString() + "(" + (j + 1) + ")";
                            Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(sheetName);
                            mulu.Cells[mululine, 0].PutValue(mululine);//目录序号
                            mulu.Cells[mululine, 1].PutValue(sheetName);//目录名称
                            // Links the name cell to A1 of the target sheet. The page suffix's
                            // parentheses need the sheet reference in quotes.
                            mulu.Hyperlinks.Add(mululine, 1, 1, 1, "'" + sheetName + "'!A1");
                            mululine++;

                            // GetPagedTable takes a 1-based page index, hence j + 1; passing 0
                            // would return the whole table instead of one page.
                            sheet.Cells.ImportDataTable(GetPagedTable(dt, j + 1, 300000), true, 0, 0);
                            // ImportDataTable with field names shown writes the headers on row 0,
                            // so this back-link sits on the first header cell.
                            sheet.Hyperlinks.Add(0, 0, 1, 1, "目录!A1");//添加超链接
                            sheet.AutoFitColumns();
                            sheet.AutoFitRows();
                        }
                    }
                    else
                    {
                        Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(arr[i].ToString());

                        mulu.Cells[mululine, 0].PutValue(mululine);//目录序号
                        mulu.Cells[mululine, 1].PutValue(arr[i].ToString());//目录名称
                        mulu.Hyperlinks.Add(mululine, 1, 1, 1, arr[i].ToString() + "!A1");
                        mululine++;

                        sheet.Cells.ImportDataTable(dt, true, 0, 0);
                        sheet.Hyperlinks.Add(0, 0, 1, 1, "目录!A1");//添加超链接
                        sheet.AutoFitColumns();
                        sheet.AutoFitRows();
                    }
                }
                // The contents sheet is fitted last, once every entry has been written into it.
                mulu.AutoFitColumns();
                mulu.AutoFitRows();
                // The caller's DataSet is disposed here, before the save and whether or not the
                // save then succeeds, so treat it as consumed by this call.
                DS.Dispose();
                // Workbook.Save given only a path takes the file format from the extension of
                // savefilename.
                workbook.Save(savefilename);
                ep = "";
                return true;
            }
            catch (Exception e)
            {
                ep = e.Message;
                return false;
            }
            finally
            {
                // Runs on both success and failure, forcing a collection once the workbook is no
                // longer in use.
                GC.Collect();
            }
        }

        /// <summary>
        ///  Aspose.Cells 导出 csv导Excel，以原有名称（Csv命名）,有目录
        /// </summary>
        public static bool OutFileToDisk(DataSet DS, string savefilename, out string ep)
        {
            // Same flow as the overload above, but every table in DS is exported, and each sheet
            // and contents entry uses the table's own TableName.
            try
            {
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                workbook.Worksheets.Clear();
                Aspose.Cells.Worksheet mulu = workbook.Worksheets.Add("目录");
                mulu.Cells[0, 0].PutValue("序号");
                mulu.Cells[0, 1].PutValue("名称");
                int mululine = 1;
                for (int i = 0; i < DS.Tables.Count; i++)
                {
                    DataTable dt = DS.Tables[i];
                    if (dt.Rows.Count > 300000)
                    {
                        int n = PageCount(dt.Rows.Count, 300000);
                        for (int j = 0; j < n; j++)
                        {
                            string sheetName = DS.Tables[i].TableName + "(" + (j + 1) + ")";
                            Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(sheetName);
                            mulu.Cells[mululine, 0].PutValue(mululine);//目录序号
                            mulu.Cells[mululine, 1].PutValue(sheetName);//目录名称
                            mulu.Hyperlinks.Add(mululine, 1, 1, 1, "'" + sheetName + "'!A1");
                            mululine++;

                            sheet.Cells.ImportDataTable(GetPagedTable(dt, j + 1, 300000), true, 0, 0);
                            sheet.Hyperlinks.Add(0, 0, 1, 1, "目录!A1");//添加超链接
                            sheet.AutoFitColumns();
                            sheet.AutoFitRows();
                        }
                    }
                    else
                    {
                        Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(DS.Tables[i].TableName);

                        mulu.Cells[mululine, 0].PutValue(mululine);//目录序号
                        mulu.Cells[mululine, 1].PutValue(DS.Tables[i].TableName);//目录名称
                        mulu.Hyperlinks.Add(mululine, 1, 1, 1, DS.Tables[i].TableName + "!A1");
                        mululine++;

                        sheet.Cells.ImportDataTable(dt, true, 0, 0);
                        sheet.Hyperlinks.Add(0, 0, 1, 1, "目录!A1");//添加超链接
                        sheet.AutoFitColumns();
                        sheet.AutoFitRows();
                    }
                }
                mulu.AutoFitColumns();
                mulu.AutoFitRows();
                DS.Dispose();
                workbook.Save(savefilename);
                ep = "";
                return true;
            }
            catch (Exception e)
            {
                ep = e.Message;
                return false;
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        ///  Aspose.Cells 导出 csv导Excel，按计算 依照原名称导出
        /// </summary>
        public static int OutFileToDisk(DataSet DS, string savefilename, ArrayList ARR, DataTable gzdt, ArrayList cwlist, out string ep)
        {
            // Each name in ARR is paired with DS.Tables[j] by index, so ARR and DS.Tables must
            // share one order and DS needs at least ARR.Count tables. Rules come from gzdt: its
            // first column holds the check name, columns 1 and 5 hold up to two parameter names
            // per rule row, columns 2-3 and 6-7 hold their condition parts, and column 4 is tested
            // for '+' or '-'. The result is cwlist.Count, which includes entries the caller had
            // already put in cwlist, or -1 when the export as a whole fails.
            try
            {
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                workbook.Worksheets.Clear();
                // This contents sheet has five columns: number, check name, parameter,
                // filled-value count and condition text.
                Aspose.Cells.Worksheet mulu = workbook.Worksheets.Add("目录");
                mulu.Cells[0, 0].PutValue("序号");
                mulu.Cells[0, 1].PutValue("名称");
                mulu.Cells[0, 2].PutValue("核查参数");
                mulu.Cells[0, 3].PutValue("计数");
                mulu.Cells[0, 4].PutValue("核查条件");
                int mululine = 1;
                for (int j = 0; j < ARR.Count; j++)  //使用模板化比较的Arr为核查名称,由于每一个名称可以包含多个数据，以及多个工参对象组，所以需要dt的循环
                {
                    // A failure in one table is written into the contents sheet and added to
                    // cwlist, and the loop moves on, so the other tables are still exported. That
                    // table's sheet is not added.
                    try
                    {
                        // Builds a DataTable.Select filter on gzdt's first column; doubling single
                        // quotes keeps a quote in the name from closing the string literal.
                        // Example: column Name and check a'b give Name ='a''b'.
                        string gzstext = string.Format("{0} ='{1}'", gzdt.Columns[0].ColumnName, ARR[j].ToString().Replace("'", "''"));
                        // Several rule rows can share one check name. If none match, no contents
                        // line is written for the check, but its sheet is still exported below.
                        DataRow[] gzrows = gzdt.Select(gzstext); 
                        string FilterText = ""; //储存 [ 长度 = 10]
                        string addstr = ""; 
                        for (int i = 0; i < gzrows.Length; i++)
                        {
                            // A rule row with an empty column 1 adds no line for its first
                            // parameter, but its column 5 may still add one below.
                            if (gzrows[i][1].ToString() != "")
                            {
                                bool IsOk = true; //控制循环不存在的列
                                // Column A takes j + 1, the check's position, so all lines from
                                // the same check share one number, unlike the per-sheet numbering
                                // of the other exporters.
                                mulu.Cells[mululine, 0].PutValue(j + 1);//目录序号
                                mulu.Cells[mululine, 1].PutValue(ARR[j]);//目录名称  主名称依然保持 与核查脚本统一
                                mulu.Hyperlinks.Add(mululine, 1, 1, 1, DS.Tables[j].TableName + "!A1");
                                mulu.Cells[mululine, 2].PutValue(gzrows[i][1].ToString());
                                // FilterText becomes the column's new name: the parameter name
                                // with spaces as underscores, followed by a bracketed condition
                                // that StrBetween later reads back out.
                                FilterText = gzrows[i][1].ToString().Replace(" ", "_");//替换名字中带空格的字符
                                // If column 4 holds '+' or '-', or the two parameter names are
                                // equal, the bracket holds every field of the rule row
                                // concatenated with no separator. Otherwise it holds columns 2 and
                                // 3 joined. Example: parameter 'RS power' with columns 2 and 3 set
                                // to '>' and '10' gives RS_power[>10].
                                if (gzrows[i][4].ToString().Contains("+") || gzrows[i][4].ToString().Contains("-"))
                                {
                                    addstr = string.Join("", gzrows[i].ItemArray.ToArray());
                                    FilterText = string.Format("{0}[{1}]", FilterText, addstr);
                                }
                                else if (gzrows[i][5].ToString() == gzrows[i][1].ToString())
                                {
                                    addstr = string.Join("", gzrows[i].ItemArray.ToArray());
                                    FilterText = string.Format("{0}[{1}]", FilterText, addstr);
                                }
                                else
                                {
                                     FilterText = string.Format("{0}[{1}{2}]", FilterText, gzrows[i][2].ToString(), gzrows[i][3].ToString());
                                }

                                // When the table's first column name contains 'Tab', data columns
                                // are looked up as Tab{i}.{name}, where i is the rule row's index
                                // within gzrows, not j. Example: i = 2 and parameter 'RS power'
                                // give Tab2.RS_power.
                                if (DS.Tables[j].Columns[0].ColumnName.Contains("Tab"))
                                {
                                    string colNmae = string.Format("Tab{0}.{1}", i, gzrows[i][1].ToString().Replace(" ", "_"));
                                    try
                                    {
                                        // Filled-value count: all rows minus those where the
                                        // column is null or compares equal to a single space. A
                                        // missing column or a bad filter throws, and the catch
                                        // writes 统计异常 instead so the line is still completed.
                                        mulu.Cells[mululine, 3].PutValue(DS.Tables[j].Rows.Count - DS.Tables[j].Select(string.Format("IsNull([{0}],   ' ')   =   ' ' ", colNmae)).Length);
                                    }
                                    catch
                                    {
                                        mulu.Cells[mululine, 3].PutValue("统计异常");
                                    }
                                    // StrBetween returns the text between the first '[' and the
                                    // next ']', so for RS_power[>10] the condition column shows
                                    // >10.
                                    mulu.Cells[mululine, 4].PutValue(StrBetween(FilterText,"[","]"));
                                    // Searches for a free name. If FilterText is taken, '_1' is
                                    // appended, then '_2' on top of that, so the tries run X, X_1,
                                    // X_1_2 and so on. If no column named colNmae exists, the
                                    // indexer yields null and the rename throws into the per-table
                                    // catch; any lines already written for this check stay on the
                                    // contents sheet.
                                    int nm = 0;
                                    while (IsOk)
                                    {
                                        if (!DS.Tables[j].Columns.Contains(FilterText))
                                        {
                                            DS.Tables[j].Columns[colNmae].ColumnName = FilterText;
                                            IsOk = false;
                                            break;
                                        }
                                        FilterText += "_" + (++nm);
                                    }
                                }
                                else
                                {
                                    // Without the Tab prefix, the column is looked up by the
                                    // parameter name itself, with spaces turned into underscores
                                    // the same way as in FilterText.
                                    string Repilacestr = gzrows[i][1].ToString().Replace(" ", "_");
                                    try
                                    {
                                        mulu.Cells[mululine, 3].PutValue(DS.Tables[j].Rows.Count - DS.Tables[j].Select(string.Format("IsNull([{0}],   ' ')   =   ' ' ", Repilacestr)).Length);
                                    }
                                    catch
                                    {
                                        mulu.Cells[mululine, 3].PutValue("统计异常");
                                    }
                                    mulu.Cells[mululine, 4].PutValue(StrBetween(FilterText, "[", "]"));
                                    int nm = 0;
                                    while (IsOk)
                                    {
                                        if (!DS.Tables[j].Columns.Contains(FilterText))
                                        {
                                            DS.Tables[j].Columns[Repilacestr].ColumnName = FilterText;
                                            IsOk = false;
                                            break;
                                        }
                                        FilterText += "_" + (++nm);
                                    }
                                }
                                mululine++;
                            }
                            // Column 5 adds a second line only when it is set and differs from
                            // column 1, so one rule row can rename and count two columns.
                            if (gzrows[i][5].ToString() != "" && gzrows[i][5].ToString() != gzrows[i][1].ToString())
                            {
                                bool IsOk = true; //控制循环不存在的列
                                mulu.Cells[mululine, 0].PutValue(j + 1);//目录序号
                                mulu.Cells[mululine, 1].PutValue(ARR[j]);//目录名称  主名称依然保持 与核查脚本统一
                                mulu.Hyperlinks.Add(mululine, 1, 1, 1, DS.Tables[j].TableName + "!A1");
                                mulu.Cells[mululine, 2].PutValue(gzrows[i][5].ToString());
                                FilterText = gzrows[i][5].ToString().Replace(" ", "_");//替换名字中带空格的字符
                                if (gzrows[i][4].ToString().Contains("+") || gzrows[i][4].ToString().Contains("-"))
                                {
                                    addstr = string.Join("", gzrows[i].ItemArray.ToArray());
                                    FilterText = string.Format("{0}[{1}]", FilterText, addstr);
                                }
                                else if (gzrows[i][5].ToString() == gzrows[i][1].ToString())
                                {
                                    addstr = string.Join("", gzrows[i].ItemArray.ToArray());
                                    FilterText = string.Format("{0}[{1}]", FilterText, addstr);
                                }
                                else
                                {
                                    // The second parameter's condition is built from columns 6 and
                                    // 7 instead of 2 and 3.
                                    FilterText = string.Format("{0}[{1}{2}]", FilterText, gzrows[i][6].ToString(), gzrows[i][7].ToString());
                                }

                                if (DS.Tables[j].Columns[0].ColumnName.Contains("Tab"))
                                {
                                    // Same Tab{i} rule as above, with i still the rule row index,
                                    // so both parameters of one rule row share the same prefix
                                    // number.
                                    string colNmae = string.Format("Tab{0}.{1}", i, gzrows[i][5].ToString().Replace(" ", "_"));
                                    try
                                    {
                                        mulu.Cells[mululine, 3].PutValue(DS.Tables[j].Rows.Count - DS.Tables[j].Select(string.Format("IsNull([{0}],   ' ')   =   ' ' ", colNmae)).Length);
                                    }
                                    catch
                                    {
                                        mulu.Cells[mululine, 3].PutValue("统计异常");
                                    }
                                    mulu.Cells[mululine, 4].PutValue(StrBetween(FilterText, "[", "]"));
                                    int nm = 0;
                                    while (IsOk)
                                    {
                                        if (!DS.Tables[j].Columns.Contains(FilterText))
                                        {
                                            DS.Tables[j].Columns[colNmae].ColumnName = FilterText;
                                            IsOk = false;
                                            break;
                                        }
                                        FilterText += "_" + (++nm);
                                    }
                                }
                                else
                                {
                                    string Repilacestr = gzrows[i][5].ToString().Replace(" ", "_");
                                    try
                                    {
                                        mulu.Cells[mululine, 3].PutValue(DS.Tables[j].Rows.Count - DS.Tables[j].Select(string.Format("IsNull([{0}],   ' ')   =   ' ' ", Repilacestr)).Length);
                                    }
                                    catch
                                    {
                                        mulu.Cells[mululine, 3].PutValue("统计异常");
                                    }
                                    mulu.Cells[mululine, 4].PutValue(StrBetween(FilterText, "[", "]"));
                                    int nm = 0;
                                    while (IsOk)
                                    {
                                        if (!DS.Tables[j].Columns.Contains(FilterText))
                                        {
                                            DS.Tables[j].Columns[Repilacestr].ColumnName = FilterText;
                                            IsOk = false;
                                            break;
                                        }
                                        FilterText += "_" + (++nm);
                                    }
                                }
                                mululine++;
                            }
                        }
                        // Removes only the literal text 'Tab.' from each column name; a prefix
                        // with a digit, such as Tab0., does not contain that text and stays.
                        foreach (DataColumn item in DS.Tables[j].Columns)
                        {
                            item.ColumnName = item.ColumnName.Replace("Tab.","");
                        }
                        Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(DS.Tables[j].TableName);
                        // No paging happens here, so the whole table goes onto one sheet, and the
                        // sheet is not auto-fitted.
                        sheet.Cells.ImportDataTable(DS.Tables[j], true, 0, 0);
                        sheet.Hyperlinks.Add(0, 0, 1, 1, "目录!A1");//添加超链接
                    }
                    catch (Exception e)
                    {
                        // The message takes the current row of the contents sheet, and the check
                        // name joins the error list.
                        mulu.Cells[mululine++, 4].PutValue("异常:" + e.Message); 
                        cwlist.Add(ARR[j]);
                    }
                }
                mulu.AutoFitColumns();
                mulu.AutoFitRows();
                // The error list goes in column G from row 1 down, beside the contents lines
                // rather than below them.
                if (cwlist.Count > 0)
                {
                    mulu.Cells[0, 6].PutValue("异常问题列表");
                    for (int chi = 0; chi < cwlist.Count; chi++)
                    {
                        mulu.Cells[chi + 1, 6].PutValue(cwlist[chi]);
                    }                
                }
//将导出的目录写出
                workbook.Save(savefilename);
                // Unlike the other exporters, this one does not dispose DS, so the renamed columns
                // remain in the caller's DataSet; the collection is forced only on the success
                // path.
                GC.Collect();
                ep = "";
                return cwlist.Count;
            }
            catch (Exception e)
            {
                ep = e.Message;
                return -1;
            }
        }

        /// <summary>
        ///  Aspose.Cells 导出 csv导Excel，修改了名称的数据 有目录
        /// </summary>
        public static bool OutFileToDisk(DataSet DS, string filename, ArrayList faillist, out string ep)
        {
            // Like the TableName overload, but the contents sheet gains a count column, faillist
            // is written in column E from row 1, and table sheets are not auto-fitted.
            try
            {
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                workbook.Worksheets.Clear();
                Aspose.Cells.Worksheet mulu = workbook.Worksheets.Add("目录");
                mulu.Cells[0, 0].PutValue("序号");
                mulu.Cells[0, 1].PutValue("名称");
                mulu.Cells[0, 2].PutValue("计数");
                int mululine = 1;
                for (int i = 0; i < DS.Tables.Count; i++)
                {
                    DataTable dt = DS.Tables[i];
                    if (dt.Rows.Count > 300000)
                    {
                        int n = PageCount(dt.Rows.Count, 300000);
                        for (int j = 0; j < n; j++)
                        {
                            string sheetName = DS.Tables[i].TableName + "(" + (j + 1) + ")";
                            Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(sheetName);
                            mulu.Cells[mululine, 0].PutValue(mululine);//目录序号
                            mulu.Cells[mululine, 1].PutValue(sheetName);//目录名称
                            mulu.Hyperlinks.Add(mululine, 1, 1, 1, "'" + sheetName + "'!A1");

                            // The count text is the table's column count minus 4 for names
                            // starting with 小区 and minus 2 otherwise. Example: a 小区 table with 10
                            // columns gives 6个参数不一致. Paged sheets use the full table's column
                            // count, the same as the pages.
                            if (sheetName.Substring(0, 2) == "小区")
                                mulu.Cells[mululine, 2].PutValue(string.Format("{0}个参数不一致", dt.Columns.Count - 4));
                            else
                                mulu.Cells[mululine, 2].PutValue(string.Format("{0}个参数不一致", dt.Columns.Count - 2));

                            mululine++;
                            sheet.Cells.ImportDataTable(GetPagedTable(dt, j + 1, 300000), true, 0, 0);
                            sheet.Hyperlinks.Add(0, 0, 1, 1, "目录!A1");//添加超链接
                        }
                    }
                    else
                    {
                        Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(DS.Tables[i].TableName);

                        mulu.Cells[mululine, 0].PutValue(mululine);//目录序号
                        mulu.Cells[mululine, 1].PutValue(DS.Tables[i].TableName);//目录名称
                        mulu.Hyperlinks.Add(mululine, 1, 1, 1, DS.Tables[i].TableName + "!A1");

                        // A table name shorter than two characters makes Substring throw, which
                        // ends the whole export with false.
                        if (DS.Tables[i].TableName.Substring(0, 2) == "小区")
                            mulu.Cells[mululine, 2].PutValue(string.Format("{0}个参数不一致", dt.Columns.Count - 4));
                        else
                            mulu.Cells[mululine, 2].PutValue(string.Format("{0}个参数不一致", dt.Columns.Count - 2));


                        mululine++;

                        sheet.Cells.ImportDataTable(dt, true, 0, 0);
                        sheet.Hyperlinks.Add(0, 0, 1, 1, "目录!A1");//添加超链接
                    }

                }
                if (faillist.Count > 0)
                {
                    mulu.Cells[0, 4].PutValue("数据问题导致未能对比列表");
                    for (int i = 0; i < faillist.Count; i++)
                    {
                        mulu.Cells[i + 1, 4].PutValue(faillist[i]);
                    }
                }

                mulu.AutoFitColumns();
                mulu.AutoFitRows();
                DS.Dispose();
                workbook.Save(filename);
                GC.Collect();
                ep = "";
                return true;
            }
            catch (Exception e)
            {
                ep = e.Message;
                return false;
            }
        }

        /// <summary>
        ///  Aspose.Cells 导出 csv导Excel，修改了名称的数据 有目录
        /// </summary>
        public static bool OutFileToDisk1(DataSet DS, string filename, ArrayList faillist, out string ep)
        {
            // Same layout as the faillist overload above, without the count column and with a
            // different header for the list in column E; table sheets are not auto-fitted.
            try
            {
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                workbook.Worksheets.Clear();
                Aspose.Cells.Worksheet mulu = workbook.Worksheets.Add("目录");
                mulu.Cells[0, 0].PutValue("序号");
                mulu.Cells[0, 1].PutValue("名称");
                int mululine = 1;
                for (int i = 0; i < DS.Tables.Count; i++)
                {
                    DataTable dt = DS.Tables[i];
                    if (dt.Rows.Count > 300000)
                    {
                        int n = PageCount(dt.Rows.Count, 300000);
                        for (int j = 0; j < n; j++)
                        {
                            string sheetName = DS.Tables[i].TableName + "(" + (j + 1) + ")";
                            Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(sheetName);
                            mulu.Cells[mululine, 0].PutValue(mululine);//目录序号
                            mulu.Cells[mululine, 1].PutValue(sheetName);//目录名称
                            mulu.Hyperlinks.Add(mululine, 1, 1, 1, "'" + sheetName + "'!A1");
                            mululine++;
                            sheet.Cells.ImportDataTable(GetPagedTable(dt, j + 1, 300000), true, 0, 0);
                            sheet.Hyperlinks.Add(0, 0, 1, 1, "目录!A1");//添加超链接
                        }
                    }
                    else
                    {
                        Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(DS.Tables[i].TableName);
                        mulu.Cells[mululine, 0].PutValue(mululine);//目录序号
                        mulu.Cells[mululine, 1].PutValue(DS.Tables[i].TableName);//目录名称
                        mulu.Hyperlinks.Add(mululine, 1, 1, 1, DS.Tables[i].TableName + "!A1");
                        mululine++;
                        sheet.Cells.ImportDataTable(dt, true, 0, 0);
                        sheet.Hyperlinks.Add(0, 0, 1, 1, "目录!A1");//添加超链接
                    }

                }
                if (faillist.Count > 0)
                {
                    mulu.Cells[0, 4].PutValue("未能执行的核查");
                    for (int i = 0; i < faillist.Count; i++)
                    {
                        mulu.Cells[i + 1, 4].PutValue(faillist[i]);
                    }
                }

                mulu.AutoFitColumns();
                mulu.AutoFitRows();
                DS.Dispose();
                workbook.Save(filename);
                GC.Collect();
                ep = "";
                return true;
            }
            catch (Exception e)
            {
                ep = e.Message;
                return false;
            }
        }

        /// <summary>
        ///  Aspose.Cells 导出 DataTable导Excel，新增的单表，填写对象组名称
        /// </summary>
        public static bool oneFileToDisk(DataTable dt, string filename, string sqltab, string xm, out string ep)
        {
            // Writes one sheet named xm. Rows 0-2 hold the table name sqltab, the group name xm
            // and a fill-in note, and the table follows with its header on row 3. No paging
            // happens here whatever the row count, and dt is disposed before the save.
            try
            {
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                workbook.Worksheets.Clear();
                Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(xm);               
                sheet.Cells[0, 0].PutValue("数据表名称：");
                sheet.Cells[0, 1].PutValue(sqltab);
                sheet.Cells[1, 0].PutValue("对象组名称：");
                sheet.Cells[1, 1].PutValue(xm);
                sheet.Cells[2, 0].PutValue("需填写对象组名称，并根据情况删除不需要的对象！");
                sheet.Cells.ImportDataTable(dt, true, 3, 0);                
                dt.Dispose();
                workbook.Save(filename);
                ep = "";
                return true;
            }
            catch (Exception e)
            {
                ep = e.Message;
                return false;
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        ///  Aspose.Cells 导出 DataTable导Excel，单表，超过30万行分页导出
        /// </summary>
        /// <param name="filename">需要保存文件的路径及文件名</param>
        public static bool oneFileToDisk(DataTable dt, string filename, out string ep)
        {
            // The sheet name is the file name without its extension, so out/cells.xlsx gives a
            // sheet named cells, or cells(1), cells(2) and so on past 300000 rows.
            try
            {
                string sheetName = Path.GetFileNameWithoutExtension(filename);
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                if (dt.Rows.Count > 300000)
                {
                    workbook.Worksheets.Clear();
                    int n = PageCount(dt.Rows.Count, 300000);
                    for (int j = 0; j < n; j++)
                    {
                        Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(sheetName + "(" + (j + 1) + ")");
                        sheet.Cells.ImportDataTable(GetPagedTable(dt, j + 1, 300000), true, 0, 0);
                        sheet.AutoFitColumns();
                        sheet.AutoFitRows();
                    }
                }
                else
                {
                    workbook.Worksheets.Clear();
                    Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(sheetName);
                    sheet.Cells.ImportDataTable(dt, true, 0, 0);
                    sheet.AutoFitColumns();
                    sheet.AutoFitRows();
                }
                ep = "";
                workbook.Save(filename);
                return true;
            }
            catch (Exception e)
            {
                ep = e.Message;
                return false;
            }
            finally
            {
                // dt is disposed after success and after failure alike; treat it as consumed by
                // this call.
                dt.Dispose();
            }
        }

        #endregion

        #region  老技术Aspose.Cells导出
        /// <summary>
        /// Datable导出 csv
        /// </summary>
        public static bool ImportToCsv(DataTable dt, string Savefilename, out string ep)
        {
            try
            {
                // The file is written in the GBK code page so Chinese text opens correctly where
                // that encoding is expected. Every field is wrapped in quotes, and embedded quotes
                // are doubled.
                StreamWriter sw = new StreamWriter(Savefilename, false, Encoding.GetEncoding("GBK"));
                ArrayList arr = new ArrayList();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    arr.Add(dt.Columns[i].ColumnName);
                }
                sw.WriteLine(string.Format("\"{0}\"", string.Join("\",\"", arr.ToArray())));
                // A DBNull value writes as an empty quoted field because its text is empty.
                // Example: a row holding a"b and DBNull is written as "a""b","".
                foreach (DataRow row in dt.Rows)
                {
                    sw.WriteLine(string.Format("\"{0}\"", string.Join("\",\"", row.ItemArray.Select(v => v.ToString().Replace("\"", "\"\"")))));
                }
                sw.Close();
                sw.Dispose();
                ep = "";
                return true;
            }
            catch (Exception e)
            {
                ep = e.Message;
                return false;
            }
        }

        /// <summary>
        /// DataTable导出 Excel
        /// </summary>
        public static bool ImportToExcel(DataTable dt, string Savefilename, out string ep)
        {
            try
            {
                // Writes one sheet named after dt.TableName, with the header on row 0 and columns
                // and rows auto-fitted; there is no paging and no contents sheet.
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                workbook.Worksheets.Clear();
                Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(dt.TableName);
                sheet.Cells.ImportDataTable(dt, true, 0, 0);
                sheet.AutoFitColumns();
                sheet.AutoFitRows();
                workbook.Save(Savefilename);
                ep = "";
                return true;
            }
            catch (Exception e)
            {
                ep = e.Message;
                return false;
            }
        }

        /// <summary>
        /// DataTable导出 Excel
        /// </summary>
        public static bool ImportToExcel(DataTable dt, string Savefilename, bool IsAutoFite, out string ep)
        {
            try
            {
                // Same as the overload above, except that auto-fit runs only when IsAutoFite is
                // true.
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                workbook.Worksheets.Clear();
                Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(dt.TableName);
                sheet.Cells.ImportDataTable(dt, true, 0, 0);
                if (IsAutoFite)
                {
                    sheet.AutoFitColumns();
                    sheet.AutoFitRows();
                }
                workbook.Save(Savefilename);
                ep = "";
                return true;
            }
            catch (Exception e)
            {
                ep = e.Message;
                return false;
            }
        }

        /// <summary>
        /// DataSet导出 Excel
        /// </summary>
        public static bool ImportToExcel(DataSet ds, string Savefilename, out string ep)
        {
            try
            {
                // Each table gets its own sheet named by TableName, in DataSet order, with no
                // contents sheet, paging or auto-fit.
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                workbook.Worksheets.Clear();
                foreach (DataTable dt in ds.Tables)
                {
                    Aspose.Cells.Worksheet sheet = workbook.Worksheets.Add(dt.TableName);
                    sheet.Cells.ImportDataTable(dt, true, 0, 0);
                }
                workbook.Save(Savefilename);
                ep = "";
                return true;
            }
            catch (Exception e)
            {
                ep = e.Message;
                return false;
            }
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 分页获取数据表
        /// </summary>
        /// <param name="PageIndex">输入页码</param>
        /// <param name="PageSize">每页显示行数</param>
        public static DataTable GetPagedTable(DataTable dt, int PageIndex, int PageSize)  //返回每页记录
        {
            // PageIndex 0 returns the same DataTable instance, not a copy, so changes to the
            // result reach dt.
            if (PageIndex == 0)//如果所要求的行数为0时 返回所有
                return dt;
            // Copy then Clear keeps the columns and schema but drops the rows, which gives an
            // empty table of the same shape to fill.
            DataTable newdt = dt.Copy();
            newdt.Clear();

            // Page numbers are 1-based. Example: PageIndex 3 and PageSize 300000 over 650000 rows
            // give rowbegin 600000 and rowend 900000, cut down to 650000, so rows 600000 to 649999
            // are copied.
            int rowbegin = (PageIndex - 1) * PageSize;
            int rowend = PageIndex * PageSize;

            // A page past the last row returns the empty copy rather than throwing.
            if (rowbegin >= dt.Rows.Count)
                return newdt;

            if (rowend > dt.Rows.Count)
                rowend = dt.Rows.Count;
            for (int i = rowbegin; i <= rowend - 1; i++)
            {
                DataRow newdr = newdt.NewRow();
                DataRow dr = dt.Rows[i];
                foreach (DataColumn column in dt.Columns)
                {
                    // Values are copied by column name into new rows of newdt, so the page owns
                    // its rows and dt is left unchanged.
                    newdr[column.ColumnName] = dr[column.ColumnName];
                }
                newdt.Rows.Add(newdr);
            }
            return newdt;
        }

        /// <summary>
        /// 返回数据页码
        /// </summary>
        public static int PageCount(int count, int pageye)
        {
            // Ceiling division: 600000 rows at 300000 per page give 2, and 650000 give 3. A count
            // of 0 would give 0, so it is raised to 1 and an empty table still gets one page. A
            // pageye of 0 throws DivideByZeroException.
            int result = 0;
            int pagesize = pageye;
            if (count % pagesize == 0)
            {
                result = count / pagesize;
            }
            else
                result = count / pagesize + 1;

            if (result == 0)
            {
                result++;
            }
            return result;
        }


        /// <summary>
        ///  返回两个字符中间的值
        /// </summary>
        /// <param name="ss">需要处理的字符</param>
        /// <param name="c1">第一个字符</param>
        /// <param name="c2">第二个字符</param>
        public static string StrBetween(string ss, string c1, string c2)
        {
            // nBegin is the first match of c1, ignoring case. The text after c1 is searched for
            // c2, and that index is shifted back into positions within ss. Example: for ab[cd],
            // nBegin is 2, istr is cd], nEnd is 2 + 3 = 5, and the result is Substring(3, 2) = cd.
            int nBegin = ss.IndexOf(c1, StringComparison.OrdinalIgnoreCase);
            string istr = ss.Substring(nBegin + c1.Length, ss.Length - (nBegin + c1.Length));
            int nEnd = istr.IndexOf(c2, StringComparison.OrdinalIgnoreCase) + (nBegin + c1.Length);
            // If c1 is missing, nBegin is -1 and the check fails. If c2 is missing after c1, nEnd
            // works out to nBegin and the check fails too. Both cases return an empty string.
            if (nBegin >= 0 && nEnd >= 0 && nEnd > nBegin)
            {
                return ss.Substring(nBegin + c1.Length, nEnd - c1.Length - nBegin);
            }
            else
                return "";
        }
    }
    #endregion
}
