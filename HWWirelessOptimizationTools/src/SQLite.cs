/*
 * Wraps SQLite database files through System.Data.SQLite: it creates tables from header arrays,
 * DataTables or DataSets, writes rows inside transactions, reads tables whole, by column or by
 * page, lists tables and columns, and exports tables to Excel workbooks through Aspose.Cells or to
 * GBK-encoded CSV files. Table and column names pass through QuoteName, and most written values
 * pass through SqlParams, which binds each one as a string parameter named @p0, @p1 and so on.
 * Methods that take a file path open and close their own connection, while those that take an
 * SQLiteConnection expect it to be open already and leave it open. OpenSQL and CloseSQL manage the
 * one shared connection held in SQLconn together with the IsOpen flag. Failures are mostly turned
 * into an OpenMessage message and a false or null result, though several methods let exceptions
 * through.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Aspose.Cells;

namespace HWWirelessOptimizationTools
{
    /// <summary>
    /// Every member except the instance field DS is static, so the methods are called on the class
    /// itself and share SQLconn and IsOpen across all callers.
    /// </summary>
    public class SQLite
    {
        /// <summary>
        /// OpenSQL sets and opens this connection, and CloseSQL closes it, disposes it and sets it
        /// back to null; the other methods work on a connection passed in or on one they open
        /// themselves.
        /// </summary>
        public static SQLiteConnection SQLconn;
        /// <summary>
        /// Guards both OpenSQL and CloseSQL: it is true from a successful OpenSQL until CloseSQL,
        /// so only the first of repeated opens connects and only the first of repeated closes
        /// disposes.
        /// </summary>
        public static bool IsOpen = false;
        public static string KongJian = "";
        public DataSet DS = new DataSet();

        //固定的几个表头
        public static string[] header1 = new string[] { "RNCID", "CELLID", "CELL_NAME ", "NODEB_NAME", "NODEB_ID", "LAC", "RAC", "PCCPCH功率", "SAC", "CPI", "NINSYNCIND", "NOUTSYNCIND", "TRLFAILURE", "MAXTXPOWER", "LOCELL", "PCCPCHSCTDIND", "PCCPCHTSTDIND",
                "TXDIVERSITYAPPLIED","TAAPPLIED","SPGID","DPGGROUPID","VPACTFLG","CIO","CELLLEVEL","Primary_UARFCN","S1_UARFCN","S2_UARFCN","S3_UARFCN","S4_UARFCN","S5_UARFCN","S6_UARFCN","S7_UARFCN","S8_UARFCN",
            "S9_UARFCN","S10_UARFCN","S11_UARFCN","S12_UARFCN","S13_UARFCN","S14_UARFCN"};
        /// <summary>
        /// Column names for the 3G cell table: a combined "RNCID-CELLID" key followed by ten
        /// fields. SQLite_Write2 builds that kind of key from a row's fields 0 and 1 and puts it
        /// first, so a ten-field row gives exactly these eleven values.
        /// </summary>
        public static string[] TcellString = new string[] { "RNCID-CELLID", "RNCID", "CELLID", "CELL NAME", "LAC", "UARFCN", "CPI", "经度", "纬度", "方位角", "站型" };
        /// <summary>
        /// GSM counterpart of TcellString, also eleven names. The key is "LAC-CI" and the fields
        /// start with GCI, name and GLAC; SQLite_Write2 builds its GSM key from field 2 then field
        /// 0, which is GLAC then GCI in this order.
        /// </summary>
        public static string[] GsmcellString = new string[] { "LAC-CI", "GCI", "G-CELLNAME", "GLAC", "BCCH", "NCC", "BCC", "经度", "纬度", "方位角", "站型" };
        /// <summary>
        /// LTE counterpart with eleven names, whose key combines eNODEBID and CELLID, fields 0 and
        /// 1, as in the non-GSM branch of SQLite_Write2.
        /// </summary>
        public static string[] LTEcellString = new string[] { "eNODEBID-CELLID", "eNODEBID", "CELLID", "CELL NAME", "TAC", "DlEarfcn", "PCI", "经度", "纬度", "方位角", "站型" };
        /// <summary>
        /// Fifteen column names for a pair of cells: source and target each with cell, name,
        /// coverage type, azimuth, longitude and latitude, then distance and the two angles. The
        /// string-array overload of SQLite_Write3 writes exactly fifteen values per row.
        /// </summary>
        public static string[] header = new string[] { "源小区", "源小区名称", "源覆盖类型", "源方位角", "源经度", "源纬度", "目标小区", "目标小区名称", "目标覆盖类型", "目标方位角", "目标经度", "目标纬度","邻区距离","本小区夹角","邻小区夹角" };

        /// <summary>
        /// 创建连接
        /// </summary>
        /// <param name="filepath">文件路径</param>
        public static void OpenSQL(string filepath)
        {
            // A call while the shared connection is open returns at once, so a different filepath
            // passed before CloseSQL is ignored and the old file stays connected.
            if (IsOpen==true)
            {
                return;
            }
            // A missing file leaves SQLconn untouched and IsOpen false; there is no return value
            // or message, so callers can find out only through IsOpen.
            if (File.Exists(filepath))
            {
                // The path is appended to "Data Source =" unquoted, the same form of connection
                // string every method in this class builds.
                SQLconn = new SQLiteConnection("Data Source =" + filepath);
                // IsOpen is set only after Open returns, so if Open throws the flag stays false
                // while SQLconn already holds the unopened connection, and a later OpenSQL
                // replaces it.
                SQLconn.Open();
                IsOpen = true;                
            }
        }
        public static void CloseSQL(string filepath)
        {          
            // Returns when nothing is open, so calling CloseSQL twice, or before any OpenSQL, does
            // nothing.
            if (IsOpen==false)
            {
                return;
            }
            // Close, Dispose and null run in this order, then the flag is cleared so that the next
            // OpenSQL opens a new connection, possibly to a different file.
            SQLconn.Close();
            SQLconn.Dispose();
            SQLconn = null;
            IsOpen = false;
        }
        /// <summary>
        /// 清除数据表内容
        /// </summary>
        /// <param name="filepath">文件路径</param>
        public static bool 清除数据库表内容(string filepath)
        {
            // The connection object is created up front but opened only after the file is found,
            // so a missing workspace ends in the message rather than in an Open on a path that
            // isn't there.
            using (SQLiteConnection conn = new SQLiteConnection("Data Source =" + filepath))
            {
                try
                {
                    if (File.Exists(filepath))
                    {
                        conn.Open();
                        // Only tables are listed; indexes have no rows to delete. The rows are
                        // deleted but the table definitions stay, so the workspace keeps its
                        // structure.
                        string sql = "select name from sqlite_master where type='table'";
                        SQLiteDataAdapter da = new SQLiteDataAdapter(sql, conn);
                        DataSet DS = new DataSet();
                        // The names land in the first table of DS, named "Temp", one row per table
                        // with the name in column 0.
                        da.Fill(DS, "Temp");
                        SQLiteCommand com = new SQLiteCommand(conn);
                        // All deletes share one transaction, so the tables are emptied together
                        // when it commits.
                        SQLiteTransaction trans = conn.BeginTransaction();
                        for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                        {
                            // Each name from sqlite_master is quoted before use. A DELETE without
                            // WHERE removes every row; a database with no tables runs no deletes
                            // and still returns true.
                            string sql1 = "delete from " + QuoteName(DS.Tables[0].Rows[i][0].ToString());
                            com.CommandText = sql1;
                            com.ExecuteNonQuery();
                            com.Transaction = trans;
                        }
                        trans.Commit();
                        trans.Dispose();
                        com.Dispose();
                        da.Dispose();
                        return true;
                    }
                    else
                    {
                        // The workspace file must exist already; this method never creates it.
                        OpenMessage.Messags("请先创建工作空间！");
                        return false;
                    }
                }
                catch
                {
                    // Any failure, including one inside a delete or the commit, shows the same
                    // message as a missing file and returns false; the finally block still closes
                    // the connection.
                    OpenMessage.Messags("请先创建工作空间！");
                    return false;
                }
                finally
                {
                    // Runs on every return path above, before the using statement disposes the
                    // connection again.
                    conn.Close();
                    conn.Dispose();
                }
            }            
        }
        /// <summary>
        /// 创建数据库表（直放站专用）
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="header"></param>
        /// <param name="conn"></param>
        public static void SQLite_table(string tablename, string[] header,SQLiteConnection conn)
        {
            // Uses the caller's open connection and leaves it open. Only SQLiteException is caught
            // and shown; an empty header array throws IndexOutOfRangeException at header[0], which
            // reaches the caller.
            try
            {
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    //初始化sql命令
                    string sqlstr = "CREATE TABLE " + QuoteName(tablename) + " (" + QuoteName(header[0]);
                    // Collects ",name" for every header after the first, which is already in
                    // sqlstr. For tablename T and header {A, B, C} the command becomes CREATE
                    // TABLE "T" ("A","B","C");.
                    string Add = "";
                    SQLiteCommand com = new SQLiteCommand(conn);
                    //循环使用不同的表头创建
                    for (int i = 1; i < header.Length; i++)
                    {
                        // Columns get no declared type, so SQLite gives them no type affinity and
                        // keeps each value in the type it is bound with.
                        Add += "," + QuoteName(header[i]);
                    }

                    sqlstr = sqlstr + Add + ");";
                    com.Transaction = trans;
                    com.CommandText = sqlstr;
                    com.ExecuteNonQuery();
                    // If ExecuteNonQuery throws, for example because the table exists, Commit is
                    // skipped and leaving the using block disposes the transaction, which rolls it
                    // back.
                    trans.Commit();
                    com.Dispose();
                }
            }
            catch (SQLiteException e)
            {
                OpenMessage.ErrorMessags(e.Message);
            }
        }
        /// <summary>
        /// 创建数据库表
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="header"></param>
        /// <param name="db_path"></param>
        public static void SQLite_XiaoQu(string tablename, string[] header,string db_path)
        {
            // Opens its own connection on db_path and closes it in finally, so the caller needs no
            // open connection.
            SQLiteConnection conn = new SQLiteConnection("Data Source =" + db_path);
            try
            {
                 conn.Open();
                //初始化sql命令
                string[] cols = header.Select(h => QuoteName((h ?? string.Empty).Trim())).ToArray();
                // Each column gets a fixed type by position. With header1: RNCID int, CELLID
                // int64, CELL_NAME and NODEB_NAME string, NODEB_ID to LOCELL int, PCCPCHSCTDIND to
                // TAAPPLIED string, SPGID and DPGGROUPID int64, VPACTFLG string, CIO int64,
                // CELLLEVEL string, and Primary_UARFCN to S14_UARFCN int.
                string sqlstr = "CREATE TABLE " + QuoteName(tablename) + " (" + cols[0] + " int";
                string Add = "";
                SQLiteCommand com = new SQLiteCommand(conn);
                // By SQLite's affinity rules, "int" and "int64" contain INT and get INTEGER
                // affinity, while "string" matches none of the listed patterns and gets NUMERIC
                // affinity, so text such as "5" written there is stored as a number.
                Add = Add + "," + cols[1] + " int64";
                Add = Add + "," + cols[2] + " string";
                Add = Add + "," + cols[3] + " string";
                // Indexes 4 to 14, eleven int columns.
                for (int i = 4; i < 15; i++)
                {
                    Add = Add + "," + cols[i] + " int";
                }
                for (int i = 15; i < 19; i++)
                {
                    Add = Add + "," + cols[i] + " string";
                }
                Add = Add + "," + cols[19] + " int64";
                Add = Add + "," + cols[20] + " int64";
                Add = Add + "," + cols[21] + " string";
                Add = Add + "," + cols[22] + " int64";
                Add = Add + "," + cols[23] + " string";
                // Indexes 24 to 38, the fifteen frequency columns when header1 is used.
                for (int i = 24; i < 39; i++)
                {
                    Add = Add + "," + cols[i] + " int";
                }
                sqlstr = sqlstr + Add + ");";
                com.CommandText = sqlstr;
                com.ExecuteNonQuery();
                com.Dispose();
            }
            catch (SQLiteException e)
            {
                OpenMessage.ErrorMessags(e.Message);
                // An SQLiteException, such as one for a table that already exists, is shown and
                // ends the method. A shorter header throws IndexOutOfRangeException instead, which
                // is not caught, though finally still closes the connection.
                return;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }            
        }
        /// <summary>
        /// 初始化数据库表
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="DS"></param>
        public static bool SQLite_table2(SQLiteConnection conn, DataSet DS)
        {
            //初始化sql命令
            SQLiteCommand com = new SQLiteCommand(conn);
            com.Connection = conn;

            //初始化事务
            SQLiteTransaction trans = conn.BeginTransaction();
            com.Transaction = trans;
            // Each DataTable is first tried as a new table. Any exception from the CREATE, such as
            // for a table that exists, sends it to the catch branch, which adds the columns the
            // database table lacks.
            for (int j = 0; j < DS.Tables.Count; j++)
            {                
                try
                {
                    // Column types come from DataType. A table A with columns Id of Int32 and Name
                    // of String gives create table "A" ("Id" Int32,"Name" string).
                    string sql = "create table " + QuoteName(DS.Tables[j].TableName) + " (" + QuoteName(DS.Tables[j].Columns[0].ToString()) + " " + SQLite.DataType(DS.Tables[j].Columns[0].DataType.ToString());
                    string Add = "";
                    for (int i = 1; i < DS.Tables[j].Columns.Count; i++)
                    {
                        Add += "," + QuoteName(DS.Tables[j].Columns[i].ToString()) + " " + SQLite.DataType(DS.Tables[j].Columns[i].DataType.ToString()) + "";
                    }
                    sql = sql + Add + ")";
                    com.CommandText = sql;
                    com.ExecuteNonQuery();
                }
                catch
                {
                    DataTable DT = new DataTable();
                    // WHERE 1=2 matches no row, so the fill yields the existing columns without
                    // reading data.
                    string sql = "SELECT * FROM " + QuoteName(DS.Tables[j].TableName) + " WHERE 1=2;"; 
                    SQLiteDataAdapter da = new SQLiteDataAdapter(sql, conn);
                    da.Fill(DT);
                    //查询有没有新列
                    foreach (DataColumn item in DS.Tables[j].Columns)
                    {
                        // Only columns missing from the database table are added; existing columns
                        // keep their types and are never removed.
                        if (!DT.Columns.Contains(item.ColumnName))
                        {
                            sql = "alter table " + QuoteName(DS.Tables[j].TableName) + " add " + QuoteName(item.ColumnName) + SQLite.DataType(item.DataType.ToString()) + ";";
                            com.CommandText = sql;
                            com.ExecuteNonQuery();
                        }
                    }
                }
            }
            // Reached only when every table was created or extended; an exception thrown inside
            // the catch branch leaves the method without Commit. Otherwise the result is always
            // true.
            trans.Commit();
            trans.Dispose();
            com.Dispose();            
            return true;
        }
        /// <summary>
        /// Creates an empty table named after Dt.TableName on its own connection, with one untyped
        /// column per DataColumn, and writes no rows. A table Cells with columns A and B gives
        /// create table "Cells" ("A","B").
        /// </summary>
        public static bool SQLite_table(DataTable Dt, string PATH)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source =" + PATH))
                {
                    conn.Open();
                    SQLiteCommand Comm = new SQLiteCommand(conn);

                    ArrayList clomuns = new ArrayList();
                    foreach (DataColumn item in Dt.Columns)
                    {
                        clomuns.Add(item.ColumnName);
                    }
                    string cmdstr = string.Format("create table {0} ({1})", QuoteName(Dt.TableName), string.Join(",", ((string[])clomuns.ToArray(typeof(string))).Select(c => QuoteName(c)).ToArray()));
                    Comm.CommandText = cmdstr;
                    Comm.ExecuteNonQuery();
                    Comm.Dispose();
                    conn.Close();
                }
                return true;
            }
            catch (SQLiteException e)
            {
                OpenMessage.ErrorMessags(e.Message);
                // Only an SQLiteException, such as one for an existing table or an empty column
                // list, gives false with a message; other exceptions reach the caller.
                return false;
            }
        }
        /// <summary>
        /// Creates TableName on its own connection with arr placed inside the parentheses exactly
        /// as given. arr is not quoted, so the caller writes the whole column list, for example "A"
        /// int,"B" string, including any quoting.
        /// </summary>
        public static bool SQLite_table(string arr, string PATH, string TableName)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source =" + PATH))
                {
                    conn.Open();
                    SQLiteCommand Comm = new SQLiteCommand(conn);

                    string cmdstr = string.Format("create table {0} ({1})", QuoteName(TableName), arr);
                    Comm.CommandText = cmdstr;
                    Comm.ExecuteNonQuery();
                    Comm.Dispose();
                    conn.Close();
                }
                return true;
            }
            catch (SQLiteException e)
            {
                OpenMessage.ErrorMessags(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Maps a .NET type's full name to the type word used in CREATE TABLE and ALTER TABLE here.
        /// Under SQLite's affinity rules "string" gets NUMERIC affinity, "int64" and Int32 get
        /// INTEGER, and Double gets REAL.
        /// </summary>
        public static string DataType(string DataType)
        {
            switch (DataType)
            {
                    case "System.String":
                    DataType = "string";
                    break;
                case "System.Int64":
                    DataType = "int64";
                    break;
                default:
                    // Any other type by its name without the namespace, e.g. System.Int32 as Int32.
                    DataType = DataType.Substring(DataType.LastIndexOf('.') + 1);
                    break;
            }
            return DataType;
        }

        /// <summary>
        /// 将值作为参数加入命令，返回参数名
        /// </summary>
        /// <param name="com"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        static string[] SqlParams(SQLiteCommand com, IList values)
        {
            // Removes the parameters of the previous statement, so the returned names are valid
            // only until the next SqlParams call on the same command; each caller here executes
            // its statement before calling again.
            com.Parameters.Clear();
            string[] names = new string[values.Count];
            for (int i = 0; i < values.Count; i++)
            {
                // Names are positional: values {"x", 5} give @p0 bound to "x" and @p1 bound to
                // "5", and the caller joins the returned names into "@p0,@p1".
                names[i] = "@p" + i.ToString();
                // Every value is bound as a string. Convert.ToString turns null and DBNull into an
                // empty string, so missing values are stored as empty text, not NULL, and a
                // column's affinity may then convert text that reads as a number.
                com.Parameters.AddWithValue(names[i], Convert.ToString(values[i]));
            }
            return names;
        }

        /// <summary>
        /// 将表名或列名转为带双引号的SQL标识符
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        static string QuoteName(string name)
        {
            // Wraps a table or column name in double quotes and doubles any quote inside it, so
            // my"tab becomes "my""tab", and names holding spaces or SQL keywords are taken as
            // identifiers. A null name becomes the empty identifier "".
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// 删除数据库
        /// </summary>
        /// <param name="filepath"></param>
        public static void SQLite_tabledel(string filepath)
        {
            // Removes the whole database file, not a table. A missing file is skipped, and any
            // exception from File.Delete, such as for a file still held open, is ignored, so the
            // caller cannot tell whether the file is gone.
            if (File.Exists(filepath))
            {
                try
                {
                     File.Delete(filepath);
                }
                catch  
                {
                }
            }
        }

        /// <summary>
        /// Drops table Tab on the caller's open connection. Any error, including one for a table
        /// that does not exist, is ignored, and no result is returned.
        /// </summary>
        public static void SQLite_TabDel(SQLiteConnection conn,string Tab)
        {
            try
            {
                SQLiteCommand Comm = new SQLiteCommand(conn);
                string sql = string.Format("DROP TABLE {0}", QuoteName(Tab));
                Comm.CommandText = sql;
                Comm.ExecuteNonQuery();
                Comm.Dispose();
                GC.Collect();
            }
            catch  
            {
               
            }
        }
        /// <summary>
        /// 创建数据库表并写入数据（字典类型)
        /// 表和excel一样有头，然后写入数据
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="list"></param>
        /// <param name="PrimaryIndex"></param>
        public static void SQLite_CreatetableAndWrite(SQLiteConnection conn, Dictionary<string, List<Dictionary<string, string>>> list, int PrimaryIndex)
        {
            // The argument maps each table name to its rows, each row a dictionary from column
            // name to value. An empty map returns before any transaction starts.
            if (list.Count == 0) return;
            SQLiteCommand Comm = new SQLiteCommand(conn);
            // One transaction covers every table and row and is committed once at the end; an
            // exception anywhere leaves the method uncaught, without Commit.
            SQLiteTransaction trans = conn.BeginTransaction();
            // Existing table names are read once, before the loop. Dictionary keys are unique, so
            // no table is handled twice in one call, and a table created below need not be added
            // to this list.
            ArrayList Sqltab = SqlArray(conn);            
            foreach (string s in list.Keys)
            {
                // A table with no rows is neither created nor altered.
                if (list[s].Count == 0)
                    continue;
                List<string> Headers = new List<string>();
                // Headers is the union of the keys of all rows, in first-seen order: rows {A, B}
                // and {A, C} give A, B, C.
                List<List<string>> colum = list[s].Select((Dictionary<string, string> m) => { return m.Keys.ToList(); }).ToList();
                foreach (List<string> srt in colum)
                {
                    Headers.AddRange(srt);
                }
                Headers = Headers.Distinct().ToList();
                if (!Sqltab.Contains(s))//没有
                {
                    // PrimaryIndex picks the indexed column from that merged list and must be
                    // smaller than its count. For table Cells and PrimaryIndex 0 on the list
                    // above, the index is "Cells_A" on column A ascending; it is not unique, so
                    // duplicate values are allowed.
                    string addindex = string.Format("CREATE INDEX {0} ON {1} ({2} ASC);", QuoteName(s + "_" + Headers[PrimaryIndex]), QuoteName(s), QuoteName(Headers[PrimaryIndex]));
                    // New tables get untyped columns, so values keep the text type they are bound
                    // with.
                    string createsql = string.Format("create table {0} ({1})", QuoteName(s), string.Join(",", Headers.Select(h => QuoteName(h)).ToArray()));
                    Comm.Transaction = trans;
                    Comm.CommandText = createsql;
                    Comm.ExecuteNonQuery();
                    Comm.Transaction = trans;
                    Comm.CommandText = addindex;
                    Comm.ExecuteNonQuery();
                }
                else//有
                {
                    // For an existing table only the columns it lacks are added, named but
                    // untyped; existing columns are left as they are.
                    List<string> SqlHeads = SqlList(conn, s);
                    List<string> colums = Headers.Except(SqlHeads).ToList();
                    foreach (string colum1 in colums)
                    {
                        string addcolum = string.Format("alter table {0} add {1}", QuoteName(s), QuoteName(colum1));
                        Comm.Transaction = trans;
                        Comm.CommandText = addcolum;
                        Comm.ExecuteNonQuery();
                    }
                }                
                foreach (Dictionary<string, string> t in list[s])//写入数据
                {
                    // Each row inserts only its own keys, so the columns it lacks get NULL. Keys
                    // and Values of the same Dictionary enumerate in matching order, so each value
                    // lands in its own column.
                    List<string> Heads = t.Keys.ToList();
                    List<string> Values = t.Values.ToList();                    
                        string sql = string.Format("INSERT INTO {0}({1}) VALUES ({2});", QuoteName(s), string.Join(",", Heads.Select(h => QuoteName(h)).ToArray()), string.Join(",", SqlParams(Comm, Values)));
                        Comm.Transaction = trans;
                        Comm.CommandText = sql;
                        Comm.ExecuteNonQuery();
                }
                // The caller's row list for this table is emptied after its rows are written, so
                // the same dictionary can be refilled and passed again; the table keys remain.
                list[s].Clear();//清空数据缓存                
            }
            Comm.Parameters.Clear();
            trans.Commit();
            Comm.Dispose();
        }

        /// <summary>
        /// 写入工参
        /// </summary>
        /// <param name="tablename"></param>
        public static bool SQLite_Write1(SQLiteConnection conn,ArrayList tablename,DataSet DS)
        {
            // Appends every row of the DataSet tables named in tablename to the database tables of
            // the same name, all in one transaction on the caller's open connection. Each name
            // must exist both in DS and in the database.
            SQLiteCommand com = new SQLiteCommand();            

            com.Connection = conn;

            //初始化事务
            SQLiteTransaction trans = conn.BeginTransaction();
            com.Transaction = trans;
            for (int i = 0; i < tablename.Count; i++)
            {
                string tablena = tablename[i].ToString();       //获取DataSet表名
                string sqll = "select count(0) from " + QuoteName(tablena) + ";";
                SQLiteCommand comm = new SQLiteCommand(sqll, conn);
                SQLiteDataReader reader = comm.ExecuteReader();
                reader.Read();
                int crow = Convert.ToInt32(reader[0].ToString());
                reader.Dispose();
                comm.Dispose();
                // Each row is written in two statements: an INSERT of column 0 alone, which
                // creates the row, then an UPDATE of the remaining columns on that row.
                for (int j = 0; j < DS.Tables[tablena].Rows.Count; j++)   //每张表的行数
                {
                    StringBuilder colum1 = new StringBuilder();  //初始化列名字符串字段   需要写入的列明
                    StringBuilder Value = new StringBuilder();  //初始化sql语句                                      
                    
                    colum1.Append(QuoteName(DS.Tables[tablena].Columns[0].ColumnName));      //列名                    
                    // Column 0 is bound as @p0. For a row (7, X, 100) under columns ID, Name, LAC
                    // this runs INSERT INTO "t"("ID") VALUES (@p0) with @p0 = "7".
                    Value.Append(string.Join(",", SqlParams(com, new object[] { DS.Tables[tablena].Rows[j][0].ToString() })));     //值
                    string Insert_Sql = string.Format("INSERT INTO {0}({1}) VALUES ({2});", QuoteName(tablena), colum1, Value);     
                    com.CommandText = Insert_Sql;
                    com.ExecuteNonQuery();                    
                    Value.Clear();       //清空
                    List<object> Values = new List<object>();
                    for (int m = 1; m < DS.Tables[tablena].Columns.Count; m++)
                    {
                        Values.Add(DS.Tables[tablena].Rows[j][m].ToString());
                    }
                    // The remaining values are bound again from @p0, so column m uses names[m -
                    // 1]; continuing the example, this gives UPDATE "t" SET "Name"=@p0,"LAC"=@p1
                    // with "X" and "100". A table with a single column has no names[0] and throws
                    // IndexOutOfRangeException.
                    string[] names = SqlParams(com, Values);
                    Value.Append(QuoteName(DS.Tables[tablena].Columns[1].ColumnName) + "=" + names[0]);
                    for (int m = 2; m < DS.Tables[tablena].Columns.Count; m++)   //循环每个表的列                    
                    {                        
                        Value.Append("," + QuoteName(DS.Tables[tablena].Columns[m].ColumnName) + "=" + names[m - 1]);                        
                    }
                    // The update targets the row just inserted, by the connection's last insert
                    // rowid.
                    string Update = string.Format("UPDATE {0} SET {1} WHERE _ROWID_ = {2};", QuoteName(tablena),Value,conn.LastInsertRowId);
                    com.CommandText = Update;
                    com.ExecuteNonQuery();
                }
            }
            com.Parameters.Clear();
            //提交事务
            trans.Commit();
            trans.Dispose();            
            com.Dispose();
            // Returns true whenever the loop finishes; any exception propagates before Commit.
            return true;
        }
        /// <summary>
        /// Inserts every row of dt into TabName with a key column put first, without naming
        /// columns, so the table must have exactly one column more than dt, in the same order.
        /// </summary>
        public static void SQLite_Write2(SQLiteConnection conn,DataTable dt, string TabName)
        {
            try
            {
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    SQLiteCommand com = new SQLiteCommand(conn);
                    foreach (DataRow item in dt.Rows)
                    {
                        string ID = string.Empty;
                        // GSM tables build the LAC-CI key from fields 2 (GLAC) and 0 (GCI), and all
                        // other tables from fields 0 and 1. For example, values 1234 and 5678 give "1234-5678".
                        if (TabName == "GSM")
                        {
                            // String concatenation calls ToString on each field, so a DBNull field
                            // gives an empty part, e.g. "1234-".
                            ID = item[2].ToString()  + "-" + item[0];
                        }
                        else
                        {
                            ID = item[0].ToString() + "-" + item[1];
                        }
                        ArrayList Values = new ArrayList();
                        Values.Add(ID);
                        // The key comes first, then every field of the row; ten fields give eleven
                        // values, the length of TcellString, GsmcellString and LTEcellString.
                        Values.AddRange(item.ItemArray);
                        // The format places the table name as {1} and the parameter list as {0}.
                        string sql = string.Format("insert into {1} values({0})", string.Join(",", SqlParams(com, Values)), QuoteName(TabName));            
                        com.Transaction = trans;
                        com.CommandText = sql;
                        com.ExecuteNonQuery();
                    }
                    com.Parameters.Clear();
                    trans.Commit();
                    com.Dispose();
                }
            }
            catch (SQLiteException e)
            {
                // Only SQLiteException is caught. By then the using block has rolled back the
                // transaction, so no row from dt is kept.
                OpenMessage.ErrorMessags(e.Message);
            }
        }
        /// <summary>
        /// DGD路测写入数据库
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="array"></param>
        /// <param name="num"></param>
        /// <param name="conn"></param>
        public static void SQLite_Write3(string tablename, string[,] array, long num, SQLiteConnection conn)
        {
            // Writes the first num rows of a string grid, fifteen cells each, into tablename on
            // the caller's open connection in one transaction. num must not exceed the grid's
            // first dimension, and every cell read must be non-null because ToString is called on
            // it; those failures are not SQLiteExceptions and are not caught.
            try
            {
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    SQLiteCommand com = new SQLiteCommand(conn);
                    string sqltable = tablename;
                    for (long i = 0; i < num; i++)
                    {
                        //数据库添加文件
                        List<string> Values = new List<string>();
                        for (int m = 0; m < 15; m++)
                        {
                            Values.Add(array[i, m].ToString());
                        }
                        // No column list is given, so tablename must have exactly fifteen columns,
                        // the length of header.
                        string strpath = "insert into " + QuoteName(sqltable) + " VALUES  (" + string.Join(",", SqlParams(com, Values)) + ")";     //初始化sql命令
                        com.Transaction = trans;
                        com.CommandText = strpath;
                        com.ExecuteNonQuery();
                    }
                    com.Parameters.Clear();
                    //提交事务
                    trans.Commit();
                    com.Dispose();
                }
            }
            catch (SQLiteException e)
            {
                OpenMessage.ErrorMessags(e.Message);
                return;
            }finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// DGD路测写入数据库
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="Bag"></param>
        /// <param name="conn"></param>
        public static void SQLite_Write3(string tablename, ConcurrentBag<DataRow> Bag, SQLiteConnection conn)
        {
            try
            {
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    SQLiteCommand com = new SQLiteCommand(conn);
                    string sqltable = tablename;
                    // Rows are inserted in the order the ConcurrentBag enumerates them, which it
                    // does not define, and the bag is left as it is. Each row's ItemArray is bound
                    // in full, so the table must have exactly as many columns as the rows have
                    // fields.
                    foreach (DataRow row in Bag)
                    {
                        string strpath = string.Format("insert into {0} values({1})",QuoteName(sqltable), string.Join(",", SqlParams(com, row.ItemArray))); //初始化sql命令
                        //数据库添加文件
                        com.Transaction = trans;
                        com.CommandText = strpath;
                        com.ExecuteNonQuery();
                    }
                    com.Parameters.Clear();
                    //提交事务
                    trans.Commit();
                    com.Dispose();
                }
            }
            catch (SQLiteException e)
            {
                OpenMessage.ErrorMessags(e.Message);
                return;
            }
            finally
            {
                GC.Collect();
            }
        }
        /// <summary>
        /// DGD路测写入数据库
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="dt"></param>
        /// <param name="tablename"></param>
        public static bool SQLite_Write4(SQLiteConnection conn,DataTable dt, string tablename)
        {
            // Same as the ConcurrentBag overload, but takes rows in dt's order and reports the
            // outcome: true after Commit, or false with a message on SQLiteException, by which
            // time the transaction has been rolled back.
            try
            {
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    SQLiteCommand com = new SQLiteCommand(conn);
                    string sqltable = tablename;

                    foreach (DataRow row in dt.Rows)
                    {
                        string strpath = string.Format("insert into {0} values({1})", QuoteName(sqltable), string.Join(",", SqlParams(com, row.ItemArray))); //初始化sql命令
                                                                                                                                        //数据库添加文件
                        com.Transaction = trans;
                        com.CommandText = strpath;
                        com.ExecuteNonQuery();
                    }
                    com.Parameters.Clear();

                    //提交事务
                    trans.Commit();
                    com.Dispose();                    
                }
                return true;
            }
            catch (SQLiteException e)
            {
                OpenMessage.ErrorMessags(e.Message);
                return false;
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// 初始化工参数据集合
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static List<DataRow> datawrite(string tablename,SQLiteConnection conn)
        {
            try
            {
                List<DataRow> ZhanDian = new List<DataRow>();
                // Reads the whole table through SqlTab with IsCmd false, which writes any error
                // text into 主窗体.Eption.
                DataTable DT = SqlTab(conn, tablename, false, out 主窗体.Eption);  //读取数据
                // SqlTab catches SQLiteException itself and returns null, which gives an empty
                // list here rather than null; an empty table also gives an empty list.
                if (DT != null && DT.Rows.Count > 0)
                {
                    foreach (DataRow item in DT.Rows)
                    {
                        ZhanDian.Add(item);
                    }
                }
                return ZhanDian;
            }
            catch (SQLiteException e)
            {
                OpenMessage.ErrorMessags("工参读取错误:" + e.Message);
                return null;
            }
        }
        /// <summary>
        /// 询问每张表有多少行数
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static int inquiry(string tablename,SQLiteConnection conn)
        {
            int crow;
            // count(0) counts every row. Any failure, such as a missing table or a connection that
            // is not open, returns 0, so a result of 0 does not tell an empty table from a missing
            // one.
            try
            {
                string sqll = "select count(0) from " + QuoteName(tablename) + ";";
                using (SQLiteCommand comm = new SQLiteCommand(sqll, conn))
                using (SQLiteDataReader reader = comm.ExecuteReader())
                {
                    reader.Read();
                    crow = Convert.ToInt32(reader[0].ToString());
                    return crow;
                }
            }
            catch
            {
                return crow = 0;
            }            
        }
        /// <summary>
        /// 查询结果仅有单值的SQL
        /// </summary>
        /// <param name="sqlpath"></param>
        /// <param name="sqlcmd"></param>
        /// <returns></returns>
        public static string Sql_Ruselt(string sqlpath,string sqlcmd)
        {
            // Opens its own connection and returns the first column of the first row as text.
            // conn.Open is outside the try, so a failure to open propagates.
            string sqlret = string.Empty;
            using (SQLiteConnection conn = new SQLiteConnection("Data Source =" + sqlpath))
            {
                conn.Open();
                try
                {
                    SQLiteCommand comm = new SQLiteCommand(sqlcmd, conn);
                    SQLiteDataReader reader = comm.ExecuteReader();
                    // When the query returns no row, Read returns false and reader[0] throws; the
                    // catch then returns the empty string, the same result as a NULL value, whose
                    // ToString is empty.
                    reader.Read();
                    sqlret = reader[0].ToString();
                    return sqlret;
                }
                catch
                {
                    conn.Close();
                    return sqlret;
                }
            }                        
        }
        public static DataTable SqlTab(string sqlpath, string sqlcmd,bool IsCmd, out string Eption)
        {
            // With IsCmd true, sqlcmd runs as a complete SQL statement; with IsCmd false, it is a
            // table name and the whole table is selected.
            DataTable DT = new DataTable();
            try
            {
                // Eption is set first, so the out parameter is assigned on the success path, and
                // the catch sets it again.
                Eption = string.Empty;
                using (SQLiteConnection conn = new SQLiteConnection("Data Source =" + sqlpath))
                {
                    conn.Open();                    
                    DT = new DataTable();
                    string sqlstr = string.Empty;
                    if (IsCmd)
                    {
                        sqlstr = sqlcmd;
                    }
                    else
                    {
                        sqlstr = "SELECT * FROM " + QuoteName(sqlcmd) + ";";
                    }
                    SQLiteDataAdapter da = new SQLiteDataAdapter(sqlstr, conn);
                    da.Fill(DT);
                    da.Dispose();
                    conn.Close();
                }
                return DT;
            }
            catch (SQLiteException e)
            {
                // Only the library's "no such table" prefix is replaced with a Chinese text saying
                // the table was not found; other messages pass through unchanged. Returns null;
                // exceptions other than SQLiteException reach the caller.
                Eption = e.Message.Replace("SQL logic error or missing database\r\nno such table:", "未能找到数据表:");
                return null;
            }            
        }

        /// <summary>
        /// Same as the path overload, but runs on the caller's open connection, which stays open.
        /// </summary>
        public static DataTable SqlTab(SQLiteConnection conn, string sqlcmd, bool IsCmd, out string Eption)
        {
            DataTable DT = new DataTable();
            try
            {
                Eption = string.Empty;
                DT = new DataTable();
                string sqlstr = string.Empty;
                if (IsCmd)
                {
                    sqlstr = sqlcmd;
                }
                else
                {
                    sqlstr = "SELECT * FROM " + QuoteName(sqlcmd) + ";";
                }
                SQLiteDataAdapter da = new SQLiteDataAdapter(sqlstr, conn);
                da.Fill(DT);
                da.Dispose();                
                if (!IsCmd)
                {
                    // When sqlcmd is a table name, the result carries that name as TableName; for
                    // a full SQL statement the name is left as the adapter set it.
                    DT.TableName = sqlcmd; 
                }                
                return DT;
            }
            catch (SQLiteException e)
            {
                Eption = e.Message.Replace("SQL logic error or missing database\r\nno such table:", "未能找到数据表:");
                return null;
            }
        }
        /// <summary>
        /// 获取数据表列名
        /// </summary>
        /// <returns></returns>
        public static DataTable SqlTabCol(string sqlpath, string sqlcmd)
        {
            // LIMIT 0, 1 reads at most the first row, so the result has every column plus one row,
            // or no row for an empty table. Any exception returns null.
            DataTable DT = new DataTable();
            try
            {                
                using (SQLiteConnection conn = new SQLiteConnection("Data Source =" + sqlpath))
                {
                    conn.Open();
                    DT = new DataTable();                    
                    string sqlstr = "SELECT * FROM " + QuoteName(sqlcmd) + " LIMIT 0, 1;";                    
                    SQLiteDataAdapter da = new SQLiteDataAdapter(sqlstr, conn);
                    da.Fill(DT);
                    da.Dispose();
                    conn.Close();
                }
                return DT;
            }
            catch 
            {
                return null;
            }
        }
        /// <summary>
        /// 通过数据表分段读取
        /// </summary>
        /// <param name="sqlpath"></param>
        /// <param name="TabName"></param>
        /// <param name="StarRow"></param>
        /// <param name="Rows"></param>
        /// <param name="MaxRow"></param>
        /// <returns></returns>
        public static DataTable SqlTab(string sqlpath, string TabName, int StarRow, int Rows,out Decimal MaxRow)
        {
            // Returns one page of a table. MaxRow gets the total row count, and the page holds
            // Rows rows after skipping StarRow rows, since SQLite reads LIMIT a, b as offset a and
            // count b. StarRow 200 and Rows 100 give rows 201 to 300 in scan order, there being no
            // ORDER BY. Exceptions are not caught.
            MaxRow = 0;
            DataTable DT = new DataTable();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source =" + sqlpath))
            {
                conn.Open();                
                string sql = "select count(0) from " + QuoteName(TabName) + ";";
                SQLiteCommand comm = new SQLiteCommand(sql, conn);
                SQLiteDataReader reader = comm.ExecuteReader();
                reader.Read();
                MaxRow = Convert.ToDecimal(reader[0].ToString());
                reader.Dispose();
                comm.Dispose();
                DT = new DataTable();
                string sqlstr = string.Format("SELECT * FROM {0} LIMIT {1}, {2}", QuoteName(TabName), StarRow, Rows);
                SQLiteDataAdapter da = new SQLiteDataAdapter(sqlstr, conn);
                da.Fill(DT);
                da.Dispose();
                conn.Close();
            }

            return DT;
        }
        /// <summary>
        /// Identical to the Decimal overload, except that MaxRow is a double.
        /// </summary>
        public static DataTable SqlTab(string sqlpath, string TabName, int StarRow, int Rows, out double MaxRow)
        {
            MaxRow = 0;
            DataTable DT = new DataTable();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source =" + sqlpath))
            {
                conn.Open();
                string sql = "select count(0) from " + QuoteName(TabName) + ";";
                SQLiteCommand comm = new SQLiteCommand(sql, conn);
                SQLiteDataReader reader = comm.ExecuteReader();
                reader.Read();
                MaxRow = Convert.ToDouble(reader[0].ToString());
                reader.Dispose();
                comm.Dispose();
                DT = new DataTable();
                string sqlstr = string.Format("SELECT * FROM {0} LIMIT {1}, {2}", QuoteName(TabName), StarRow, Rows);
                SQLiteDataAdapter da = new SQLiteDataAdapter(sqlstr, conn);
                da.Fill(DT);
                da.Dispose();
                conn.Close();
            }

            return DT;
        }
        /// <summary>
        /// 获取SQL数据集（数据量小）
        /// </summary>
        /// <param name="sqlpath"></param>
        /// <returns></returns>
        public static DataSet GetDataSetToSql(string sqlpath)
        {
            // Loads every table completely into one DataSet, each DataTable named after its table;
            // a database without tables gives an empty DataSet. The whole content is held in
            // memory at once.
            DataSet DST = new DataSet();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source =" + sqlpath))
            {
                conn.Open();
                ArrayList tablename = SqlArray(conn);
                foreach (string item in tablename)
                {
                    string sqlcmd = "SELECT * FROM " + QuoteName(item) + ";";
                    SQLiteDataAdapter da = new SQLiteDataAdapter(sqlcmd, conn);
                    da.Fill(DST, item);
                    da.Dispose();
                }
                conn.Close();
            }
            return DST;
        }
        /// <summary>
        /// Returns the table names sorted by name, using its own connection. It returns null both
        /// when the database has no tables and on any error, never an empty list.
        /// </summary>
        public static ArrayList SqlArray(string sqlpath)
        {
#pragma warning disable CS0168 // The variable 'ex' is declared but never used
            try
            {
                ArrayList tablename = new ArrayList();
                using (SQLiteConnection conn = new SQLiteConnection("Data Source =" + sqlpath))
                {
                    conn.Open();
                    string sql = "select name from sqlite_master where type='table' order by name;";
                    SQLiteCommand com = new SQLiteCommand(sql, conn);
                    SQLiteDataReader reader = com.ExecuteReader();
                    while (reader.Read())
                    {
                        tablename.Add(reader[0].ToString());
                    }
                    reader.Dispose();
                    com.Dispose();
                    conn.Close();
                }
                if (tablename.Count > 0)
                {
                    return tablename;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
#pragma warning restore CS0168 // The variable 'ex' is declared but never used
            {
                return null;
            }
        }
        /// <summary>
        /// 查询数据库内所有表名
        /// </summary>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static ArrayList SqlArray(SQLiteConnection conn)
        {
            // Runs the same query on the caller's open connection, but returns an empty list when
            // there are no tables and lets exceptions through.
            ArrayList tablename = new ArrayList();            
            string sql = "select name from sqlite_master where type='table' order by name;";
            SQLiteCommand com = new SQLiteCommand(sql, conn);
            SQLiteDataReader reader = com.ExecuteReader();
            while (reader.Read())
            {
                tablename.Add(reader[0].ToString());
            }
            reader.Dispose();
            com.Dispose();
            return tablename;            
        }
        /// <summary>
        /// 查询数据表指定列的全部值
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="tabname"></param>
        /// <param name="Colindex"></param>
        /// <returns></returns>
        public static ArrayList SqlArray(SQLiteConnection conn,string tabname,int Colindex)
        {
            // Returns one column, by zero-based index, of every row as text; NULL values become
            // empty strings, and an index past the last column throws.
            ArrayList tablename = new ArrayList();
            string sql = string.Format("SELECT * FROM {0}",QuoteName(tabname));
            SQLiteCommand com = new SQLiteCommand(sql, conn);
            SQLiteDataReader reader = com.ExecuteReader();
            while (reader.Read())
            {
                tablename.Add(reader[Colindex].ToString());
            }
            reader.Dispose();
            com.Dispose();
            return tablename;
        }
        /// <summary>
        /// 查询数据库指定的列名
        /// </summary>
        /// <param name="sqlpath"></param>
        /// <param name="tabname"></param>
        /// <returns></returns>
        public static ArrayList SqlArray(string sqlpath,string tabname)
        {
            ArrayList colname = new ArrayList();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source =" + sqlpath))
            {
                conn.Open();               
                DataTable dt = new DataTable();
                // LIMIT 1, 0 skips one row and reads none, so the fill yields only the column
                // list, which also works for an empty table.
                string sqlcmd = string.Format("SELECT * FROM {0} LIMIT 1, 0;", QuoteName(tabname));
                SQLiteDataAdapter da = new SQLiteDataAdapter(sqlcmd, conn);
                da.Fill(dt);
                foreach (DataColumn item in dt.Columns)
                {
                    colname.Add(item.ColumnName);
                }
                conn.Close();
            }
            return colname;
        }
        /// <summary>
        /// 查询当前连接数据库指定的列名
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="tabname"></param>
        /// <returns></returns>
        public static List<string> SqlList(SQLiteConnection conn, string tabname)
        {
            // Connection-based variant returning a List<string>; SQLite_CreatetableAndWrite uses
            // it to find which columns to add.
            List<string> colname = new List<string>();            
            DataTable dt = new DataTable();
            string sqlcmd = string.Format("SELECT * FROM {0} LIMIT 1, 0;", QuoteName(tabname));
            SQLiteDataAdapter da = new SQLiteDataAdapter(sqlcmd, conn);
            da.Fill(dt);
            foreach (DataColumn item in dt.Columns)
            {
                colname.Add(item.ColumnName);
            }            
            return colname;
        }

        /// <summary>
        /// 查询当前连接数据库指定的列名
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="tabname"></param>
        /// <returns></returns>
        public static ArrayList SqlArray(SQLiteConnection conn,string tabname)
        {
            // ArrayList version of SqlList, with the same empty query.
            ArrayList colname = new ArrayList();
            DataTable dt = new DataTable();
            string sqlcmd = string.Format("SELECT * FROM {0} LIMIT 1, 0;", QuoteName(tabname));
            SQLiteDataAdapter da = new SQLiteDataAdapter(sqlcmd, conn);
            da.Fill(dt);
            foreach (DataColumn item in dt.Columns)
            {
                colname.Add(item.ColumnName);
            }
            return colname;
        }

        /// <summary>
        /// 获取内存容量建议导出行数
        /// </summary>
        /// <returns></returns>
        static int RowsoR(bool IsAll)
        {
            // Both branches below overwrite this start value, so 100000 is never returned.
            int Rows = 100000;
            ComputerInfo comInfo = ComputerInfo.CreateComputer();
              int mem =  comInfo.GetPhisicalMemory();
            // With IsAll true, mem up to 2 * 1024 gives 200000; otherwise GetAddressWidth
            // returning true gives 800000 and false gives 400000. With IsAll false, mem below 4 *
            // 1024 gives 400000 and anything larger 1000000, so mem 8192 gives 1000000.
            // SqlToNExcel passes true and SqlToExcel false.
            if (IsAll)
            {
                if (mem <= 2 * 1024)
                {
                    Rows = 200000;
                }
                else if (comInfo.GetAddressWidth())
                {
                    Rows = 800000;
                }
                else
                {
                    Rows = 400000;
                }
            }
            else
            {
                if (mem< 4*1024)
                {
                    Rows = 400000;
                }
                else
                {
                    Rows = 1000000;
                }
            }
            return Rows;
        }
        /// <summary>
        /// SQL导出到EXCEL（指定表名字）
        /// </summary>
        /// <param name="TabName"></param>
        /// <param name="SavePath"></param>
        /// <param name="SqlPath"></param>
        /// <returns></returns>
        public static bool SqlToExcel(string TabName, string SavePath, string SqlPath)
        {
            // Exports one table to Excel on its own connection. Up to Rows rows go to a single
            // workbook at SavePath, and a larger table is split over numbered workbooks of at most
            // Rows rows each.
            try
            {               
                Decimal maxrow = 0;
                int Rows = RowsoR(false);
                int Quantity = 0;
                using (SQLiteConnection conn = new SQLiteConnection("Data Source =" + SqlPath))
                {
                    conn.Open();
                    string sqlcommand = string.Format("select count(0) from {0};",QuoteName(TabName));
                    SQLiteCommand com = new SQLiteCommand(sqlcommand, conn);                   
                    SQLiteDataReader reader = com.ExecuteReader();
                    reader.Read();
                    maxrow = reader.GetDecimal(0);
                    string sql = string.Empty; ;
                    DataTable DT = new DataTable();
                    var StartOne = System.DateTime.Now;
                    if (maxrow <= Rows)
                    {
                        DT = new DataTable();
                        Workbook wook = new Workbook();
                        //清除全部sheet。
                        wook.Worksheets.Clear();
                        // Offset 0 with count maxrow reads the whole table.
                        sql = string.Format("SELECT * FROM {0} LIMIT {1}, {2}", QuoteName(TabName), 0,maxrow);
                        SQLiteDataAdapter da = new SQLiteDataAdapter(sql, conn);
                        da.Fill(DT);
                        da.Dispose();
                        Worksheet wsheet = wook.Worksheets.Add(TabName);  //添加新sheet                        
                        // Lets the window process pending messages before the long import.
                        Application.DoEvents();
                        // true writes the column names as the first row, so data starts at row 2
                        // of the sheet.
                        wsheet.Cells.ImportDataTable(DT,true,0,0);
                        wsheet.AutoFitColumns();
                        wsheet.AutoFitRows();
                        DT.Dispose();
                        wook.Save(SavePath);                        
                    }
                    else if(maxrow> Rows)
                    {
                        // The number of files is the row count divided by Rows, rounded up:
                        // 1000001 rows with Rows 400000 give 2.5000025, so three files.
                        var aa = maxrow / Rows;
                        Quantity = Convert.ToInt32(Math.Ceiling(aa));
                        for (int i = 1; i < Quantity+1; i++)
                        {
                            // Files are named after SavePath with _1, _2 and so on before the
                            // extension, so cells.xlsx becomes cells_1.xlsx, cells_2.xlsx and
                            // cells_3.xlsx in the same folder; SavePath itself is not written.
                            string TSavePath = Path.GetDirectoryName(SavePath) + "\\" + Path.GetFileNameWithoutExtension(SavePath) + "_" + i.ToString()+ Path.GetExtension(SavePath); ;
                            Workbook wook = new Workbook();
                            //清除全部sheet。
                            wook.Worksheets.Clear();
                            Worksheet wsheet = wook.Worksheets.Add(TabName);
                            // File i reads from offset Rows * (i - 1): in the example 0, 400000
                            // and 800000, and the last file holds only the remaining 200001 rows.
                            sql = string.Format("SELECT * FROM {0} LIMIT {1}, {2}", QuoteName(TabName), Rows* (i - 1), Rows);
                            SQLiteDataAdapter da = new SQLiteDataAdapter(sql, conn);
                            da.Fill(DT);
                            da.Dispose();
                            Application.DoEvents();
                            wsheet.Cells.ImportDataTable(DT, true, 0, 0);
                            DT.Dispose();
                            wook.Save(TSavePath);
                            GC.Collect();
                            // DT is reused across files; Reset removes its rows and columns so the
                            // next Fill does not append to the previous page.
                            DT.Reset();
                        }
                    }                   
                    //释放资源            
                    reader.Dispose();
                    com.Dispose();
                    conn.Close();
                    GC.Collect();       //解除内存占用
                    var FininC = System.DateTime.Now;
                    OpenMessage.NormalMessags("数据导出成功!\r\n耗时：" + (FininC - StartOne).ToString(), SavePath,false);
                }
                return true;
            }
            catch(Exception ex)
            {
                // Any exception, from the database, Aspose.Cells or the file system, is shown and
                // gives false; in the split path, files already saved remain.
                OpenMessage.ErrorMessags(ex.Message);
                return false;
            }
         }
        /// <summary>
        /// SQL导出到指定表到CSV
        /// </summary>
        /// <param name="list"></param>
        /// <param name="SavePath"></param>
        /// <param name="SqlPath"></param>
        /// <returns></returns>
        public static bool  SqlToCsv(ArrayList list, string SavePath, string SqlPath)
        {
            // Writes each listed table to its own file, SavePath\name.csv, so SavePath is used as
            // a folder. Header and fields are wrapped in double quotes, and the file is encoded as
            // GBK.
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source =" + SqlPath))
                {
                    conn.Open();
                    string sql = string.Empty;
                    var StartOne = DateTime.Now;
                    foreach (string items in list)
                    {
                        DataTable dt = new DataTable();
                        sql = string.Format("SELECT * FROM {0} ", QuoteName(items));
                        SQLiteCommand com = new SQLiteCommand(sql, conn);                        
                        SQLiteDataReader reader = com.ExecuteReader();
                        // GetSchemaTable has one row per result column with the column name in its
                        // first field; those names form the header line.
                        dt = reader.GetSchemaTable();
                        // The writer appends, so exporting into a folder that already holds the
                        // file adds a second header and the rows after the old content.
                        StreamWriter writer = new StreamWriter(SavePath + "\\" + items +".csv", true, System.Text.Encoding.GetEncoding("GBK"));
                       ArrayList chead = new ArrayList();   //初始化表头列表                       
                        //写入表头 
                        for (int mm = 0; mm < dt.Rows.Count; mm++)
                        {
                            chead.Add(dt.Rows[mm][0].ToString());
                        }
                        string hc = string.Format("\"{0}\"", string.Join("\",\"", chead.ToArray()));                        
                        writer.WriteLine(hc);
                        while (reader.Read())
                        {
                            chead.Clear();       //清空数组
                            Application.DoEvents();
                            for (int m = 0; m < reader.VisibleFieldCount; m++)
                            {
                                // Embedded quotes are doubled before wrapping, so a row with 1 and
                                // x"y becomes "1","x""y"; NULL values come out as "".
                                chead.Add(reader[m].ToString().Replace("\"", "\"\""));
                            }
                            hc = string.Format("\"{0}\"", string.Join("\",\"", chead.ToArray()));
                            writer.WriteLine(hc);                     
                        }
                        writer.Close();
                        writer.Dispose();
                        dt.Dispose();
                        reader.Close();            
                        com.Dispose();
                        GC.Collect();
                        Application.DoEvents();
                    }                    
                    conn.Close();
                    GC.Collect();
                    var FininC = DateTime.Now;
                    OpenMessage.NormalMessags("数据导出成功!\r\n耗时：" + (FininC - StartOne).ToString(), SavePath, true);
                }
                return true;
            }
            catch(Exception ex)
            {
                OpenMessage.ErrorMessags(ex.Message);
                return false;
            }
         }
        /// <summary>
        /// SQL指定表导出到多个Sheet
        /// </summary>
        /// <param name="SavePath"></param>
        /// <param name="SqlPath"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool SqlToNExcel(string SavePath, string SqlPath, ArrayList list)
        {
            // Exports the listed tables into one workbook at SavePath. A first sheet, "目录", lists
            // each exported table with a number and a link to its sheet, and each data sheet links
            // back from A1. Tables with more than RowsoR(true) rows are skipped and named in the
            // final message.
            try
            {
                Decimal maxrow = 0;
                int Rows = RowsoR(true);
                ArrayList BigData = new ArrayList();    //大数据的表名
                var StartOne = System.DateTime.Now;
                Workbook wook;
                using (SQLiteConnection conn = new SQLiteConnection("Data Source =" + SqlPath))
                {
                    //读取Sql数据
                    conn.Open();
                    //数据导出
                    wook = new Workbook();
                    //清除全部sheet。
                    wook.Worksheets.Clear();

                    Worksheet sheet = wook.Worksheets.Add("目录");
                    sheet.Cells[0, 0].PutValue("序号");                    
                    sheet.Cells[0, 1].PutValue("名称");
                   
                    // Next free row of the index sheet, which is also the number shown for the
                    // table; row 0 holds the two headings.
                    int hsp = 1;
                    foreach (string item in list)
                    {                        
                        string sql = string.Format("select count(0) from {0};", QuoteName(item));
                        var comm = new SQLiteCommand(sql, conn);
                        // The try only makes sure the command is disposed. An error, such as one
                        // for a missing table, still reaches the outer catch, which ends the whole
                        // export with nothing saved.
                        try
                        {
                            SQLiteDataReader reader = comm.ExecuteReader();
                            reader.Read();
                            maxrow = Convert.ToDecimal(reader[0].ToString());
                            reader.Dispose();
                            string sqlstr = string.Empty;
                            DataTable DT = new DataTable();
                            if (maxrow <= Rows)
                            {
                                DT = new DataTable();
                                sqlstr = string.Format("SELECT * FROM {0} LIMIT {1}, {2};", QuoteName(item), 0, maxrow);
                                SQLiteDataAdapter da = new SQLiteDataAdapter(sqlstr, conn);
                                da.Fill(DT);
                                da.Dispose();
                                Worksheet wsheet = wook.Worksheets.Add(item);  //添加新sheet
                                sheet.Cells[hsp, 0].PutValue(hsp);
                                sheet.Cells[hsp, 1].PutValue(item);
                                // Hyperlinks.Add takes the first row, first column, row count,
                                // column count and address; "item!A1" links the name cell to cell
                                // A1 of that table's sheet.
                                sheet.Hyperlinks.Add(hsp, 1, 1, 1, item + "!A1");
                                hsp++;
                                Application.DoEvents();
                                wsheet.Cells.ImportDataTable(DT, true, 0, 0);
                                // The back link covers A1, which ImportDataTable has filled with
                                // the first column's name.
                                wsheet.Hyperlinks.Add(0, 0, 1, 1, "目录!A1");
                                wsheet.AutoFitColumns();
                                wsheet.AutoFitRows();
                                DT.Dispose();
                            }
                            else if (maxrow > Rows)
                            {
                                // Only the name is kept; the table gets no sheet and no index row.
                                BigData.Add(item);                                       
                            }
                        }
                        finally
                        {
                            if (comm != null)
                            {
                                comm.Dispose();
                            }
                        }

                    }                    
                    conn.Close();
                    sheet.AutoFitColumns();
                    sheet.AutoFitRows();
                }
                var FininC = System.DateTime.Now;

                // When tables were skipped, the workbook is still saved with the ones that fit,
                // and the message lists the skipped names joined by commas.
                if (BigData.Count > 0)
                {
                    if (wook.Worksheets.Count > 0)
                    {                        
                        wook.Save(SavePath);                        
                        string mesg = string.Format("数据导出成功!\r\n耗时：{0} \r\n以下列表因数据过大未能导出，请单独导出！\r\n{1}", (FininC - StartOne).ToString(), string.Join(", ", (string[])BigData.ToArray(typeof(string))));
                        OpenMessage.NormalMessags(mesg, SavePath,false);
                    }
                    else
                    {
                        wook.Worksheets.Clear();//全部清空
                        string mesg = string.Format("数据导出失败,以下列表因数据过大未能导出，请单独导出！\r\n{0}", string.Join(", ", (string[])BigData.ToArray(typeof(string))));
                        OpenMessage.ErrorMessags(mesg);
                    }                    
                }
                else
                {
                    wook.Save(SavePath);
                    OpenMessage.NormalMessags("数据导出成功!\r\n耗时：" + (FininC - StartOne).ToString(), SavePath, false);
                }
                //清理数据
                BigData.Clear();
                // The caller's list of table names is emptied on success.
                list.Clear();
                GC.Collect();
                return true;
            }
            catch (Exception ex)
            {
                OpenMessage.ErrorMessags(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 写数dt数据到SQlite
        /// </summary>
        /// <param name="DT"></param>
        /// <param name="conn"></param>
        public static void Sql_CarWit(SQLiteConnection conn, DataTable DT)
        {
            // Creates a table named DT.TableName with every column declared "string", which has
            // NUMERIC affinity, and inserts every row, all in one transaction on the caller's
            // connection. A null DT returns at once. Every exception is swallowed after the using
            // block rolls back, so an existing table, for example, leaves nothing written and the
            // caller is not told.
            try
            {
                
                if (DT == null)
                    return;
                //初始化事务
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    SQLiteCommand com = new SQLiteCommand(conn);
                    ArrayList clomuns = new ArrayList();
                    foreach (DataColumn item in DT.Columns)
                    {
                        clomuns.Add(QuoteName(item.ColumnName) + " string");
                    }

                    //创建表并写入表头                    
                    string cmdstr = string.Format("create table {0} ({1})", QuoteName(DT.TableName), string.Join(",", (string[])clomuns.ToArray(typeof(string))));
                    com.Transaction = trans;
                    com.CommandText = cmdstr;
                    com.ExecuteNonQuery();

                    //写入数据
                    foreach (DataRow row in DT.Rows)
                    {
                        cmdstr = string.Format("INSERT INTO {0} VALUES ({1});", QuoteName(DT.TableName), string.Join(",", SqlParams(com, row.ItemArray)));
                        com.Transaction = trans;
                        com.CommandText = cmdstr;
                        com.ExecuteNonQuery();
                    }
                    com.Parameters.Clear();

                    //提交事务
                    trans.Commit();
                    com.Dispose();
                }              
            }
            catch
            {
                
            }
        }
        /// <summary>
        /// Same as the two-argument overload, but names the new table tabname instead of
        /// DT.TableName.
        /// </summary>
        public static void Sql_CarWit(SQLiteConnection conn, DataTable DT, string tabname)
        {
            try
            {                
                if (DT == null)
                    return;
                //初始化事务
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    SQLiteCommand com = new SQLiteCommand(conn);
                    ArrayList clomuns = new ArrayList();
                    foreach (DataColumn item in DT.Columns)
                    {
                        clomuns.Add(QuoteName(item.ColumnName) + " string");
                    }

                    //创建表并写入表头                    
                    string cmdstr = string.Format("create table {0} ({1})", QuoteName(tabname), string.Join(",", (string[])clomuns.ToArray(typeof(string))));
                    com.Transaction = trans;
                    com.CommandText = cmdstr;
                    com.ExecuteNonQuery();

                    //写入数据
                    foreach (DataRow row in DT.Rows)
                    {
                        cmdstr = string.Format("INSERT INTO {0} VALUES ({1});",QuoteName(tabname), string.Join(",", SqlParams(com, row.ItemArray)));
                        com.Transaction = trans;
                        com.CommandText = cmdstr;
                        com.ExecuteNonQuery();
                    }
                    com.Parameters.Clear();

                    //提交事务
                    trans.Commit();
                    com.Dispose();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 将写入数据库（自定义信息）
        /// </summary>
        /// <param name="DT"></param>写入的内容
        /// <param name="SQLpath"></param>写入的数据路径
        /// <param name="ojbname"></param>对象名(当前对比的项目)
        /// <param name="sqltabname"></param>数据库对比的项目
        /// <returns></returns>
        public static bool Sql_CarWit(DataTable DT, string SQLpath, string ojbname, string sqltabname,out string EX)
        {
            // Opens its own connection and creates DT's table as the other overloads do, then
            // writes two marker rows before the data: the first has sqltabname in column 0, the
            // second ojbname, and all their other columns are NULL. On SQLiteException EX holds
            // the message, nothing is kept and false is returned; on success EX is empty.
            SQLiteConnection conn = new SQLiteConnection("Data Source =" + SQLpath);
            try
            {
                conn.Open();
                //初始化事务
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    SQLiteCommand com = new SQLiteCommand(conn);
                    ArrayList clomuns = new ArrayList();
                    foreach (DataColumn item in DT.Columns)
                    {
                        clomuns.Add(QuoteName(item.ColumnName) + " string");
                    }

                    //创建表并写入表头                    
                    string cmdstr = string.Format("create table {0} ({1})", QuoteName(DT.TableName), string.Join(",", (string[])clomuns.ToArray(typeof(string))));
                    com.Transaction = trans;
                    com.CommandText = cmdstr;
                    com.ExecuteNonQuery();

                    //写入两个数据表的名称
                    string dataa = string.Format("INSERT INTO {0}({1}) VALUES ({2});", QuoteName(DT.TableName), QuoteName(DT.Columns[0].ColumnName), string.Join(",", SqlParams(com, new object[] { sqltabname })));
                    com.Transaction = trans;
                    com.CommandText = dataa;
                    com.ExecuteNonQuery();
                    dataa = string.Format("INSERT INTO {0}({1}) VALUES ({2});", QuoteName(DT.TableName), QuoteName(DT.Columns[0].ColumnName), string.Join(",", SqlParams(com, new object[] { ojbname })));
                    com.Transaction = trans;
                    com.CommandText = dataa;
                    com.ExecuteNonQuery();

                    //写入数据
                    foreach (DataRow row in DT.Rows)
                    {
                        cmdstr = string.Format("INSERT INTO {0} VALUES ({1});", QuoteName(DT.TableName), string.Join(",", SqlParams(com, row.ItemArray)));
                        com.Transaction = trans;
                        com.CommandText = cmdstr;
                        com.ExecuteNonQuery();
                    }
                    com.Parameters.Clear();

                    //提交事务
                    trans.Commit();
                    com.Dispose();
                }
                conn.Close();
                EX = string.Empty;
                return true;
            }
            catch (SQLiteException ex)
            {
                EX = ex.Message;
                conn.Close();
                return false;
            }
        }
        /// <summary>
        /// 执行SQL命令
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="strcmd"></param>
        /// <param name="ep"></param>
        public static bool Sql_Cmd(SQLiteConnection conn,string strcmd,out string ep)
        {
            // Runs the statement text as it is, with no parameters, on the caller's open
            // connection. Every exception is caught and its message returned in ep; ep is empty on
            // success.
            try
            {
                SQLiteCommand com = new SQLiteCommand(conn);
                com.CommandText = strcmd;
                com.ExecuteNonQuery();
                com.Dispose();
                ep = "";
                return true;
            }
            catch(Exception ex)
            {
                ep = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 写入DataTable数据到数据库
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="Dt"></param>
        /// <returns></returns>
        public static bool SQLite_createtable(SQLiteConnection conn, DataTable Dt, string TAB)
        {            
            // Creates TAB with one untyped column per DataColumn and inserts every row, in one
            // transaction on the caller's open connection. The table must not exist yet; otherwise
            // CREATE fails and false is returned.
            SQLiteTransaction trans = null;
            try
            {
                SQLiteCommand Comm = new SQLiteCommand(conn);
                //初始化事务
                trans = conn.BeginTransaction();
                ArrayList clomuns = new ArrayList();
                foreach (DataColumn item in Dt.Columns)
                {
                    clomuns.Add(item.ColumnName);
                }

                //创建表并写入表头
                string cmdstr = string.Format("create table {0} ({1})", QuoteName(TAB), string.Join(",", ((string[])clomuns.ToArray(typeof(string))).Select(c => QuoteName(c)).ToArray()));               
                Comm.Transaction = trans;
                Comm.CommandText = cmdstr;
                Comm.ExecuteNonQuery();

                //写入数据
                foreach (DataRow row in Dt.Rows)
                {
                    cmdstr = string.Format("INSERT INTO {0} VALUES ({1});", QuoteName(TAB), string.Join(",", SqlParams(Comm, row.ItemArray)));
                    Comm.Transaction = trans;
                    Comm.CommandText = cmdstr;
                    Comm.ExecuteNonQuery();
                }
                Comm.Parameters.Clear();

                //提交事务
                trans.Commit();
                trans.Dispose();
                Comm.Dispose();
                return true;
            }
            catch (SQLiteException ex)
            {
                // The transaction is rolled back, so no later work on the connection runs inside it.
                if (trans != null)
                {
                    trans.Dispose();
                }
                OpenMessage.ErrorMessags(ex.Message);
                GC.Collect();
                return false;
            }
        }
        /// <summary>
        /// 写入DataTable数据到数据库,将TABLE转为数据库Primary
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="Dt"></param>
        /// <returns></returns>
        public static bool SQLite_createtable(SQLiteConnection conn, DataTable Dt, string TAB,string PRIMARY)
        {
            SQLiteTransaction trans = null;
            try
            {
                SQLiteCommand Comm = new SQLiteCommand(conn);
                //初始化事务
                trans = conn.BeginTransaction();

                ArrayList clomuns = new ArrayList();
                foreach (DataColumn item in Dt.Columns)
                {
                    clomuns.Add(item.ColumnName);
                }
               
                // PRIMARY is appended unquoted after the columns as a table constraint: PRIMARY
                // KEY("ID") gives create table "T" ("ID","Name",PRIMARY KEY("ID")). A duplicate
                // key among the rows then fails its INSERT, the transaction is rolled back, and
                // false is returned.
                string cmdstr = string.Format("create table {0} ({1},{2})", QuoteName(TAB), string.Join(",", ((string[])clomuns.ToArray(typeof(string))).Select(c => QuoteName(c)).ToArray()),PRIMARY);
                Comm.Transaction = trans;
                Comm.CommandText = cmdstr;
                Comm.ExecuteNonQuery();
                   
                //写入数据
                foreach (DataRow row in Dt.Rows)
                {
                    cmdstr = string.Format("INSERT INTO {0} VALUES ({1});", QuoteName(TAB), string.Join(",", SqlParams(Comm, row.ItemArray)));
                    Comm.Transaction = trans;
                    Comm.CommandText = cmdstr;
                    Comm.ExecuteNonQuery();
                }
                Comm.Parameters.Clear();

                //提交事务
                trans.Commit();
                trans.Dispose();
                Comm.Dispose();
                return true;
            }
            catch (SQLiteException ex)
            {
                // The transaction is rolled back, so no later work on the connection runs inside it.
                if (trans != null)
                {
                    trans.Dispose();
                }
                OpenMessage.ErrorMessags(ex.Message);
                GC.Collect();
                return false;
            }
        }
    }
}
