/*
 * Drives the main window through its menu, end to end. Each test first points the static workspace
 * database path at a fresh folder. It then builds input workbooks or text files and fires menu
 * handlers by their text. Finally it checks the grids, the database tables read through the SQLite
 * helpers, the messages gathered by Dialogs and the files written. Click wraps Press in a Dialogs
 * scope that hands the given paths to the dialogs the click opens; Press finds the item anywhere
 * in the menu tree through Item. ImportParameters is the shared setup that creates the workspace
 * and fills its TDS, GSM and LTE tables, so any test that needs known cells calls it first.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using HWWirelessOptimizationTools;
using NPOI.SS.UserModel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit builds a new instance of this class for every test, so each test gets its own folder,
    /// database file and shown window, and Dispose runs after each one.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Holds the workspace database and every workbook a test writes, so tests never read each
        /// other's files.
        /// </summary>
        readonly string folder = Files.NewFolder();
        readonly 主窗体 window;

        public MainWindowTests()
        {
            // The path is static and is assigned before the window is constructed, so the window
            // sees this test's database from the start rather than one left by an earlier test.
            主窗体.other_path = Path.Combine(folder, "工作空间.db");
            window = new 主窗体();
            window.Show();
        }

        public void Dispose()
        {
            // The window is closed before the database file is released, so the window is gone by
            // the time its connection to that file is closed.
            window.Close();
            SQLite.CloseSQL(主窗体.other_path);
        }

        /// <summary>Clicks the menu item with that text, answering the dialogs it opens.</summary>
        Dialogs Click(string text, params string[] paths)
        {
            // The Dialogs scope is created before the press, so it is already active when the
            // handler opens its dialogs. The object is returned after disposal so callers can
            // still read Messages.
            Dialogs dialogs = new Dialogs(paths);
            using (dialogs)
            {
                Press(text);
                // Lets queued window messages run before the scope ends, so work the handler
                // posted back to the window is done before the results are checked.
                Application.DoEvents();
            }
            return dialogs;
        }

        /// <summary>Runs the click handler of the menu item with that text, as a click on the open menu does.</summary>
        void Press(string text)
        {
            // OnClick is protected on ToolStripItem, so reflection is used to run the Click
            // handlers without opening any menu. If no item matches, Item returns null and Invoke
            // throws because there is no target instance.
            typeof(ToolStripItem).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Item(window.MainMenuStrip.Items, text), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Searches depth first: for each menu item it checks the text, then recurses into that
        /// item's drop-down before moving to the next sibling. The first match wins, and null comes
        /// back when nothing matches. OfType skips separators and other items that are not menu
        /// items.
        /// </summary>
        static ToolStripMenuItem Item(ToolStripItemCollection items, string text)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                ToolStripMenuItem found = item.Text == text ? item : Item(item.DropDownItems, text);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        DataGridView Neighbours
        {
            // Neighbour grid, looked up by control name. Columns 0 and 1 hold the source RNC and
            // cell, 3 and 4 the neighbour, and 2 and 5 receive the names. Column 6 receives the
            // forward script, 7 the reverse script and 8 the external-cell script.
            get { return window.Control<DataGridView>("dataGridView1"); }
        }

        DataTable Result
        {
            // The cast throws if the result grid is bound to anything other than a DataTable.
            get { return (DataTable)window.Control<DataGridView>("dataGridView2").DataSource; }
        }

        void ImportParameters()
        {
            // Writes one workbook with three sheets: three TD cells (two in RNC 101, one in RNC
            // 102), one GSM cell in LAC 4301 and one LTE cell. Cells 11 and 12 and the GSM cell
            // share LAC 4301 and coordinates, which the neighbour tests rely on.
            string file = Files.Workbook(Path.Combine(folder, "工参.xlsx"),
                "TD工参表", new[] { new object[] { "RNCID", "CELLID", "CELL NAME", "LAC", "UARFCN", "CPI", "经度", "纬度", "方位角", "站型" },
                    new object[] { 101, 11, "小区A", 4301, 10055, 20, 116.1, 39.1, 0, "宏站" },
                    new object[] { 101, 12, "小区B", 4301, 10063, 21, 116.2, 39.1, 120, "宏站" },
                    new object[] { 102, 21, "小区C", 4302, 10080, 22, 116.3, 39.2, 240, "宏站" } },
                "GSM工参表", new[] { new object[] { "GCI", "G-CELLNAME", "GLAC", "BCCH", "NCC", "BCC", "经度", "纬度", "方位角", "站型" },
                    new object[] { 5001, "G小区", 4301, 75, 3, 5, 116.1, 39.1, 0, "宏站" } },
                "LTE工参表", new[] { new object[] { "eNODEBID", "CELLID", "CELL NAME", "TAC", "DlEarfcn", "PCI", "经度", "纬度", "方位角", "站型" },
                    new object[] { 600001, 1, "L小区", 1234, 38400, 100, 116.1, 39.1, 0, "宏站" } });
            // Run with no path, the import shows no message, yet afterwards the database lists the
            // GSM, LTE and TDS tables, so the workspace exists before any data is loaded.
            Assert.Empty(Click("导入工参").Messages);
            Assert.Equal(new[] { "GSM", "LTE", "TDS" }, SQLite.SqlArray(主窗体.other_path).Cast<string>());
            // The same menu item run again with the workbook path imports the sheets and reports a
            // single success message.
            Assert.Equal(new[] { "导入数据成功" }, Click("导入工参", file).Messages);
        }

        static string Text(DataGridView grid, int row, int cell)
        {
            // Convert.ToString turns a null cell value into an empty string, which is why blank
            // results below compare against "".
            return Convert.ToString(grid.Rows[row].Cells[cell].Value);
        }

        [Fact]
        public void ParameterTemplateImportAndClear()
        {
            string template = Path.Combine(folder, "工参模板.xlsx");
            // The exported template must contain exactly the three parameter sheets, in TD, GSM,
            // LTE order.
            Assert.Contains("导出成功", Click("工参模板", template).Messages.Single());
            Assert.Equal(new[] { "TD工参表", "GSM工参表", "LTE工参表" }, Files.Open(template).SheetNames());

            ImportParameters();
            string error;
            DataTable td = SQLite.SqlTab(主窗体.other_path, "TDS", false, out error);
            // Each TD row starts with a key made as RNCID-CELLID (101 and 11 give "101-11"),
            // followed by the sheet's columns in order.
            Assert.Equal(new[] { "101-11", "101", "11", "小区A", "4301", "10055" }, td.Rows[0].ItemArray.Take(6).Select(v => v.ToString()));
            Assert.Equal(3, td.Rows.Count);
            // The GSM key joins GLAC and GCI (4301 and 5001 give "4301-5001"), and the LTE key
            // joins eNODEBID and CELLID.
            Assert.Equal("4301-5001", SQLite.SqlTab(主窗体.other_path, "GSM", false, out error).Rows[0][0]);
            Assert.Equal("600001-1", SQLite.SqlTab(主窗体.other_path, "LTE", false, out error).Rows[0][0]);

            IWorkbook filled = Files.Open(template);
            // Row 1 of the template holds a fixed note rather than data, so the new data row goes
            // in at index 2.
            Assert.Equal("表头不可变更", filled.GetSheet("TD工参表").Text(1, 0));
            IRow data = filled.GetSheet("TD工参表").CreateRow(2);
            string[] values = { "102", "21", "小区C", "4302", "10080", "22", "116.3", "39.2", "240", "宏站" };
            for (int c = 0; c < values.Length; c++)
            {
                // Values are written as text cells rather than numbers, so the import must accept
                // text input as well.
                data.CreateCell(c).SetCellValue(values[c]);
            }
            filled.Save(template);
            Assert.Equal(new[] { "导入数据成功" }, Click("导入工参", template).Messages);
            // Only the one new row remains, so importing a workbook replaces the three earlier TD
            // rows instead of adding to them.
            Assert.Equal(new[] { "102-21" }, SQLite.SqlTab(主窗体.other_path, "TDS", false, out error).Rows.Cast<DataRow>().Select(r => r[0].ToString()));

            Assert.Equal(new[] { "工参数据已清空！" }, Click("清空工参").Messages);
            Assert.Empty(SQLite.SqlTab(主窗体.other_path, "TDS", false, out error).Rows);
        }

        [Fact]
        public void NeighbourScriptsForTdAndGsmNeighbours()
        {
            ImportParameters();
            // Row 0 pairs two cells of RNC 101 and row 1 points to a cell in RNC 102. Row 2 has an
            // empty cell id, and row 3 names a pair that exists only as a GSM LAC and GCI.
            Neighbours.Rows.Add("101", "11", null, "101", "12");
            Neighbours.Rows.Add("101", "11", null, "102", "21");
            Neighbours.Rows.Add("101", "", null, "101", "12");
            Neighbours.Rows.Add("101", "12", null, "4301", "5001");

            Click("TD-TD 添加邻区");
            Assert.Equal(new[] { "小区A", "小区B" }, new[] { Text(Neighbours, 0, 2), Text(Neighbours, 0, 5) });
            // Same-RNC neighbours get scripts in both directions (columns 6 and 7) with baton
            // handover fully supported, and no external-cell script.
            Assert.StartsWith("ADD TNCELL:CELLID=11,PLMNMCC=\"460\",PLMNMNC=\"00\",NRNCID=101,NCELLID=12,", Text(Neighbours, 0, 6));
            Assert.Contains("BATONHOSUPPORT=ALL_SUPP", Text(Neighbours, 0, 6));
            Assert.StartsWith("ADD TNCELL:CELLID=12,PLMNMCC=\"460\",PLMNMNC=\"00\",NRNCID=101,NCELLID=11,", Text(Neighbours, 0, 7));
            Assert.Equal("无外部数据", Text(Neighbours, 0, 8));
            // A neighbour in another RNC gets handover marked as not supported, plus an
            // external-cell script built from that cell's parameters: CPI 22 becomes CELLPARAID
            // and LAC 4302 is carried over.
            Assert.Contains("BATONHOSUPPORT=NOT_SUPP", Text(Neighbours, 1, 6));
            Assert.StartsWith("ADD TNRNCCELL:PLMNMCC=\"460\",PLMNMNC=\"00\",NRNCID=102,CELLID=21,CELLNAME=\"小区C\",UARFCN=10080,", Text(Neighbours, 1, 8));
            Assert.Contains("CELLPARAID=22,", Text(Neighbours, 1, 8));
            Assert.Contains(",LAC=4302,", Text(Neighbours, 1, 8));
            // A row with an empty cell id gets no script, and a pair not found among the TD cells
            // has its neighbour name set to the not-found text.
            Assert.Equal("", Text(Neighbours, 2, 6));
            Assert.Equal("查询不到", Text(Neighbours, 3, 5));

            Click("TD-TD 删除邻区");
            // The remove scripts keep the same cell keys as the add scripts but drop the handover
            // fields, and the external-cell column is emptied.
            Assert.Equal("RMV TNCELL:CELLID=11,PLMNMCC=\"460\",PLMNMNC=\"00\",NRNCID=101,NCELLID=12;", Text(Neighbours, 0, 6));
            Assert.Equal("RMV TNCELL:CELLID=12,PLMNMCC=\"460\",PLMNMNC=\"00\",NRNCID=101,NCELLID=11;", Text(Neighbours, 0, 7));
            Assert.Equal("", Text(Neighbours, 1, 8));

            Click("TD-GSM 删除邻区");
            // Read as TD to GSM, row 3 now resolves, with 4301/5001 matching the GSM cell's LAC
            // and GCI, while the empty row 2 still yields nothing.
            Assert.Equal(new[] { "小区B", "G小区" }, new[] { Text(Neighbours, 3, 2), Text(Neighbours, 3, 5) });
            Assert.Equal("RMV TGSMNCELL:CELLID=12,GSMCELLID=5001;", Text(Neighbours, 3, 6));
            Assert.Equal("", Text(Neighbours, 2, 6));
        }

        [Fact]
        public void NeighbourLookupAndTableExportWithoutWorkspace()
        {
            Neighbours.Rows.Add("101", "11", null, "101", "12");
            // With no parameters imported, the neighbour action only reports that the workspace or
            // its tables are missing.
            Assert.Equal(new[] { "没找到数据库，或没有找到表，请先创建工作空间！\n如果创建了工作空间，请先导入TD和GSM模板！" }, Click("TD-TD 添加邻区").Messages);

            int listed = -1;
            using (Dialogs dialogs = new Dialogs())
            {
                // The handler runs when a form named XML opens; it records how many tables the
                // export window lists and closes the window, so the press can return.
                dialogs.Forms["XML"] = form =>
                {
                    listed = ((XML)form).checkedListBox1.Items.Count;
                    form.Close();
                };
                Press("导出数据表");
            }
            Assert.Equal(0, listed);
        }

        [Fact]
        public void S333ConfigurationFromTheTemplate()
        {
            string template = Path.Combine(folder, "S333.xlsx");
            // The template's header row must have the carrier-count column at index 2.
            Click("S333模板", template);
            Assert.Equal("小区载波个数", Files.Open(template).GetSheet("配置模板").Text(0, 2));

            string filled = Files.Workbook(Path.Combine(folder, "S333填写.xlsx"), "配置模板", new[] {
                new object[] { "小区名称", "基站名称", "小区载波个数", "输出的配置【无需填写】" },
                new object[] { "A1", "站点A", 2 }, new object[] { "B1", "站点'B", 3 }, new object[] { "A2", "站点A", 1 }, new object[] { "A3", "站点A", 3 } });
            Click("S333配置", filled);
            // Counts are grouped by site in row order: site A gives "S2/1/3" on every one of its
            // rows, and the lone cell of the other site gives "S3".
            Assert.Equal(new[] { "S2/1/3", "S3", "S2/1/3", "S2/1/3" }, Result.Rows.Cast<DataRow>().Select(r => r[3].ToString()));
        }

        [Fact]
        public void DistanceBetweenSitesFromTheTemplate()
        {
            string template = Path.Combine(folder, "经纬度.xlsx");
            Click("经纬度模板", template);
            Assert.Equal("第二个基站（纬度）", Files.Open(template).GetSheet("经纬度配置模板").Text(0, 5));

            string filled = Files.Workbook(Path.Combine(folder, "经纬度填写.xlsx"), "经纬度配置模板", new[] {
                new object[] { "基站名称-1", "经度1", "纬度1", "基站名称-2", "经度2", "纬度2", "计算结果【无需填写】" },
                new object[] { "A", 116.0, 39.0, "B", 116.01, 39.0 }, new object[] { "A", 116.0, 39.0, "A", 116.0, 39.0 } });
            Click("经纬度计算", filled);
            double distance = double.Parse((string)Result.Rows[0][6]);
            // 0.01 degrees of longitude at latitude 39 is about 111.32 km × cos 39° × 0.01 ≈ 865
            // m, hence the 864 to 868 range.
            Assert.InRange(distance, 864, 868);
            // The distance is written already rounded to two decimals.
            Assert.Equal(Math.Round(distance, 2), distance);
            Assert.Equal("0", Result.Rows[1][6]);
            // Mirroring both points into the negative hemispheres must not change the distance.
            Assert.Equal(ADVANCED.Distance("116", "39", "116.01", "39"), ADVANCED.Distance("-116", "-39", "-116.01", "-39"));
        }

        [Fact]
        public void ExternalDataTemplate()
        {
            string template = Path.Combine(folder, "外部数据.xlsx");
            Click("外部数据核查模板", template);
            Assert.Equal("外部RNCID", Files.Open(template).GetSheet("3G数据表").Text(0, 2));
            // When the save dialog is answered with a null path, no message is shown at all,
            // unlike the successful export above.
            Assert.Empty(Click("外部数据核查模板", new string[] { null }).Messages);
        }

        [Fact]
        public void PrbInterferenceAnalysisWindow()
        {
            string template = Path.Combine(folder, "PRB模板.xlsx");
            string input = Path.Combine(folder, "PRB.xlsx");
            string output = Path.Combine(folder, "LTE干扰分析(PRB).xlsx");
            PRBanalysis analysis = null;
            // The first path answers the template export and the second answers the analysis
            // output.
            Dialogs dialogs = new Dialogs(template, output);
            dialogs.Forms["PRBanalysis"] = form =>
            {
                analysis = (PRBanalysis)form;
                // button2 exports the PRB template, and the handler then reads its header row to
                // reuse the 102 column titles (date, cell name, 100 PRBs).
                form.Control<Button>("button2").PerformClick();
                ISheet sheet = Files.Open(template).GetSheet("干扰分析模板");
                object[][] rows = new object[6][];
                rows[0] = Enumerable.Range(0, 102).Select(i => (object)sheet.Text(0, i)).ToArray();
                // Five cells, each named after the result it should produce: all 100 PRBs at -90,
                // 30 PRBs at -100, 5 PRBs at -100, all at -118, and all at -85.
                rows[1] = new object[] { "2026-12-01", "宽频" }.Concat(Enumerable.Range(0, 100).Select(i => (object)(-90.0))).ToArray();
                rows[2] = new object[] { "2026-12-01", "中" }.Concat(Enumerable.Range(0, 100).Select(i => (object)(i < 30 ? -100.0 : -115.0))).ToArray();
                rows[3] = new object[] { "2026-12-01", "低" }.Concat(Enumerable.Range(0, 100).Select(i => (object)(i < 5 ? -100.0 : -115.0 - i % 2))).ToArray();
                rows[4] = new object[] { "2026-12-01", "无" }.Concat(Enumerable.Range(0, 100).Select(i => (object)(-118.0))).ToArray();
                rows[5] = new object[] { "2026-12-01", "强" }.Concat(Enumerable.Range(0, 100).Select(i => (object)(-85.0))).ToArray();
                Files.Workbook(input, "PRB", rows);
                form.Control<TextBox>("textBox1").Text = input;
                form.Control<TextBox>("txtHighPrioritySS").Text = "-100";
                form.Control<TextBox>("txtMidPrioritySS").Text = "-112";
                form.Control<TextBox>("txtLowPrioritySS").Text = "-116";
                form.Control<TextBox>("txtLowPrbCnt").Text = "3";
                // The first run uses complete thresholds and writes the output. The second run
                // follows an emptied mid count and must be rejected with a parameter error.
                form.Control<Button>("button3").PerformClick();
                form.Control<TextBox>("txtMidPrbCnt").Text = "";
                form.Control<Button>("button3").PerformClick();
            };
            using (dialogs)
            {
                Press("LTE干扰分析(PRB)");
                // Pumps messages for up to 200 × 20 ms = 4 s, stopping as soon as the output file
                // appears.
                for (int i = 0; i < 200 && !File.Exists(output); i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
            Assert.Equal(new[] { "导出模板完毕！", "分析完成！" }, dialogs.Messages.Take(2));
            Assert.StartsWith("分析参数错误！", dialogs.Messages[2]);
            ISheet result = Files.Open(output).GetSheetAt(0);
            Assert.Equal(new[] { "网元名称", "是否干扰小区", "优先级", "干扰类型" }, new[] { result.Text(0, 1), result.Text(0, 6), result.Text(0, 8), result.Text(0, 9) });
            // For the broadband cell, the average is -90 and all 100 PRBs are counted, and the
            // cell is marked as interfered with high priority and a broadband type.
            Assert.Equal(new[] { "宽频", "-90", "100", "是", "高", "宽频干扰" }, new[] { 1, 2, 4, 6, 8, 9 }.Select(c => result.Text(1, c)));
            // Only the 30 PRBs at -100 are counted, not the ones at -115, and the priority comes
            // out as mid. The next row, with 5 such PRBs, comes out low.
            Assert.Equal(new[] { "中", "30", "中" }, new[] { 1, 4, 8 }.Select(c => result.Text(2, c)));
            Assert.Equal(new[] { "低", "5", "低" }, new[] { 1, 4, 8 }.Select(c => result.Text(3, c)));
            // At -118 throughout, no PRB is counted, the cell is not interfered, and the priority
            // stays empty.
            Assert.Equal(new[] { "无", "0", "否", "" }, new[] { 1, 4, 6, 8 }.Select(c => result.Text(4, c)));
            Assert.Equal(new[] { "强", "100", "特强干扰" }, new[] { 1, 4, 7 }.Select(c => result.Text(5, c)));

            // These use the form's thresholds set above (high -100, mid -112, low -116, low count
            // 3). -100 reaches high even with no PRBs. -113 with 30 PRBs sits between mid and low
            // and gives low. The same band with 2 PRBs, or -117 (under -116), gives nothing.
            Assert.Equal("高", analysis.GetPriorityString(-100, 0));
            Assert.Equal("", analysis.GetPriorityString(-103, 0));
            Assert.Equal("中", analysis.GetPriorityString(-112, 20));
            Assert.Equal("低", analysis.GetPriorityString(-113, 30));
            Assert.Equal("", analysis.GetPriorityString(-114, 2));
            Assert.Equal("", analysis.GetPriorityString(-117, 30));
            // The form stays open after the dialog scope ends, so it is closed here.
            analysis.Close();
        }

        [Fact]
        public void AlarmImportShowsAlarmsAndDisconnectedElements()
        {
            string file = Path.Combine(folder, "告警.txt");
            // Each "LST ALM" block starts with a site line followed by "name = value" lines. An
            // indented line without "=" continues the location value. The second block holds only
            // a disconnection line.
            File.WriteAllLines(file, new[] {
                "%%LST ALM:;%%", "RETCODE = 0  执行成功", "LST ALM", "站点A",
                "  告警名称  =  小区不可用", "  告警发生时间  =  2026-12-01 09:00:00", "  定位信息  =  小区标识=11, ", "                小区名称=A",
                "  附加信息1  =  无", "  恢复类型  =  未恢复", "  告警名称  =  时钟异常", "  恢复时间  =  2026-12-01 10:00:00",
                "LST ALM", "站点B", "  网元断连" }, Encoding.UTF8);
            Form disconnected = null;
            Dialogs dialogs = new Dialogs(file);
            using (dialogs)
            {
                Press("告警导入");
                // Single fails unless exactly one window with the disconnected-elements title is
                // open after the import.
                disconnected = Application.OpenForms.Cast<Form>().Single(f => f.Text == "断链网元");
            }
            // The continuation line is appended to the location value. The first alarm has no
            // recovery time, so its last column is empty.
            Assert.Equal(new[] { "站点A", "小区不可用", "2026-12-01 09:00:00", "小区标识=11, 小区名称=A", "无", "未恢复", "" }, Result.Rows[0].ItemArray.Select(v => v.ToString()));
            // A new alarm-name line starts a new row on the same site, and its recovery time goes
            // into column 6.
            Assert.Equal(new[] { "站点A", "时钟异常", "2026-12-01 10:00:00" }, new[] { 0, 1, 6 }.Select(c => Result.Rows[1][c].ToString()));
            DataTable lost = (DataTable)disconnected.Controls.OfType<DataGridView>().Single().DataSource;
            // The disconnected site and its line go to the separate window, not to the alarm grid.
            Assert.Equal(new[] { "站点B", "网元断连" }, lost.Rows.Cast<DataRow>().Single().ItemArray);
            disconnected.Close();
        }

        static string Field(string label, int offset, string value)
        {
            // Pads "  " plus the label to offset-2 characters and then appends "= value", so "="
            // sits at index offset-2. For example, "小区标识" with offset 20 is padded from 6 to 18
            // characters. PadRight counts UTF-16 characters, not display width, and a label longer
            // than offset-2 gets no padding.
            return ("  " + label).PadRight(offset - 2) + "= " + value;
        }

        [Fact]
        public void DspTcellAndResultExport()
        {
            string file = Path.Combine(folder, "DSP.txt");
            string[] cell = { Field("小区标识", 20, "11"), Field("小区名称", 20, "小区A"), Field("操作状态", 20, "正常"), Field("管理状态", 20, "解闭塞"),
                Field("NODEB的最大下行功率", 17, "430"), Field("NODEB的最小下行功率", 17, "100"), Field("小区MCJD功能状态", 18, "关闭"), Field("状态说明", 20, "无") };
            // The second block copies the first with "11" replaced by "12" and "小区A" by "小区B",
            // which changes only the id and name values.
            File.WriteAllLines(file, new[] { "DSP TCELL:;" }.Concat(cell).Concat(cell.Select(l => l.Replace("11", "12").Replace("小区A", "小区B"))), Encoding.UTF8);
            Click("DSP TCELL", file);
            // Result columns take the field labels in their order of first appearance, with one
            // row per cell block.
            Assert.Equal(new[] { "小区标识", "小区名称", "操作状态", "管理状态", "NODEB的最大下行功率", "NODEB的最小下行功率", "小区MCJD功能状态", "状态说明" }, Result.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "11", "小区A", "正常", "解闭塞", "430", "100", "关闭", "无" }, Result.Rows[0].ItemArray);
            Assert.Equal("小区B", Result.Rows[1][1]);

            string output = Path.Combine(folder, "DSP结果.xlsx");
            Assert.Contains("导出成功", Click("导出结果", output).Messages.Single());
            ISheet sheet = Files.Open(output).GetSheet("DSP结果");
            Assert.Equal("小区标识", sheet.Text(0, 0));
            Assert.Equal("小区B", sheet.Text(2, 1));
            // The sheet has a header at row 0 and the two cells at rows 1 and 2; LastRowNum is
            // zero-based.
            Assert.Equal(2, sheet.LastRowNum);
        }

        [Fact]
        public void TableExportWindowWritesCsvAndExcelWithChineseNames()
        {
            ImportParameters();
            string csvFolder = Files.NewFolder();
            string excel = Path.Combine(folder, "导出.xlsx");
            Dialogs dialogs = new Dialogs(csvFolder, excel);
            dialogs.Forms["XML"] = form =>
            {
                XML export = (XML)form;
                // Both tables are ticked and then moved with button1. The first confirm takes the
                // folder path and writes CSV files; the second takes the workbook path and writes
                // Excel.
                export.checkedListBox1.SetItemChecked(export.checkedListBox1.Items.IndexOf("TDS"), true);
                export.checkedListBox1.SetItemChecked(export.checkedListBox1.Items.IndexOf("GSM"), true);
                form.Control<Button>("button1").PerformClick();
                form.Control<RadioButton>("radioButton1").Checked = true;
                form.Control<Button>("确定").PerformClick();
                form.Control<RadioButton>("radioButton2").Checked = true;
                form.Control<Button>("确定").PerformClick();
            };
            using (dialogs)
            {
                Press("导出数据表");
            }
            Assert.StartsWith("文件保存成功！", dialogs.Messages[0]);
            // The CSV is read as GBK. Row 0 holds the field names, row 1 the Chinese names, and
            // data starts at row 2, with every value in quotes.
            string[] csv = File.ReadAllLines(Path.Combine(csvFolder, "TDS.csv"), Encoding.GetEncoding("GBK"));
            Assert.StartsWith("\"RNCID-CELLID\",\"RNCID\",\"CELLID\",\"CELL NAME\"", csv[0]);
            Assert.StartsWith("\"RNC标识-小区标识\",\"RNC标识\",\"小区标识\",\"小区名称\"", csv[1]);
            Assert.StartsWith("\"101-11\"", csv[2]);
            Assert.True(File.Exists(Path.Combine(csvFolder, "GSM.csv")));

            IWorkbook book = Files.Open(excel);
            // The workbook gets one sheet per table, GSM first.
            Assert.Equal(new[] { "GSM", "TDS" }, book.SheetNames());
            Assert.Equal(new[] { "LAC-CI", "位置区码-小区识别码", "4301-5001" }, Enumerable.Range(0, 3).Select(r => book.GetSheet("GSM").Text(r, 0)));
        }

        [Fact]
        public void TableExportWindowTemplatesFavouritesAndFind()
        {
            ImportParameters();
            string template = Path.Combine(folder, "LTE参数导出模板.csv");
            // The favourites file sits next to the executable, so it is deleted first to keep
            // anything saved earlier from affecting the list.
            string favourites = Path.Combine(Application.StartupPath, "LTE常用导出.csv");
            File.Delete(favourites);
            XML export = new XML(主窗体.other_path);
            export.Show();
            using (Dialogs dialogs = new Dialogs(template, template))
            {
                export.Control<TextBox>("textBox1").Text = "LTE";
                // textBox1 and button3 select the matching table in the checked list, and button1
                // moves it into listBox1.
                export.Control<Button>("button3").PerformClick();
                Assert.Equal("LTE", export.checkedListBox1.SelectedItem);
                export.Control<Button>("button1").PerformClick();
                Assert.Equal(new object[] { "LTE" }, export.listBox1.Items.Cast<object>());

                // button5 saves listBox1 as favourites; after button2 removes the selected entry,
                // button4 loads the favourites back.
                export.Control<Button>("button5").PerformClick();
                Assert.Equal(new[] { "LTE" }, ExcelExt.GetDate.GetCvsList(favourites).Cast<string>());
                export.listBox1.SelectedIndex = 0;
                export.Control<Button>("button2").PerformClick();
                Assert.Empty(export.listBox1.Items);
                export.Control<Button>("button4").PerformClick();
                Assert.Equal(new object[] { "LTE" }, export.listBox1.Items.Cast<object>());

                export.Control<Button>("导出模板").PerformClick();
                // The exported template lists all three table names, not only the one shown in
                // listBox1, and importing it fills listBox1 with the same three names.
                Assert.Equal(new[] { "GSM", "LTE", "TDS" }, ExcelExt.GetDate.GetCvsList(template).Cast<string>());
                export.Control<Button>("导入模板").PerformClick();
                Assert.Equal(new object[] { "GSM", "LTE", "TDS" }, export.listBox1.Items.Cast<object>());
                Assert.Equal(new[] { "保存成功！", "模板导入成功！" }, dialogs.Messages.Take(2));
            }
            export.Close();
        }
    }
}
