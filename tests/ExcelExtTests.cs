/*
 * Exercises the ExcelExt reading and writing helpers against real files in a fresh temporary
 * folder. Workbooks and CSV files are built with the Files helpers and passed to the GetDate
 * readers or to the PrintExcel and PrintTemplates writers. The results are then reopened with NPOI
 * so the tests can check sheet names, cell text and hyperlinks. The assertions fix the helpers'
 * conventions: cell values come back as strings, sheets with only a header are dropped, missing
 * sheets or files give null, and failed writes return false or -1.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using ExcelExt;
using NPOI.SS.UserModel;
using Xunit;
using static Tests.Files;

namespace Tests
{
    public class ExcelExtTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test writes into its own empty folder
        /// and file names never clash between tests.
        /// </summary>
        readonly string folder = Files.NewFolder();

        [Fact]
        public void ReadsSheetsIntoTables()
        {
            // Builds three sheets. The first has a header row and numeric cells, one whole and one
            // fractional. The second has only a header row. The third has its real header on the
            // third row, below two label/value rows.
            string file = Files.Workbook(Path.Combine(folder, "in.xlsx"),
                "TD工参表", new[] { new object[] { "RNCID", "CELLID", "CELL NAME" }, new object[] { 101, 11, "小区A" }, new object[] { 101, 12.5, "小区B" } },
                "空表", new[] { new object[] { "RNCID" } },
                "LTE工参表", new[] { new object[] { "标题", "值" }, new object[] { "日期", "2026-01-01" }, new object[] { "TAC", "PCI" }, new object[] { 1, 2 } });

            // Sheet names come back in workbook order as an untyped collection, hence the Cast.
            Assert.Equal(new[] { "TD工参表", "空表", "LTE工参表" }, GetDate.GetExcelSheetName(file).Cast<string>());

            // Reading by index takes the first row as column names. Numeric cells come back as
            // text, so 101 and 12.5 appear as "101" and "12.5".
            DataTable td = GetDate.ReadExcel(file, 0);
            Assert.Equal(new[] { "RNCID", "CELLID", "CELL NAME" }, td.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, td.Rows.Count);
            Assert.Equal(new object[] { "101", "12.5", "小区B" }, td.Rows[1].ItemArray);
            // Reading by sheet name gives the same rows as reading by that sheet's index.
            Assert.Equal("小区A", GetDate.ReadExcel(file, "TD工参表").Rows[0][2]);

            ArrayList list;
            // Index 2 picks the third sheet and the second 2 skips its first two rows. The test
            // expects the second cell of each skipped row in the list, in order. The third row
            // becomes the column names and the fourth row the only data row.
            DataTable lte = GetDate.ReadExcel(file, 2, 2, out list);
            Assert.Equal(new object[] { "值", "2026-01-01" }, list.ToArray());
            Assert.Equal(new[] { "TAC", "PCI" }, lte.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "1", "2" }, lte.Rows.Cast<DataRow>().Single().ItemArray);
            // The overload without the out list skips the same two rows and yields the same single
            // data row.
            Assert.Single(GetDate.ReadExcel(file, 2, 2).Rows);

            // Converting the whole workbook leaves out the sheet that has a header but no data
            // rows. Only two tables remain, each named after its sheet.
            DataSet all = GetDate.GetExcelToDataSet(file);
            Assert.Equal(new[] { "TD工参表", "LTE工参表" }, all.Tables.Cast<DataTable>().Select(t => t.TableName));
            // With a list of names only the listed sheets are read. The listed header-only sheet
            // is still dropped, so one table remains.
            DataSet chosen = GetDate.GetExcelToDataSet(file, new[] { "LTE工参表", "空表" });
            Assert.Equal("LTE工参表", chosen.Tables.Cast<DataTable>().Single().TableName);
        }

        [Fact]
        public void ReadsGbkCsvAndTheChosenSheetList()
        {
            // Written in GBK with CRLF line ends and a quoted field holding a comma. The reader
            // must decode GBK and keep the quoted field whole to get "小区,一" as one value.
            string csv = Path.Combine(folder, "gbk.csv");
            File.WriteAllText(csv, "小区,频点\r\n\"小区,一\",10055\r\n", Encoding.GetEncoding("GBK"));
            DataTable table = GetDate.ReadCsv(csv);
            Assert.Equal("频点", table.Columns[1].ColumnName);
            Assert.Equal(new object[] { "小区,一", "10055" }, table.Rows[0].ItemArray);

            // The list file has a header and then rows of number, name and export flag. Only names
            // flagged 是 come back, in file order, so GSM is left out.
            string list = Path.Combine(folder, "list.csv");
            File.WriteAllText(list, "序号,表名称,是否导出\n1,TDS,是\n2,GSM,否\n3,LTE,是", Encoding.Default);
            Assert.Equal(new[] { "TDS", "LTE" }, GetDate.GetCvsList(list).Cast<string>());
            // A header with no rows gives an empty list rather than null.
            File.WriteAllText(list, "序号,表名称,是否导出\n", Encoding.Default);
            Assert.Empty(GetDate.GetCvsList(list));
        }

        [Fact]
        public void MissingSheetsAndFilesGiveNull()
        {
            // One sheet named A, so any other name or a higher index is missing.
            string file = Files.Workbook(Path.Combine(folder, "one.xlsx"), "A", new[] { new object[] { "x" }, new object[] { "1" } });
            // An unknown sheet name and an index past the last sheet both give null instead of
            // throwing.
            Assert.Null(GetDate.ReadExcel(file, "B"));
            Assert.Null(GetDate.ReadExcel(file, 3, 0));
            Assert.Null(GetDate.ReadCsv(Path.Combine(folder, "none.csv")));
            ArrayList list;
            // Even when the sheet is missing, the out list is set to an empty list, so the caller
            // can use it without a null check.
            Assert.Null(GetDate.ReadExcel(file, 5, 0, out list));
            Assert.Empty(list);
        }

        [Fact]
        public void AddsAndRemovesSheets()
        {
            // The data row leaves column A empty and puts 21 in B. Column A then gets a date and
            // column C a formula.
            string file = Files.Workbook(Path.Combine(folder, "book.xlsx"), "原有", new[] { new object[] { "日期", "数", "倍" }, new object[] { null, 21 } });
            IWorkbook original = Files.Open(file);
            IRow values = original.GetSheet("原有").GetRow(1);
            // A formatted date and a formula with a cached value of 42 are written through NPOI
            // directly. The checks at the end show that adding and removing sheets keeps both
            // intact.
            values.CreateCell(0).SetCellValue(new DateTime(2024, 3, 15));
            values.GetCell(0).CellStyle = original.CreateCellStyle();
            values.GetCell(0).CellStyle.DataFormat = original.CreateDataFormat().GetFormat("yyyy-mm-dd");
            values.CreateCell(2).SetCellFormula("B2*2");
            values.GetCell(2).SetCellValue(42);
            original.Save(file);
            string ep;
            // Added sheets go after the existing ones.
            Assert.True(GetDate.AddExcelSheet(file, Table("t", new[] { "名称", "值" }, new object[] { "a", "1" }), "第一", out ep));
            Assert.True(GetDate.AddExcelSheet(file, Table("t", new[] { "名称" }, new object[] { "b" }), "第二", out ep));
            // Adding a sheet under a name that already exists returns false and puts a message in
            // ep.
            Assert.False(GetDate.AddExcelSheet(file, Table("t", new[] { "名称" }), "第一", out ep));
            Assert.NotEqual("", ep);

            IWorkbook book = Files.Open(file);
            Assert.Equal(new[] { "原有", "第一", "第二" }, book.SheetNames());
            // An added sheet holds the table's column names on row 0 and its data from row 1.
            Assert.Equal("值", book.GetSheet("第一").Text(0, 1));
            Assert.Equal("a", book.GetSheet("第一").Text(1, 0));

            // Removing a sheet that isn't there throws nothing and leaves all three sheets.
            GetDate.RmvExcelSheet(file, "不存在");
            Assert.Equal(3, Files.Open(file).NumberOfSheets);
            GetDate.RmvExcelSheet(file, "第一");
            Assert.Equal(new[] { "原有", "第二" }, Files.Open(file).SheetNames());
            GetDate.RmvExcelSheet(file, "第二");
            Assert.Equal(1, Files.Open(file).NumberOfSheets);

            // After several rewrites the original sheet still holds the date-formatted cell with
            // the same date, plus the formula text and its cached result.
            IRow kept = Files.Open(file).GetSheet("原有").GetRow(1);
            Assert.True(DateUtil.IsCellDateFormatted(kept.GetCell(0)));
            Assert.Equal(new DateTime(2024, 3, 15), kept.GetCell(0).DateCellValue);
            Assert.Equal("B2*2", kept.GetCell(2).CellFormula);
            Assert.Equal(42, kept.GetCell(2).NumericCellValue);
            // ReadExcel returns a formula cell's cached value as text, here "42", not the formula.
            Assert.Equal("42", GetDate.ReadExcel(file, "原有").Rows[0][2]);
        }

        [Fact]
        public void ExportsTablesWithContentsSheetAndLinks()
        {
            DataSet set = new DataSet();
            set.Tables.Add(Table("TDS", new[] { "RNCID", "CELLID" }, new object[] { "101", "11" }));
            set.Tables.Add(Table("GSM", new[] { "GCI" }, new object[] { "5001" }, new object[] { "5002" }));
            string ep;

            string named = Path.Combine(folder, "named.xlsx");
            // With an explicit name list, the sheets take those names in table order, and a
            // contents sheet named 目录 is put first.
            Assert.True(PrintExcel.OutFileToDisk(new ArrayList { "TD工参", "GSM工参" }, set.Copy(), named, out ep), ep);
            IWorkbook book = Files.Open(named);
            Assert.Equal(new[] { "目录", "TD工参", "GSM工参" }, book.SheetNames());
            // The contents sheet has a header row, then one row per table. Column 0 holds the
            // 1-based number. Column 1 holds the sheet name with a link to cell A1 of that sheet.
            ISheet contents = book.GetSheet("目录");
            Assert.Equal("名称", contents.Text(0, 1));
            Assert.Equal("2", contents.Text(2, 0));
            Assert.Equal("GSM工参", contents.Text(2, 1));
            Assert.Equal("GSM工参!A1", contents.Link(2, 1));
            // On each data sheet, the first header cell links back to the contents sheet. Data
            // starts on row 1, so 5002 is on row 2.
            Assert.Equal("目录!A1", book.GetSheet("TD工参").Link(0, 0));
            Assert.Equal("5002", book.GetSheet("GSM工参").Text(2, 0));

            string byName = Path.Combine(folder, "byname.xlsx");
            // Without a name list, the sheets are named after the tables.
            Assert.True(PrintExcel.OutFileToDisk(set.Copy(), byName, out ep), ep);
            Assert.Equal(new[] { "目录", "TDS", "GSM" }, Files.Open(byName).SheetNames());

            string failed = Path.Combine(folder, "failed.xlsx");
            // OutFileToDisk1 also lists the checks that couldn't run in column 4 of the contents
            // sheet, under the 未能执行的核查 heading.
            Assert.True(PrintExcel.OutFileToDisk1(set.Copy(), failed, new ArrayList { "核查X" }, out ep), ep);
            book = Files.Open(failed);
            Assert.Equal("未能执行的核查", book.GetSheet("目录").Text(0, 4));
            Assert.Equal("核查X", book.GetSheet("目录").Text(1, 4));
            Assert.Equal("TDS!A1", book.GetSheet("目录").Link(1, 1));

            // Both tables have no rows, so the counts in column 2 follow from the columns alone.
            // The test expects 2 for the six-column table and 1 for the three-column one, and the
            // extra list under a heading in column 4.
            DataSet compare = new DataSet();
            compare.Tables.Add(Table("小区参数", new[] { "RNC", "小区", "名称", "频点", "A", "B" }));
            compare.Tables.Add(Table("站点参数", new[] { "RNC", "站点", "C" }));
            string compared = Path.Combine(folder, "compare.xlsx");
            Assert.True(PrintExcel.OutFileToDisk(compare, compared, new ArrayList { "邻区" }, out ep), ep);
            contents = Files.Open(compared).GetSheet("目录");
            Assert.Equal("2个参数不一致", contents.Text(1, 2));
            Assert.Equal("1个参数不一致", contents.Text(2, 2));
            Assert.Equal("数据问题导致未能对比列表", contents.Text(0, 4));
        }

        [Fact]
        public void OneTableExportsNameTheSheetAfterTheFileOrTheGroup()
        {
            string ep;
            string file = Path.Combine(folder, "干扰结果.xlsx");
            // With no sheet name given, the sheet is named after the file name without its
            // extension.
            Assert.True(PrintExcel.oneFileToDisk(Table("x", new[] { "时间", "网元名称" }, new object[] { "t1", "小区A" }), file, out ep), ep);
            ISheet sheet = Files.Open(file).GetSheetAt(0);
            Assert.Equal("干扰结果", sheet.SheetName);
            Assert.Equal("小区A", sheet.Text(1, 1));

            string group = Path.Combine(folder, "group.xlsx");
            // The group overload writes the two labels in column 1 of rows 0 and 1. The table's
            // header starts at row 3, with its data below.
            Assert.True(PrintExcel.oneFileToDisk(Table("x", new[] { "RNCID" }, new object[] { "101" }), group, "TDS", "对象组1", out ep), ep);
            sheet = Files.Open(group).GetSheet("对象组1");
            Assert.Equal("TDS", sheet.Text(0, 1));
            Assert.Equal("对象组1", sheet.Text(1, 1));
            Assert.Equal("RNCID", sheet.Text(3, 0));
            Assert.Equal("101", sheet.Text(4, 0));

            // A file name with square brackets, which Excel doesn't allow in a sheet name, makes
            // the export return false with a message.
            Assert.False(PrintExcel.oneFileToDisk(Table("x", new[] { "a" }), Path.Combine(folder, "bad[1].xlsx"), out ep));
            Assert.NotEqual("", ep);
        }

        [Fact]
        public void CheckExportRenamesCheckedColumnsAndCountsThem()
        {
            DataSet set = new DataSet();
            // The blank RSRP_Th in row B and the null PCI in row C are the values left out of the
            // expected counts of 2.
            DataTable data = Table("LTE核查", new[] { "小区", "RSRP_Th", "PCI" }, new object[] { "A", "10", "1" }, new object[] { "B", " ", "2" }, new object[] { "C", "12", null });
            set.Tables.Add(data);
            // Each rule row holds a check name, then parameter, operator and value for each of two
            // conditions. The rule writes "RSRP Th" with a space where the table column uses an
            // underscore.
            DataTable rules = Table("规则", new[] { "核查名称", "参数1", "运算1", "值1", "关系", "参数2", "运算2", "值2" },
                new object[] { "LTE核查", "RSRP Th", ">", "5", "", "PCI", "<", "3" },
                new object[] { "其他核查", "X", "=", "1", "", "", "", "" });
            string ep;
            string file = Path.Combine(folder, "check.xlsx");

            // Success returns 1. The contents sheet gets one row per checked parameter, each
            // repeating the check's number and name. Each row adds the count and the operator
            // joined to the value as the condition.
            Assert.Equal(1, PrintExcel.OutFileToDisk(set, file, new ArrayList { "LTE核查" }, rules, new ArrayList { "无法核查" }, out ep));
            IWorkbook book = Files.Open(file);
            ISheet contents = book.GetSheet("目录");
            Assert.Equal(new[] { "序号", "名称", "核查参数", "计数", "核查条件" }, Enumerable.Range(0, 5).Select(c => contents.Text(0, c)));
            Assert.Equal(new[] { "1", "LTE核查", "RSRP Th", "2", ">5" }, Enumerable.Range(0, 5).Select(c => contents.Text(1, c)));
            Assert.Equal(new[] { "1", "LTE核查", "PCI", "2", "<3" }, Enumerable.Range(0, 5).Select(c => contents.Text(2, c)));
            // The list of checks that couldn't run sits in column 6 of the first contents row.
            Assert.Equal("无法核查", contents.Text(1, 6));
            ISheet sheet = book.GetSheet("LTE核查");
            // Checked columns keep their names with the condition appended in square brackets.
            // "RSRP Th" in the rule is matched to the RSRP_Th column.
            Assert.Equal(new[] { "小区", "RSRP_Th[>5]", "PCI[<3]" }, Enumerable.Range(0, 3).Select(c => sheet.Text(0, c)));

            // A folder that doesn't exist makes this export return -1.
            Assert.Equal(-1, PrintExcel.OutFileToDisk(set, Path.Combine(folder, "none", "x.xlsx"), new ArrayList(), rules, new ArrayList(), out ep));
        }

        [Fact]
        public void PlainExportsWriteGbkCsvAndWorkbooks()
        {
            DataTable table = Table("参数", new[] { "名称", "值" }, new object[] { "频点", "10055" });
            string ep;
            string csv = Path.Combine(folder, "out.csv");
            Assert.True(PrintExcel.ImportToCsv(table, csv, out ep));
            // Each header and value is written inside double quotes, GBK-encoded, one line per
            // row.
            Assert.Equal(new[] { "\"名称\",\"值\"", "\"频点\",\"10055\"" }, File.ReadAllLines(csv, Encoding.GetEncoding("GBK")));

            string one = Path.Combine(folder, "one.xlsx");
            Assert.True(PrintExcel.ImportToExcel(table, one, out ep));
            // The single sheet takes the table's name, with the header on row 0 and data from row
            // 1.
            Assert.Equal("频点", Files.Open(one).GetSheet("参数").Text(1, 0));
            string plain = Path.Combine(folder, "plain.xls");
            // With false and an .xls path the result is still a workbook NPOI can open, holding
            // the same cells.
            Assert.True(PrintExcel.ImportToExcel(table, plain, false, out ep));
            Assert.Equal("10055", Files.Open(plain).GetSheet("参数").Text(1, 1));

            DataSet set = new DataSet();
            set.Tables.Add(table.Copy());
            set.Tables.Add(Table("第二", new[] { "列" }, new object[] { "v" }));
            string many = Path.Combine(folder, "many.xlsx");
            // A DataSet gives one sheet per table in table order, and this export adds no contents
            // sheet.
            Assert.True(PrintExcel.ImportToExcel(set, many, out ep));
            Assert.Equal(new[] { "参数", "第二" }, Files.Open(many).SheetNames());

            // Writing into a missing folder returns false with a message.
            Assert.False(PrintExcel.ImportToCsv(table, Path.Combine(folder, "none", "x.csv"), out ep));
            Assert.NotEqual("", ep);
        }

        [Fact]
        public void TemplatesHoldTheirSheetsAndHeaders()
        {
            string external = Path.Combine(folder, "external.xlsx");
            // Each template method writes a fixed workbook and returns true. The test samples one
            // header cell per sheet.
            Assert.True(PrintTemplates.外部数据核查模板(external));
            IWorkbook book = Files.Open(external);
            Assert.Equal(new[] { "4G数据表", "3G数据表", "2G数据表" }, book.SheetNames());
            Assert.Equal("TAC", book.GetSheet("4G数据表").Text(0, 7));
            Assert.Equal("BCC", book.GetSheet("2G数据表").Text(0, 8));

            string s333 = Path.Combine(folder, "s333.xlsx");
            Assert.True(PrintTemplates.S333基站配置导出(s333));
            book = Files.Open(s333);
            Assert.Equal(new[] { "配置模板" }, book.SheetNames());
            Assert.Equal("输出的配置【无需填写】", book.GetSheetAt(0).Text(0, 3));

            string distance = Path.Combine(folder, "distance.xlsx");
            Assert.True(PrintTemplates.经纬度距离计算多站模板导出(distance));
            Assert.Equal("计算结果【无需填写】", Files.Open(distance).GetSheet("经纬度配置模板").Text(0, 6));

            string parameters = Path.Combine(folder, "params.xlsx");
            Assert.True(PrintTemplates.快捷脚本导出模板(parameters));
            book = Files.Open(parameters);
            Assert.Equal(new[] { "TD工参表", "GSM工参表", "LTE工参表" }, book.SheetNames());
            Assert.Equal("表头不可变更", book.GetSheet("TD工参表").Text(1, 0));
            Assert.Equal("GLAC", book.GetSheet("GSM工参表").Text(0, 2));
            Assert.Equal("DlEarfcn", book.GetSheet("LTE工参表").Text(0, 4));

            string list = Path.Combine(folder, "常用.csv");
            // With a .csv path the names are written in the layout GetCvsList reads back, each
            // marked for export.
            Assert.True(PrintTemplates.ImportToCsv(list, new ArrayList { "TDS", "GSM" }));
            Assert.Equal(new[] { "TDS", "GSM" }, GetDate.GetCvsList(list).Cast<string>());
            // With an .xlsx path, one sheet is written and named from the file name. Square
            // brackets become underscores and the name is cut to 31 characters, the Excel limit
            // for sheet names.
            string longName = Path.Combine(folder, "LTE参数导出模板[全部表]_2026年12月13日_第一版本_张三.xlsx");
            Assert.True(PrintTemplates.ImportToCsv(longName, new ArrayList { "TDS" }));
            Assert.Equal(new[] { "LTE参数导出模板_全部表__2026年12月13日_第一版本" }, Files.Open(longName).SheetNames());

            // A missing folder makes a template write return false.
            Assert.False(PrintTemplates.S333基站配置导出(Path.Combine(folder, "none", "x.xlsx")));
        }

        [Fact]
        public void PagingSplitsPastThePageSize()
        {
            // PageCount rounds up and never goes below one page. With a page size of 300000, 0
            // rows give 1 page, 600000 rows give 2, and one row more gives 3.
            Assert.Equal(1, PrintExcel.PageCount(0, 300000));
            Assert.Equal(2, PrintExcel.PageCount(600000, 300000));
            Assert.Equal(3, PrintExcel.PageCount(600001, 300000));

            DataTable table = Table("t", new[] { "n" });
            for (int i = 0; i < 5; i++)
            {
                table.Rows.Add(i.ToString());
            }
            // Page 0 returns the same table object, not a copy.
            Assert.Same(table, PrintExcel.GetPagedTable(table, 0, 2));
            // Pages count from 1. With 5 rows and a page size of 2, page 2 holds rows 2 and 3, and
            // page 3 holds only row 4.
            Assert.Equal(new[] { "2", "3" }, PrintExcel.GetPagedTable(table, 2, 2).Rows.Cast<DataRow>().Select(r => (string)r[0]));
            Assert.Equal(new[] { "4" }, PrintExcel.GetPagedTable(table, 3, 2).Rows.Cast<DataRow>().Select(r => (string)r[0]));
            // A page past the end gives an empty table that keeps the columns.
            DataTable past = PrintExcel.GetPagedTable(table, 4, 2);
            Assert.Empty(past.Rows);
            Assert.Equal("n", past.Columns[0].ColumnName);
        }

        [Fact]
        public void StrBetweenTakesTheTextBetweenTheMarkers()
        {
            // StrBetween returns the text between the first opening marker and the next closing
            // one after it. It returns "" when either marker is missing, and in "x[b]c]" it stops
            // at the first "]".
            Assert.Equal("x>1", PrintExcel.StrBetween("A[x>1]", "[", "]"));
            Assert.Equal("", PrintExcel.StrBetween("A[x>1", "[", "]"));
            Assert.Equal("", PrintExcel.StrBetween("Ax>1]", "[", "]"));
            Assert.Equal("b", PrintExcel.StrBetween("x[b]c]", "[", "]"));
        }
    }
}
