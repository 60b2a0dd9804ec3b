/*
 * Turns spreadsheet data and grid rows into computed values and ADD/RMV command text for
 * neighbour-cell relations. Two imports read an Excel sheet into a static DataTable and fill a
 * result column per row: a combined per-station configuration string, or a distance between two
 * coordinates. The template import copies named Excel sheets into the TDS, GSM and LTE tables of
 * the SQLite file at 主窗体.other_path. The four query methods then read that file to fill names and
 * command text into a DataGridView, so the template import must run first. Small helpers split
 * strings into a two-column array and read or write appSettings keys in an XML config file.
 */
using Aspose.Cells;
using ExcelExt;
using HWWirelessOptimizationTools.类库;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.VisualBasic;
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace HWWirelessOptimizationTools
{
    /// <summary>
    /// Static entry points only; the two DataTable fields are the only state kept between calls.
    /// </summary>
    public class ADVANCED
    {
        /// <summary>
        /// Holds the sheet last read by S333基站配置导入, with column 3 overwritten by the combined
        /// string; a cancelled dialog leaves the previous table in place.
        /// </summary>
        public static DataTable S333Table;
        /// <summary>
        /// Holds the sheet last read by 经纬度距离计算多站模板导入, with column 6 overwritten by the computed
        /// distance.
        /// </summary>
        public static DataTable DistanceTable;

        /// <summary>
        /// Reads the first sheet of a chosen workbook and, for every row, writes into column 3 a
        /// string joining the column 2 values of all rows that share its column 1 station name.
        /// </summary>
        public static void S333基站配置导入()
        {
            string fileName = fileDialog.GetFileName();
            if (fileName == null)
            {
                return;
            }
            // The table is stored before the loop, so it is already replaced even if a later row
            // throws.
            ADVANCED.S333Table = ExcelExt.GetDate.ReadExcel(fileName, 0);
            DataRow[] drArr;
            string str;
            foreach (DataRow dataRow in ADVANCED.S333Table.Rows)
            {//获取第一列相同的行，放置在数组中
                // Quotes in the name are doubled so the DataTable filter expression stays a single
                // string literal; the rows come back in table order.
                drArr = ADVANCED.S333Table.Select("基站名称='" + dataRow[1].ToString().Replace("'", "''") + "'");
                //添加字符S
                str = "S" + drArr[0][2].ToString();
                // Example: three rows for one station with column 2 values 2, 3 and 3 give
                // "S2/3/3", and each of those three rows gets that same string.
                for (int i = 1; i < drArr.Length; i++)
                {
                    //获取数组中的数据，相加
                    str = str + "/" + drArr[i][2].ToString();
                }
                // Writing column 3 does not change column 1 or 2, so later Select calls in the
                // loop still match the same groups.
                dataRow[3] = str;
            }
        }

        /// <summary>
        /// Reads the first sheet of a chosen workbook and writes into column 6 of each row the
        /// distance between the point in columns 1 and 2 and the point in columns 4 and 5.
        /// </summary>
        public static void 经纬度距离计算多站模板导入()
        {
            string fileName = fileDialog.GetFileName();
            if (fileName == null)
            {
                return;
            }
            ADVANCED.DistanceTable = ExcelExt.GetDate.ReadExcel(fileName, 0);
            foreach (DataRow dataRow in ADVANCED.DistanceTable.Rows)
            {
                dataRow[6] = Math.Round(Distance(dataRow[1].ToString(), dataRow[2].ToString(), dataRow[4].ToString(), dataRow[5].ToString()), 2).ToString();
            }
        }

        /// <summary>
        /// Loads the TD, GSM and LTE parameter sheets of a chosen workbook into the SQLite file,
        /// replacing each table whose sheet has rows.
        /// </summary>
        public static void 导入模板_工参表()
        {
            // On first use the database file is created with the three empty tables and the method
            // returns without asking for a workbook, so a second call is needed to import data.
            if (!File.Exists(主窗体.other_path))
            {
                SQLiteConnection.CreateFile(主窗体.other_path);
                SQLite.OpenSQL(主窗体.other_path);
                SQLite.SQLite_table("TDS", SQLite.TcellString, SQLite.SQLconn);
                SQLite.SQLite_table("GSM", SQLite.GsmcellString, SQLite.SQLconn);
                SQLite.SQLite_table("LTE", SQLite.LTEcellString, SQLite.SQLconn);
                SQLite.CloseSQL(主窗体.other_path);
                return;
            }
            try
            {
                string fileName = fileDialog.GetFileName();
                if (fileName == null)
                {
                    return;
                }
                // Each sheet becomes a DataTable named after the sheet; only the three names
                // tested below are used and other sheets are ignored.
                DataSet excelToDataSet = ExcelExt.GetDate.GetExcelToDataSet(fileName);
                // The shared connection in the SQLite helper is reused when it is already open.
                if(!SQLite.IsOpen)
                {
                    SQLite.OpenSQL(主窗体.other_path);
                }
                foreach (DataTable dataTable in excelToDataSet.Tables)
                {
                    // An empty sheet is skipped, so its existing table keeps its old rows instead
                    // of being dropped.
                    if (dataTable.Rows.Count != 0)
                    {
                        if (dataTable.TableName == "TD工参表")
                        {
                            // Each table is dropped and recreated from its column definition
                            // before writing, so an import replaces rather than appends.
                            SQLite.SQLite_TabDel(SQLite.SQLconn, "TDS");
                            SQLite.SQLite_table("TDS", SQLite.TcellString, SQLite.SQLconn);
                            // The template's TD sheet holds the warning 表头不可变更 in its first data row.
                            if (dataTable.Rows[0][0].ToString() == "表头不可变更")
                            {
                                dataTable.Rows.RemoveAt(0);
                            }
                            SQLite.SQLite_Write2(SQLite.SQLconn, dataTable, "TDS");
                        }
                        if (dataTable.TableName == "GSM工参表")
                        {
                            SQLite.SQLite_TabDel(SQLite.SQLconn, "GSM");
                            SQLite.SQLite_table("GSM", SQLite.GsmcellString, SQLite.SQLconn);
                            SQLite.SQLite_Write2(SQLite.SQLconn, dataTable, "GSM");
                        }
                        if (dataTable.TableName == "LTE工参表")
                        {
                            SQLite.SQLite_TabDel(SQLite.SQLconn, "LTE");
                            SQLite.SQLite_table("LTE", SQLite.LTEcellString, SQLite.SQLconn);
                            SQLite.SQLite_Write2(SQLite.SQLconn, dataTable, "LTE");
                        }
                    } 
                }
                // Reached only after every matching sheet has been written; an exception in any
                // sheet skips this and leaves earlier sheets already replaced.
                MessageBox.Show("导入数据成功", "导入数据", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据导入失败，请重试！\r\n" + ex.Message);
                return;
            }
            finally
            {
                // Runs on every exit from the try, including the cancelled-dialog return, so the
                // shared connection is closed each time.
                SQLite.CloseSQL(主窗体.other_path);
                GC.Collect();
            }
        }

        /// <summary>
        /// For each grid row holding serving RNC/cell IDs in cells 0 and 1 and neighbour RNC/cell
        /// IDs in cells 3 and 4, looks up names and neighbour parameters in TDS and fills cells 2
        /// and 5 to 8 with names and command text.
        /// </summary>
        public static void 添加邻区_TD_TD查询(DataGridView _dataView)
        {
            try
            {
                // Opens its own connection to the same file instead of the shared helper
                // connection, and the using block closes it on every exit.
                using (SQLiteConnection sqlite = new SQLiteConnection("Data Source =" + 主窗体.other_path))
                {
                    sqlite.Open();
                    for (int i = 0; i < _dataView.Rows.Count; i++)
                    {
                        string rncId = _dataView.Rows[i].Cells[0].FormattedValue.ToString();
                        string cellId = _dataView.Rows[i].Cells[1].FormattedValue.ToString();
                        string neighbourRncId = _dataView.Rows[i].Cells[3].FormattedValue.ToString();
                        string neighbourCellId = _dataView.Rows[i].Cells[4].FormattedValue.ToString();
                        // A row with any empty key cell is left untouched, including any values
                        // from a previous run.
                        if (rncId != "" && cellId != "" && neighbourRncId != "" && neighbourCellId != "")
                        {
                            string cellNameSql = "select [CELL NAME] from TDS where [RNCID-CELLID]=@id";
                            string neighbourNameSql = "select  [CELL NAME] from TDS where [RNCID-CELLID]=@id";
                            string uarfcnSql = "select [UARFCN] from TDS where [RNCID-CELLID]=@id";
                            string cpiSql = "select [CPI] from TDS where [RNCID-CELLID]=@id";
                            string lacSql = "select [LAC] from TDS where [RNCID-CELLID]=@id";
                            SQLiteCommand cellNameCommand = new SQLiteCommand(cellNameSql, sqlite);
                            SQLiteCommand neighbourNameCommand = new SQLiteCommand(neighbourNameSql, sqlite);
                            SQLiteCommand uarfcnCommand = new SQLiteCommand(uarfcnSql, sqlite);
                            SQLiteCommand cpiCommand = new SQLiteCommand(cpiSql, sqlite);
                            SQLiteCommand lacCommand = new SQLiteCommand(lacSql, sqlite);
                            // Keys are built as RNC and cell ID joined by a hyphen, for example
                            // 101 and 5 give "101-5", which must match the [RNCID-CELLID] column
                            // text.
                            cellNameCommand.Parameters.AddWithValue("@id", rncId + "-" + cellId);
                            neighbourNameCommand.Parameters.AddWithValue("@id", neighbourRncId + "-" + neighbourCellId);
                            uarfcnCommand.Parameters.AddWithValue("@id", neighbourRncId + "-" + neighbourCellId);
                            cpiCommand.Parameters.AddWithValue("@id", neighbourRncId + "-" + neighbourCellId);
                            lacCommand.Parameters.AddWithValue("@id", neighbourRncId + "-" + neighbourCellId);
                            // ExecuteScalar returns the first column of the first matching row, or
                            // null when no row matches, which the cells below show as 查询不到.
                            object cellName = cellNameCommand.ExecuteScalar();
                            object neighbourName = neighbourNameCommand.ExecuteScalar();
                            object uarfcn = uarfcnCommand.ExecuteScalar();
                            object cpi = cpiCommand.ExecuteScalar();
                            object lac = lacCommand.ExecuteScalar();
                            // addNeighbour is the forward relation, neighbour added to the serving cell.
                            // addReverseNeighbour is the reverse relation, serving added to the neighbour.
                            // Baton handover is allowed only when both cells share an RNC.
                            string addNeighbour = "ADD TNCELL:CELLID=" + cellId + ",PLMNMCC=\"460\",PLMNMNC=\"00\",NRNCID=" + neighbourRncId + ",NCELLID=" + neighbourCellId + ",CELLINDIVIDALOFFSET=0,READSFNIND=TRUE,QOFFSET1SN=0,BATONHOSUPPORT=" + ((rncId == neighbourRncId) ? "ALL_SUPP" : "NOT_SUPP") + ",NCELLTYPE=FALSE,CONNQOFFSET1SN=10,TPENALTYHCSRESELECT=NOT_USED,TEMPOFFSET1=T03,HIGHRAILWAYNCELLTYPEARB=FALSE;";
                            string addReverseNeighbour = "ADD TNCELL:CELLID=" + neighbourCellId + ",PLMNMCC=\"460\",PLMNMNC=\"00\",NRNCID=" + rncId + ",NCELLID=" + cellId + ",CELLINDIVIDALOFFSET=0,READSFNIND=TRUE,QOFFSET1SN=0,BATONHOSUPPORT=" + ((rncId == neighbourRncId) ? "ALL_SUPP" : "NOT_SUPP") + ",NCELLTYPE=FALSE,CONNQOFFSET1SN=10,TPENALTYHCSRESELECT=NOT_USED,TEMPOFFSET1=T03,HIGHRAILWAYNCELLTYPEARB=FALSE;";
                            // string.Concat over objects turns a null lookup result into an empty
                            // string, so a neighbour missing from TDS still yields a command, with
                            // empty CELLNAME, UARFCN, CELLPARAID and LAC values.
                            string addExternalCell = string.Concat(
                            "ADD TNRNCCELL:PLMNMCC=\"460\",PLMNMNC=\"00\",NRNCID=",
                            neighbourRncId,
                            ",CELLID=",
                            neighbourCellId,
                            ",CELLNAME=\"",
                            neighbourName,
                            "\",UARFCN=",
                            uarfcn,
                            ",PCCPCHTSTDIND=INACTIVE,PCCPCHSCTDIND=INACTIVE,MAXALLOWEDULTXPOWER=24,CELLPARAID=",
                            cpi,
                            ",PCCPCHTXPOWER=300,QRXLEVMIN=-103,TSSWITCHPOINT=2_4,TIMESLOTSTATUS=TIMESLOT1-1&TIMESLOT2-1&TIMESLOT3-1&TIMESLOT4-1&TIMESLOT5-1&TIMESLOT6-1,LAC=",
                            lac,
                            ",RAC=0,HSDPAALLOWED=ACTIVE,SUPPDPCMODECHGFLAG=FALSE,DPCHPRIOTXDIVERSITYMODE=NONE,HSPDSCHPRIOTXDIVERSITYMODE=NONE,OVERLAYMOBILITYFLAG=NOT_FORBIDDEN,CELLCAPCONTAINERFDD=0,HARQPREACAP=MODE0,CIO=0,VPACTFLG=SUPPORT,USEOFHCS=NOT_USED;"
                            );
                            _dataView.Rows[i].Cells[2].Value = ((cellName != null) ? cellName.ToString() : "查询不到");
                            _dataView.Rows[i].Cells[5].Value = ((neighbourName != null) ? neighbourName.ToString() : "查询不到");
                            _dataView.Rows[i].Cells[6].Value = addNeighbour;
                            _dataView.Rows[i].Cells[7].Value = addReverseNeighbour;
                            // The external-cell definition is emitted only when the neighbour is
                            // under another RNC; same-RNC rows get the text 无外部数据.
                            _dataView.Rows[i].Cells[8].Value = (rncId == neighbourRncId) ? "无外部数据" : addExternalCell;
                        }
                    }
                }
            }
            catch
            {
                // Any exception, from a missing file or table or a failed query, ends the whole
                // loop; rows already processed keep their new values.
                MessageBox.Show("没找到数据库，或没有找到表，请先创建工作空间！\n如果创建了工作空间，请先导入TD和GSM模板！");
            }
        }

        /// <summary>
        /// For each grid row holding a TD serving cell in cells 0 and 1 and a GSM neighbour's LAC
        /// and CI in cells 3 and 4, fills names from TDS and GSM and writes the neighbour and GSM
        /// external-cell commands into cells 6 and 7.
        /// </summary>
        public static void 添加邻区_TD_GSM查询(DataGridView _dataView)
        {
            try
            {
                using (SQLiteConnection sqlite = new SQLiteConnection("Data Source =" + 主窗体.other_path))
                {
                    sqlite.Open();
                    for (int i = 0; i < _dataView.Rows.Count; i++)
                    {
                        string rncId = _dataView.Rows[i].Cells[0].FormattedValue.ToString();
                        string cellId = _dataView.Rows[i].Cells[1].FormattedValue.ToString();
                        string lac = _dataView.Rows[i].Cells[3].FormattedValue.ToString();
                        string ci = _dataView.Rows[i].Cells[4].FormattedValue.ToString();
                        // Rows missing any of the four keys are skipped and keep their existing
                        // cell values.
                        if (rncId != "" && cellId != "" && lac != "" && ci != "")
                        {
                            string cellNameSql = "select [CELL NAME] from TDS where [RNCID-CELLID]=@id";
                            string neighbourNameSql = "select [G-CELLNAME] from GSM where [LAC-CI]=@id";
                            string bcchSql = "select [BCCH] from GSM where [LAC-CI]=@id";
                            string bsicSql = "select [BSIC] from GSM where [LAC-CI]=@id";
                            SQLiteCommand cellNameCommand = new SQLiteCommand(cellNameSql, sqlite);
                            SQLiteCommand neighbourNameCommand = new SQLiteCommand(neighbourNameSql, sqlite);
                            SQLiteCommand bcchCommand = new SQLiteCommand(bcchSql, sqlite);
                            SQLiteCommand bsicCommand = new SQLiteCommand(bsicSql, sqlite);
                            cellNameCommand.Parameters.AddWithValue("@id", rncId + "-" + cellId);
                            // The GSM key joins LAC and CI with a hyphen, for example 9500 and
                            // 1234 give "9500-1234", matched against the [LAC-CI] column.
                            neighbourNameCommand.Parameters.AddWithValue("@id", lac + "-" + ci);
                            bcchCommand.Parameters.AddWithValue("@id", lac + "-" + ci);
                            bsicCommand.Parameters.AddWithValue("@id", lac + "-" + ci);
                            object cellName = cellNameCommand.ExecuteScalar();
                            object neighbourName = neighbourNameCommand.ExecuteScalar();
                            object bcch = bcchCommand.ExecuteScalar();
                            object bsicValue = bsicCommand.ExecuteScalar();
                            // NCC and BCC are the first and second characters of the BSIC. A
                            // neighbour missing from the GSM table, or a shorter BSIC, leaves them
                            // empty.
                            string bsic = Convert.ToString(bsicValue);
                            // Example: a BSIC of "35" gives NCC "3" and BCC "5"; a BSIC of "7"
                            // gives NCC "7" and an empty BCC.
                            string ncc = bsic.Length > 0 ? bsic.Substring(0, 1) : "";
                            string bcc = bsic.Length > 1 ? bsic.Substring(1, 1) : "";
                            string addNeighbour = "ADD TGSMNCELL: CELLID=" + cellId + ", GSMCELLID=" + ci + ", CELLINDIVIDALOFFSET=0, TPENALTYHCSRESELECT=NOT_USED, TEMPOFFSET1=T03, NCELLTYPE=FALSE;";
                            // Convert.ToString returns an empty string for a null lookup, so a GSM
                            // neighbour missing from the table still yields this command with
                            // empty name and BCCH values. The CI value serves as both GSMCELLID
                            // and CI.
                            string addGsmCell = string.Concat(
                            "ADD TGSMCELL:GSMCELLID=",
                            ci,
                            ",GSMCELLNAME=",
                            Convert.ToString(neighbourName),
                            ",CI=",
                            ci,
                            ",PLMNMCC=\"460\",PLMNMNC=\"00\",LAC=",
                            lac,
                            ",NCC=",
                            ncc,
                            ",BCC=",
                            bcc,
                            ",RAC=0,RACC=1,BANDINDICATOR=DCS_1800_BAND_USED,BCCHARFCN=",
                            Convert.ToString(bcch),
                            ",GSMCELLTYPEIND=GPRS,NCMODE=NC_MODE_I,SUPPRIMFLAG=NOTSUPPORT,SUPPPSHOFLAG=NOTSUPPORT,USEOFHCS=NOT_USED,BSCID=1;"
                            );
                            _dataView.Rows[i].Cells[2].Value = ((cellName != null) ? cellName.ToString() : "查询不到");
                            _dataView.Rows[i].Cells[5].Value = ((neighbourName != null) ? neighbourName.ToString() : "查询不到");
                            _dataView.Rows[i].Cells[6].Value = addNeighbour;
                            // Unlike the TD-TD query, the external GSM cell command is always
                            // written, whether or not the relation is new.
                            _dataView.Rows[i].Cells[7].Value = addGsmCell;
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("没找到数据库，或没有找到表，请先创建工作空间！\n如果创建了工作空间，请先导入TD和GSM模板！");
            }
        }

        /// <summary>
        /// Same row handling as the TD-TD add query, but writes RMV commands for both directions
        /// and looks up only the two cell names.
        /// </summary>
        public static void 删除邻区_TD_TD查询(DataGridView _dataView)
        {
            try
            {
                using (SQLiteConnection sqlite = new SQLiteConnection("Data Source =" + 主窗体.other_path))
                {
                    sqlite.Open();
                    for (int i = 0; i < _dataView.Rows.Count; i++)
                    {
                        string rncId = _dataView.Rows[i].Cells[0].FormattedValue.ToString();
                        string cellId = _dataView.Rows[i].Cells[1].FormattedValue.ToString();
                        string neighbourRncId = _dataView.Rows[i].Cells[3].FormattedValue.ToString();
                        string neighbourCellId = _dataView.Rows[i].Cells[4].FormattedValue.ToString();
                        if (rncId != "" && cellId != "" && neighbourRncId != "" && neighbourCellId != "")
                        {
                            string cellNameSql = "select [CELL NAME] from TDS where [RNCID-CELLID]=@id";
                            string neighbourNameSql = "select [CELL NAME] from TDS where [RNCID-CELLID]=@id";
                            // The removal text needs only the grid IDs, so it is correct even when
                            // the database has no matching cells.
                            string removeNeighbour = "RMV TNCELL:CELLID=" + cellId + ",PLMNMCC=\"460\",PLMNMNC=\"00\",NRNCID=" + neighbourRncId + ",NCELLID=" + neighbourCellId + ";";
                            string removeReverseNeighbour = "RMV TNCELL:CELLID=" + neighbourCellId + ",PLMNMCC=\"460\",PLMNMNC=\"00\",NRNCID=" + rncId + ",NCELLID=" + cellId + ";";
                            SQLiteCommand cellNameCommand = new SQLiteCommand(cellNameSql, sqlite);
                            SQLiteCommand neighbourNameCommand = new SQLiteCommand(neighbourNameSql, sqlite);
                            cellNameCommand.Parameters.AddWithValue("@id", rncId + "-" + cellId);
                            neighbourNameCommand.Parameters.AddWithValue("@id", neighbourRncId + "-" + neighbourCellId);
                            object cellName = cellNameCommand.ExecuteScalar();
                            object neighbourName = neighbourNameCommand.ExecuteScalar();
                            _dataView.Rows[i].Cells[2].Value = ((cellName != null) ? cellName.ToString() : "查询不到");
                            _dataView.Rows[i].Cells[5].Value = ((neighbourName != null) ? neighbourName.ToString() : "查询不到");
                            _dataView.Rows[i].Cells[6].Value = removeNeighbour;
                            _dataView.Rows[i].Cells[7].Value = removeReverseNeighbour;
                            // Deletion makes no external-cell command, so the column is blanked to
                            // clear any earlier removeNeighbour.
                            _dataView.Rows[i].Cells[8].Value = "";
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("没找到数据库，或没有找到表，请先创建工作空间！\n如果创建了工作空间，请先导入TD和GSM模板！");
            }
        }

        /// <summary>
        /// Writes the RMV command for a TD-to-GSM relation into cell 6 and fills the serving and
        /// GSM neighbour names into cells 2 and 5.
        /// </summary>
        public static void 删除邻区_TD_GSM查询(DataGridView _dataView)
        {
            try
            {
                using (SQLiteConnection sqlite = new SQLiteConnection("Data Source =" + 主窗体.other_path))
                {
                    sqlite.Open();
                    for (int i = 0; i < _dataView.Rows.Count; i++)
                    {
                        string rncId = _dataView.Rows[i].Cells[0].FormattedValue.ToString();
                        string cellId = _dataView.Rows[i].Cells[1].FormattedValue.ToString();
                        string lac = _dataView.Rows[i].Cells[3].FormattedValue.ToString();
                        string ci = _dataView.Rows[i].Cells[4].FormattedValue.ToString();
                        if (rncId != "" && cellId != "" && lac != "" && ci != "")
                        {
                            string cellNameSql = "select [CELL NAME] from TDS where [RNCID-CELLID]=@id";
                            string neighbourNameSql = "select [G-CELLNAME] from GSM where [LAC-CI]=@id";
                            SQLiteCommand cellNameCommand = new SQLiteCommand(cellNameSql, sqlite);
                            SQLiteCommand neighbourNameCommand = new SQLiteCommand(neighbourNameSql, sqlite);
                            cellNameCommand.Parameters.AddWithValue("@id", rncId + "-" + cellId);
                            neighbourNameCommand.Parameters.AddWithValue("@id", lac + "-" + ci);
                            object cellName = cellNameCommand.ExecuteScalar();
                            object neighbourName = neighbourNameCommand.ExecuteScalar();
                            // The command uses the CI alone as GSMCELLID, matching the GSMCELLID
                            // written by the add query.
                            string removeNeighbour = "RMV TGSMNCELL:CELLID=" + cellId + ",GSMCELLID=" + ci + ";";
                            _dataView.Rows[i].Cells[2].Value = ((cellName != null) ? cellName.ToString() : "查询不到");
                            _dataView.Rows[i].Cells[5].Value = ((neighbourName != null) ? neighbourName.ToString() : "查询不到");
                            _dataView.Rows[i].Cells[6].Value = removeNeighbour;
                            // Cell 7 is blanked because removal has no external-cell command to
                            // show.
                            _dataView.Rows[i].Cells[7].Value = "";
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("没找到数据库，或没有找到表，请先创建工作空间！\n如果创建了工作空间，请先导入TD和GSM模板！");
            }
        }

        //经纬度距离计算
        public static double Distance(string lon1, string lat1, string lon2, string lat2)
        {
            // Converts each longitude/latitude pair to Earth-centred XYZ coordinates on an
            // ellipsoid, then returns the straight-line distance between them in metres, the unit
            // of semiMajorAxis.
            double semiMajorAxis = 6378137.0;
            double eccentricitySquared = 0.00669438;
            double height = 15.0;
            double degreesToRadians = 0.01745329252;
            // Math.Abs drops the sign of each coordinate, so -30 and 30 map to the same point.
            double lonRad1 = Math.Abs(Convert.ToDouble(lon1)) * degreesToRadians;
            double latRad1 = Math.Abs(Convert.ToDouble(lat1)) * degreesToRadians;
            // Radius of curvature at this latitude; at the equator the sine is 0 and it equals
            // semiMajorAxis exactly.
            double radius1 = semiMajorAxis / Math.Sqrt(1.0 - eccentricitySquared * Math.Sin(latRad1) * Math.Sin(latRad1));
            // Example: (0, 0) gives x = 6378152 and y = z = 0; longitude 0.01 at latitude 0 gives
            // y of about 1113.2, so the distance is about 1113.2 metres.
            double x1 = (radius1 + height) * Math.Cos(latRad1) * Math.Cos(lonRad1);
            double y1 = (radius1 + height) * Math.Cos(latRad1) * Math.Sin(lonRad1);
            double z1 = (radius1 * (1.0 - eccentricitySquared) + height) * Math.Sin(latRad1);
            double lonRad2 = Math.Abs(Convert.ToDouble(lon2)) * degreesToRadians;
            double latRad2 = Math.Abs(Convert.ToDouble(lat2)) * degreesToRadians;
            double radius2 = semiMajorAxis / Math.Sqrt(1.0 - eccentricitySquared * Math.Sin(latRad2) * Math.Sin(latRad2));
            double x2 = (radius2 + height) * Math.Cos(latRad2) * Math.Cos(lonRad2);
            double y2 = (radius2 + height) * Math.Cos(latRad2) * Math.Sin(lonRad2);
            // The z terms scale the radius by 1 - eccentricitySquared, placing points nearer the
            // axis as latitude rises.
            double z2 = (radius2 * (1.0 - eccentricitySquared) + height) * Math.Sin(latRad2);
            // Euclidean distance between the two XYZ points.
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1) + (z2 - z1) * (z2 - z1));
        }

    }
}

namespace HWWirelessOptimizationTools.类库
{
    /// <summary>
    /// Turns a list of delimited strings into pairs.
    /// </summary>
    public class ArrToStr
    {
        /// <summary>
        /// Splits each item's ToString on SplitStr and keeps the first two parts as one row of the
        /// result; the array always has List.Count rows and two columns.
        /// </summary>
        public static string[,] Arr2str(ArrayList List, string SplitStr)
        {
            string[,] result = new string[List.Count, 2];
            for (var i = 0; i < List.Count; i++)
            {
                // Example: "a=b=c" split on "=" gives row ["a", "b"], with the third part dropped.
                var Xlist = List[i].ToString().Split(new[] { SplitStr }, StringSplitOptions.None);
                // An item without the separator yields only one part, so reading index 1 throws
                // IndexOutOfRangeException.
                result[i, 0] = Xlist[0];
                result[i, 1] = Xlist[1];
            }
            return result;
        }
    }

    /// <summary>
    /// Reads and writes add key/value entries in an XML config file.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// 读取配置文件
        /// <add key="url" value="http://127.0.0.1:8080/axis/TestWebService.jws"/>
        /// </summary>
        /// <param name="path">配置文件地址</param>
        /// <param name="appKey">属性key</param>
        /// <returns>属性值</returns>
        internal static string GetConfigValue(string path, string appKey)
        {
            // Returns the value attribute of the add element whose key equals appKey, or an empty
            // string when the element or attribute is absent or anything fails.
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources named in the document, such as a DTD, are not
            // fetched.
            doc.XmlResolver = null;
            XmlNode node;
            XmlElement ele = null;
            try
            {
                doc.Load(path);
                node = doc.SelectSingleNode("//appSettings");
                // The path starts with //, so it searches the whole document for the key, not only
                // under appSettings.
                ele = (XmlElement)node.SelectSingleNode("//add[@key=\"" + appKey + "\"]");
            }
            catch
            {
                // A missing file, bad XML, or an absent appSettings node all end here with an
                // empty string.
                return "";
            }
            if (ele != null)
                return ele.GetAttribute("value");
            else
                return "";
        }
        /// <summary>
        /// 修改配置文件
        /// <add key="url" value="http://127.0.0.1:8080/axis/TestWebService.jws"/>
        /// </summary>
        /// <param name="path">配置文件路径</param>
        /// <param name="appKey">属性key</param>
        /// <param name="appValue">属性值</param>
        internal static void SetConfigValue(string path, string appKey, string appValue)
        {
            // Sets appKey to appValue in the config, updating the first matching add element or
            // appending a new one under appSettings, then saves.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(path);             
                XmlNode node = doc.SelectSingleNode("//appSettings");       //查找<appSettings> 
                // The same whole-document search as GetConfigValue, so both methods find the same
                // element.
                XmlElement ele = (XmlElement)node.SelectSingleNode("//add[@key=\"" + appKey + "\"]");  //查找<add key="appkey">
                if (ele != null)
                    ele.SetAttribute("value", appValue);        //修改存在的key的属性值
                else
                {
                    // A new key is appended as the last child of appSettings.
                    XmlElement element = doc.CreateElement("add");
                    element.SetAttribute("key", appKey);
                    element.SetAttribute("value", appValue);
                    node.AppendChild(element);
                }
                // The file is loaded from path as given but saved under the application's startup
                // folder, so a relative path writes next to the executable.
                doc.Save(Application.StartupPath + "\\" + path);
            }
            catch (XmlException XmlEx)
            {
                // Only malformed XML is caught here; a missing file or absent appSettings node
                // throws out of the method.
                MessageBox.Show(XmlEx.Message);
            }
        }
    }
}
