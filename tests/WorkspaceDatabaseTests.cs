/*
 * Tests the workspace database helpers against a real SQLite file: creating tables, writing rows,
 * reading names, columns and values, clearing and dropping tables, and exporting to workbooks and
 * CSV. Each test builds its tables through one or more of `SQLite`'s entry points and then reads
 * them back through others, so a single assertion often checks two helpers together. Calls that
 * would show a message box run inside a `Dialogs` scope, which collects the messages in `Messages`
 * so the tests can assert on their text and count.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using HWWirelessOptimizationTools;
using NPOI.SS.UserModel;
using Xunit;
using static Tests.Files;

namespace Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test starts with its own folder and an
    /// empty database file.
    /// </summary>
    public class WorkspaceDatabaseTests
    {
        readonly string folder = Files.NewFolder();
        readonly string db;

        public WorkspaceDatabaseTests()
        {
            // The file is created up front because most helpers take the path and open it
            // themselves, while others need an open connection from `Open`.
            db = Path.Combine(folder, "工作空间.db");
            SQLiteConnection.CreateFile(db);
        }

        /// <summary>
        /// Returns an already opened connection; the caller owns it and disposes it with `using`
        /// before path-based helpers reopen the same file.
        /// </summary>
        SQLiteConnection Open()
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source =" + db);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Turns one row into strings so rows can be compared with plain string arrays, whatever
        /// column types the helper produced.
        /// </summary>
        static string[] Row(DataTable table, int index)
        {
            return table.Rows[index].ItemArray.Select(v => v.ToString()).ToArray();
        }

        [Fact]
        public void CreatesTables()
        {
            using (SQLiteConnection conn = Open())
            {
                SQLite.SQLite_table("TDS", SQLite.TcellString, conn);
                DataSet set = new DataSet();
                set.Tables.Add(Table("参数", new[] { "A", "B" }));
                DataTable typed = set.Tables.Add("数值");
                typed.Columns.Add("N", typeof(int));
                typed.Columns.Add("D", typeof(double));
                // The same data set is passed a second time after column C is added; the later
                // read of 参数 returning A, B, C shows the second call adds the missing column to
                // the existing table.
                Assert.True(SQLite.SQLite_table2(conn, set));
                set.Tables[0].Columns.Add("C", typeof(long));
                Assert.True(SQLite.SQLite_table2(conn, set));
            }
            SQLite.SQLite_XiaoQu("小区", SQLite.header1, db);
            Assert.True(SQLite.SQLite_table(Table("表一", new[] { "x", "y" }), db));
            Assert.True(SQLite.SQLite_table("a int, b text", db, "表二"));

            // Table names come back sorted by ordinal comparison, so the expected list is ordered
            // the same way rather than by creation order.
            Assert.Equal(new[] { "TDS", "参数", "数值", "小区", "表一", "表二" }.OrderBy(n => n, System.StringComparer.Ordinal), SQLite.SqlArray(db).Cast<string>());
            Assert.Equal(SQLite.TcellString, SQLite.SqlArray(db, "TDS").Cast<string>());
            Assert.Equal(new[] { "A", "B", "C" }, SQLite.SqlArray(db, "参数").Cast<string>());
            Assert.Equal("CELL_NAME", SQLite.SqlArray(db, "小区")[2]);
            // The 小区 table gets all 39 header columns, with CELL_NAME third.
            Assert.Equal(39, SQLite.SqlArray(db, "小区").Count);

            using (Dialogs dialogs = new Dialogs())
            {
                // Recreating 表一 returns false and reports one message that names the table.
                Assert.False(SQLite.SQLite_table(Table("表一", new[] { "x" }), db));
                Assert.Contains("表一", dialogs.Messages.Single());
            }
        }

        [Fact]
        public void WritesRows()
        {
            using (SQLiteConnection conn = Open())
            {
                SQLite.SQLite_table("GSM", SQLite.GsmcellString, conn);
                SQLite.SQLite_Write2(conn, Table("GSM工参表", new[] { "GCI", "G-CELLNAME", "GLAC", "BCCH", "NCC", "BCC", "经度", "纬度", "方位角", "站型" },
                    new object[] { "5001", "G小区", "4301", "75", "3", "5", "116.1", "39.1", "120", "宏站" }), "GSM");
                SQLite.SQLite_table("TDS", SQLite.TcellString, conn);
                // The TD source table uses every TDS column except the first, which the write
                // fills with a key from the first two values ("101-11").
                SQLite.SQLite_Write2(conn, Table("TD工参表", SQLite.TcellString.Skip(1).ToArray(),
                    new object[] { "101", "11", "T小区", "4301", "10055", "20", "116", "39", "0", "宏站" }), "TDS");

                DataSet set = new DataSet();
                set.Tables.Add(Table("参数", new[] { "A", "B", "C" }, new object[] { "1", "2", "3" }, new object[] { "4", "5", "6" }));
                SQLite.SQLite_table2(conn, set);
                Assert.True(SQLite.SQLite_Write1(conn, new ArrayList { "参数" }, set));
                // A deleted row leaves a gap in the rowids before the next write.
                string ep;
                Assert.True(SQLite.Sql_Cmd(conn, "delete from 参数 where A = '1'", out ep));
                Assert.True(SQLite.SQLite_Write1(conn, new ArrayList { "参数" }, set));
                // Expected final order, traced: the first write gives 1,4; the delete leaves 4;
                // the second write gives 4,1,4; `SQLite_Write4` appends 1,4, giving the five rows
                // checked below.
                Assert.True(SQLite.SQLite_Write4(conn, set.Tables[0], "参数"));

                Dictionary<string, List<Dictionary<string, string>>> rows = new Dictionary<string, List<Dictionary<string, string>>>
                {
                    { "告警", new List<Dictionary<string, string>> { new Dictionary<string, string> { { "网元", "N1" }, { "告警", "断链" } }, new Dictionary<string, string> { { "网元", "N2" }, { "级别", "紧急" } } } }
                };
                // Each entry maps a table name to rows of column-to-value pairs; the rows do not
                // need the same keys, and the list is emptied once written.
                SQLite.SQLite_CreatetableAndWrite(conn, rows, 0);
                Assert.Empty(rows["告警"]);
                rows["告警"].Add(new Dictionary<string, string> { { "网元", "N3" }, { "备注", "新列" } });
                // The second batch brings a new key, 备注, which becomes an extra column; earlier
                // rows read back with an empty string there, as do keys a row lacks.
                SQLite.SQLite_CreatetableAndWrite(conn, rows, 0);

                SQLite.Sql_CarWit(conn, Table("结果一", new[] { "k" }, new object[] { "v1" }));
                // When a name is passed, it replaces the data table's own name ("x"), so the rows
                // land in 结果二.
                SQLite.Sql_CarWit(conn, Table("x", new[] { "k" }, new object[] { "v2" }), "结果二");
                Assert.True(SQLite.SQLite_createtable(conn, Table("x", new[] { "id", "名" }, new object[] { "1", "a" }), "表三"));
                // The optional last argument is added to the table definition, here a primary key
                // on id.
                Assert.True(SQLite.SQLite_createtable(conn, Table("x", new[] { "id", "名" }, new object[] { "1", "a" }), "表四", "PRIMARY KEY (id)"));
            }
            string ex;
            // The two extra strings become the first two rows of 对比, ahead of the data row and in
            // reverse argument order, as the first-column check below expects.
            Assert.True(SQLite.Sql_CarWit(Table("对比", new[] { "项目", "值" }, new object[] { "a", "1" }), db, "对象", "数据表", out ex));

            string error;
            Assert.Equal(new[] { "4301-5001", "5001", "G小区", "4301" }, Row(SQLite.SqlTab(db, "GSM", false, out error), 0).Take(4));
            Assert.Equal("101-11", Row(SQLite.SqlTab(db, "TDS", false, out error), 0)[0]);
            DataTable written = SQLite.SqlTab(db, "参数", false, out error);
            Assert.Equal(new[] { new[] { "4", "5", "6" }, new[] { "1", "2", "3" }, new[] { "4", "5", "6" }, new[] { "1", "2", "3" }, new[] { "4", "5", "6" } }, Enumerable.Range(0, 5).Select(i => Row(written, i)));
            DataTable alarms = SQLite.SqlTab(db, "select * from 告警 order by 网元", true, out error);
            Assert.Equal(new[] { "网元", "告警", "级别", "备注" }, alarms.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "N2", "", "紧急", "" }, Row(alarms, 1));
            Assert.Equal("新列", Row(alarms, 2)[3]);
            Assert.Equal("v2", SQLite.Sql_Ruselt(db, "select k from 结果二"));
            Assert.Equal(new[] { "数据表", "对象", "a" }, SQLite.SqlTab(db, "对比", false, out error).Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            Assert.Equal("1", SQLite.Sql_Ruselt(db, "select count(0) from 表四"));

            using (SQLiteConnection conn = Open())
            using (Dialogs dialogs = new Dialogs())
            {
                // A second create of 表三 fails and reports one message naming the table, while 表五
                // is still created on the same connection afterwards.
                Assert.False(SQLite.SQLite_createtable(conn, Table("x", new[] { "id" }), "表三"));
                Assert.Contains("表三", dialogs.Messages.Single());
                Assert.True(SQLite.SQLite_createtable(conn, Table("x", new[] { "id" }, new object[] { "1" }), "表五"));
            }
            Assert.Equal("1", SQLite.Sql_Ruselt(db, "select count(0) from 表五"));
        }

        [Fact]
        public void ReadsTablesColumnsAndValues()
        {
            using (SQLiteConnection conn = Open())
            {
                SQLite.SQLite_createtable(conn, Table("x", new[] { "id", "名" }, new object[] { "1", "甲" }, new object[] { "2", "乙" }, new object[] { "3", "丙" }), "T");
                SQLite.SQLite_createtable(conn, Table("x", new[] { "k" }), "U");

                // Names can be listed through an open connection as well as through a path.
                Assert.Equal(new[] { "T", "U" }, SQLite.SqlArray(conn).Cast<string>());
                // With a column index, the same call returns that column's values in row order
                // instead of the column names.
                Assert.Equal(new[] { "甲", "乙", "丙" }, SQLite.SqlArray(conn, "T", 1).Cast<string>());
                Assert.Equal(new[] { "id", "名" }, SQLite.SqlList(conn, "T"));
                Assert.Equal(new[] { "id", "名" }, SQLite.SqlArray(conn, "T").Cast<string>());
                // `inquiry` returns the row count, and 0 for a table that does not exist rather
                // than failing.
                Assert.Equal(3, SQLite.inquiry("T", conn));
                Assert.Equal(0, SQLite.inquiry("不存在", conn));
                string error;
                DataTable byConn = SQLite.SqlTab(conn, "T", false, out error);
                Assert.Equal("T", byConn.TableName);
                Assert.Equal(3, byConn.Rows.Count);
                // On a missing table, `SqlTab` returns null and puts the SQLite message into the
                // out string.
                Assert.Null(SQLite.SqlTab(conn, "不存在", false, out error));
                Assert.Contains("no such table", error);
            }
            string eption;
            // With `true`, the text is run as a full query instead of a table name; on success the
            // error string is empty.
            Assert.Equal(new[] { "2", "乙" }, Row(SQLite.SqlTab(db, "select * from T where id = '2'", true, out eption), 0));
            Assert.Equal("", eption);
            Assert.Null(SQLite.SqlTab(db, "不存在", false, out eption));
            Assert.Contains("no such table", eption);
            Assert.Single(SQLite.SqlTabCol(db, "T").Rows);
            Assert.Null(SQLite.SqlTabCol(db, "不存在"));
            decimal max;
            // Paged read: an offset of 1 and a page size of 1 return only the second row, and
            // `max` gets the table's total of 3 rows.
            Assert.Equal(new[] { "2", "乙" }, Row(SQLite.SqlTab(db, "T", 1, 1, out max), 0));
            Assert.Equal(3, max);
            double maxRow;
            // Asking for 5 rows after an offset of 1 yields only the 2 that remain.
            Assert.Equal(2, SQLite.SqlTab(db, "T", 1, 5, out maxRow).Rows.Count);
            Assert.Equal("3", SQLite.Sql_Ruselt(db, "select count(0) from T"));
            // A failing query yields an empty string instead of throwing.
            Assert.Equal("", SQLite.Sql_Ruselt(db, "select * from 不存在"));
            DataSet set = SQLite.GetDataSetToSql(db);
            Assert.Equal(new[] { "T", "U" }, set.Tables.Cast<DataTable>().Select(t => t.TableName));

            string empty = Path.Combine(folder, "空.db");
            SQLiteConnection.CreateFile(empty);
            // A database with no tables gives null instead of an empty list.
            Assert.Null(SQLite.SqlArray(empty));
        }

        [Fact]
        public void ClearsAndDropsTables()
        {
            using (SQLiteConnection conn = Open())
            {
                SQLite.SQLite_createtable(conn, Table("x", new[] { "a" }, new object[] { "1" }), "T");
                SQLite.SQLite_createtable(conn, Table("x", new[] { "a" }, new object[] { "1" }), "U", "PRIMARY KEY (a)");
            }
            using (new Dialogs())
            {
                // Clearing removes every row but keeps the tables, including one with a primary
                // key.
                Assert.True(SQLite.清除数据库表内容(db));
            }
            string error;
            Assert.Empty(SQLite.SqlTab(db, "T", false, out error).Rows);
            Assert.Equal(new[] { "T", "U" }, SQLite.SqlArray(db).Cast<string>());

            using (SQLiteConnection conn = Open())
            {
                SQLite.SQLite_TabDel(conn, "T");
                // Dropping a table that does not exist raises nothing, since the later listing
                // still succeeds.
                SQLite.SQLite_TabDel(conn, "不存在");
            }
            Assert.Equal(new[] { "U" }, SQLite.SqlArray(db).Cast<string>());

            SQLite.SQLite_tabledel(db);
            // `SQLite_tabledel` removes the database file itself, not just its tables.
            Assert.False(File.Exists(db));
            using (Dialogs dialogs = new Dialogs())
            {
                // With the file gone, clearing fails and shows only the prompt to create a
                // workspace first.
                Assert.False(SQLite.清除数据库表内容(db));
                Assert.Equal(new[] { "请先创建工作空间！" }, dialogs.Messages);
            }
        }

        [Fact]
        public void ExportsTablesToWorkbooksAndCsv()
        {
            using (SQLiteConnection conn = Open())
            {
                SQLite.SQLite_createtable(conn, Table("x", new[] { "RNCID", "名称" }, new object[] { "101", "小区A" }, new object[] { "102", "小区B" }), "TDS");
                SQLite.SQLite_createtable(conn, Table("x", new[] { "GCI" }, new object[] { "5001" }), "GSM");
            }
            string one = Path.Combine(folder, "one.xlsx");
            string many = Path.Combine(folder, "many.xlsx");
            using (Dialogs dialogs = new Dialogs())
            {
                Assert.True(EXCELTOprint.PrintToExcel(db, new ArrayList { "TDS" }, one));
                Assert.True(EXCELTOprint.PrintToExcel(db, new ArrayList { "TDS", "GSM" }, many));
                Assert.True(EXCELTOprint.PrintToCsv(db, new ArrayList { "TDS", "GSM" }, folder));
                Assert.False(SQLite.SqlToExcel("不存在", Path.Combine(folder, "x.xlsx"), db));
                // Four messages in all: two from the Excel exports, one from the CSV export asking
                // about opening the folder, and one carrying the SQLite error for the missing
                // table.
                Assert.Equal(4, dialogs.Messages.Count);
                Assert.StartsWith("数据导出成功!", dialogs.Messages[0]);
                Assert.Contains("是否打开文件夹？", dialogs.Messages[2]);
                Assert.Contains("no such table", dialogs.Messages[3]);
            }
            // A single-table workbook holds just that table's sheet, with headers in row 0 and
            // data from row 1.
            ISheet sheet = Files.Open(one).GetSheet("TDS");
            Assert.Equal("名称", sheet.Text(0, 1));
            Assert.Equal("小区B", sheet.Text(2, 1));
            IWorkbook book = Files.Open(many);
            // With several tables, a 目录 sheet comes first; it links to each table's sheet, and
            // each table sheet links back to 目录.
            Assert.Equal(new[] { "目录", "TDS", "GSM" }, book.SheetNames());
            Assert.Equal("GSM!A1", book.GetSheet("目录").Link(2, 1));
            Assert.Equal("目录!A1", book.GetSheet("GSM").Link(0, 0));
            Assert.Equal("5001", book.GetSheet("GSM").Text(1, 0));
            // The CSV export writes one file per table, named after it, with every field quoted
            // and GBK encoding.
            Assert.Equal(new[] { "\"RNCID\",\"名称\"", "\"101\",\"小区A\"", "\"102\",\"小区B\"" }, File.ReadAllLines(Path.Combine(folder, "TDS.csv"), Encoding.GetEncoding("GBK")));
        }
    }
}
