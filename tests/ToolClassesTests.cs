/*
 * Calls the tool's helper classes directly, without the main window. These include the TDSCDMA
 * parser, which turns MML command lines into a cell table and arrays; the PRB statistics class;
 * the XML and grid conversions; the config reader reached by reflection; string helpers; and the
 * unzip class. PRBanalysisclass keeps its inputs and results in static fields, so InterferenceType
 * sets each one from the same array before asking for the type. The parser likewise needs init,
 * then Rnc_id, then its Get_ methods for each line, and finally the Print_ methods, before its
 * tables and arrays hold joined data.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using HWWirelessOptimizationTools;
using HWWirelessOptimizationTools.类库;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests
{
    public class ToolClassesTests
    {
        /// <summary>
        /// xUnit creates a new instance per test, so each test writes into its own folder.
        /// </summary>
        readonly string folder = Files.NewFolder();

        /// <summary>
        /// LAC and RAC are given in hex: H'10CD is 4301 and H'0A is 10, the decimal values expected
        /// in the cell table.
        /// </summary>
        const string CellLine = "ADD TCELL:CELLID=11, CELLNAME=\"小区A\", LAC=H'10CD, RAC=H'0A, SAC=H'0B, NINSYNCIND=3, NOUTSYNCIND=20, TRLFAILURE=15, MAXTXPOWER=330, LOCELL=11, CELLPARAID=20, PCCPCHSCTDIND=INACTIVE, PCCPCHTSTDIND=INACTIVE, TXDIVERSITYAPPLIED=FALSE, TAAPPLIED=TRUE, NODEBNAME=\"站点A\", SPGID=1, DPGGROUPID=2, VPACTFLG=SUPPORT, CELLLEVEL=0, OLPCCELLSCENE=NORMAL, CIO=0;";

        static string Carrier(string cell, string index, string uarfcn)
        {
            // Only the cell id, carrier index and UARFCN vary between carrier lines; every other
            // field is fixed.
            return "ADD TCARRIER:CELLID=" + cell + ", CARRIERINDEX=" + index + ", UARFCN=" + uarfcn + ", DCHCARRIERORDER=1, HSDPACARRIERORDER=1, HSUPACARRIERORDER=1, TSSWITCHPOINT=2_4, TIMESLOTSTATUS=ALL, TIMESLOT1ORDER=1, TIMESLOT2ORDER=2, TIMESLOT3ORDER=3, TIMESLOT4ORDER=4, TIMESLOT5ORDER=5, TIMESLOT6ORDER=6, CARRIERMAXHSDPAUSERNUM=16, CARRIERMAXHSUPAUSERNUM=16, CARRIERTYPE=NORMAL, CARRIERMAXPWR=330, OVERLAYRANGE=0, SHARETYPE=NONE, FUNCTIONSWITCH=ON, MULTICARRIERTYPE=NONE;";
        }

        [Fact]
        public void RncLinesJoinIntoTheCellTable()
        {
            TDSCDMA rnc = new TDSCDMA();
            rnc.init();
            rnc.Rnc_id = "101";
            rnc.Get_T_Cell(CellLine);
            // The second cell has its own id, name, local cell and site, but no ADD TNODEB line is
            // given for its site.
            rnc.Get_T_Cell(CellLine.Replace("CELLID=11", "CELLID=12").Replace("小区A", "小区B").Replace("LOCELL=11", "LOCELL=12").Replace("站点A", "站点B"));
            rnc.Get_NODEB("ADD TNODEB:NODEBNAME=\"站点A\", NODEBID=501, SRN=0;");
            rnc.Get_PCCPCH("ADD TPCCPCH:CELLID=11, PHYCHID=0, PCCPCHPOWER=330;");
            rnc.Get_CARRIER(Carrier("11", "PRIMARY", "10055"));
            rnc.Get_CARRIER(Carrier("11", "SECONDARY_1", "10063"));
            rnc.Get_CARRIER(Carrier("12", "PRIMARY", "10080"));
            rnc.Get_ACTHSDPA("ACT HSDPA:CELLID=11, CARRIERINDEX=PRIMARY;");
            rnc.Get_ADJC("ADD TNCELL:CELLID=11, PLMNMNC=\"00\", NRNCID=101, NCELLID=12, CELLINDIVIDALOFFSET=0, READSFNIND=TRUE, QOFFSET1SN=0, BATONHOSUPPORT=ALL_SUPP, NCELLTYPE=FALSE, CONNQOFFSET1SN=10, TPENALTYHCSRESELECT=NOT_USED, TEMPOFFSET1=T03, HOPRIORITY=0, STRONGNCELLIND=FALSE, HIGHRAILWAYNCELLTYPEARB=FALSE;");
            rnc.Get_ADJC("ADD TNCELL:CELLID=12, PLMNMNC=\"00\", NRNCID=102, NCELLID=77, CELLINDIVIDALOFFSET=0, READSFNIND=TRUE, QOFFSET1SN=0, BATONHOSUPPORT=NOT_SUPP, NCELLTYPE=FALSE, CONNQOFFSET1SN=10, TPENALTYHCSRESELECT=NOT_USED, TEMPOFFSET1=T03, HOPRIORITY=0, STRONGNCELLIND=FALSE, HIGHRAILWAYNCELLTYPEARB=FALSE;");
            rnc.Get_NRNCCELL("ADD TNRNCCELL:CELLID=77, NRNCID=102, PLMNMCC=\"460\", PLMNMNC=\"00\", CELLNAME=\"外部小区\", UARFCN=10055, PCCPCHTSTDIND=INACTIVE, PCCPCHSCTDIND=INACTIVE, MAXALLOWEDULTXPOWER=24, CELLPARAID=30, PCCPCHTXPOWER=300, QRXLEVMIN=-103, TSSWITCHPOINT=2_4, TIMESLOTSTATUS=ALL, LAC=H'10CE, RAC=H'00, HSDPAALLOWED=ACTIVE, SUPPDPCMODECHGFLAG=FALSE, DPCHPRIOTXDIVERSITYMODE=NONE, HSPDSCHPRIOTXDIVERSITYMODE=NONE, OVERLAYMOBILITYFLAG=NOT_FORBIDDEN, CELLCAPCONTAINERFDD=0, HARQPREACAP=MODE0, CIO=0, VPACTFLG=SUPPORT, USEOFHCS=NOT_USED;");
            rnc.Get_CELLINTRAFREQHO("ADD TCELLINTRAFREQHO:CELLID=11, INTRAFREQREPORTMODE=PERIODICAL_REPORTING, FILTERCOEFFORINTRACELL=D3, HYSTFORINTRACELL=0, TRIGTIMEINTRACELL=D320, RPTPERIODFORINTRACELL=D1000, THDFORINTRAHO=-100;");
            rnc.Get_CELLINTRAFREQHO("ADD TCELLINTRAFREQHO:CELLID=11, INTRAFREQREPORTMODE=EVENT_TRIGGER, FILTERCOEFFOR1G1I=D3, INTRAABLTHDFOR1I=-95, HYSTFOR1G=2, HYSTFOR1I=2, TRIGTIME1G=D320, TRIGTIME1I=D640, PERIODFOR1G=D1000, AMNTOFRPT1G=D4;");
            rnc.Get_TLSELRESEL("ADD TLTESELRESEL:CELLID=11, EARFCN=38400, MEASBANDWIDTH=D100, EARFCNPRIORITY=5, EMEASINDRSRQ=NO, EQRXLEVMINRSRP=-64, ETHDTOHIGHRSRP=8, ETHDTOLOWRSRP=4, DETECTIND=TRUE, BLACKLISTCELLNUM=0;");
            rnc.Get_TLSELRESEL("ADD TLTESELRESEL:CELLID=12, EARFCN=38400, MEASBANDWIDTH=D100, EARFCNPRIORITY=5, EMEASINDRSRQ=YES, EQRXLEVMINRSRQ=-18, ETHDTOHIGHRSRQ=6, ETHDTOLOWRSRQ=3, EQRXLEVMINRSRP=-64, ETHDTOHIGHRSRP=8, ETHDTOLOWRSRP=4, DETECTIND=TRUE, BLACKLISTCELLNUM=0;");

            // Nothing is joined until these run; they fill CellTable and the arrays from the lines
            // collected above.
            rnc.Print_TCELL();
            rnc.Print_Carrier2();
            rnc.Print_ADJC();
            rnc.Print_IntraHO();
            rnc.Print_TLSELRESEL();

            Assert.Equal(2, rnc.CellTable.Rows.Count);
            DataRow cell = rnc.CellTable.Rows[0];
            // The first ten columns are the RNC id, cell id, name, site name, NodeB id from the
            // TNODEB line, LAC and RAC in decimal, max power, local cell and cell parameter id.
            Assert.Equal(new[] { "101", "11", "小区A", "站点A", "501", "4301", "10", "330", "11", "20" }, Enumerable.Range(0, 10).Select(i => cell[i].ToString()));
            Assert.Equal("10055", cell["Primary_UARFCN"]);
            Assert.Equal("10063", cell["S1_UARFCN"]);
            Assert.Equal("10080", rnc.CellTable.Rows[1]["Primary_UARFCN"]);
            // No NodeB line exists for site B, so its id stays DBNull.
            Assert.Equal(DBNull.Value, rnc.CellTable.Rows[1]["NODEB_ID"]);

            // Carrier rows 0 and 1 are cell 11's primary and secondary carriers. HSDPA was
            // activated only for the primary carrier, so the secondary one reads DEACTHSDPA.
            Assert.Equal(new[] { "小区A", "站点A", "ACTHSDPA" }, new[] { rnc.Carrier2[0, 2], rnc.Carrier2[0, 3], rnc.Carrier2[0, 23] });
            Assert.Equal("DEACTHSDPA", rnc.Carrier2[1, 23]);
            Assert.Equal(new[] { "小区A", "小区B" }, new[] { rnc.ADJC[0, 2], rnc.ADJC[0, 5] });
            // Cell 77 of RNC 102 is not one of this RNC's cells, so its name comes from the
            // external-cell line.
            Assert.Equal(new[] { "小区B", "外部小区" }, new[] { rnc.ADJC[1, 2], rnc.ADJC[1, 5] });
            Assert.Equal("4302", rnc.NRNCCELL[0, 8]);
            // The periodic and event-triggered handover lines for cell 11 merge into one row, with
            // both sets of fields side by side.
            Assert.Equal(1, rnc.CELLINTRAFREQHO_Cnt);
            Assert.Equal(new[] { "11", "小区A", "PERIODICAL_REPORTING", "-100", "EVENT_TRIGGER", "-95", "D4" }, new[] { 1, 2, 3, 8, 9, 11, 17 }.Select(c => rnc.CELLINTRAFREQHO[0, c]));
            // With RSRQ measurement off (EMEASINDRSRQ=NO), the RSRQ threshold column holds "NULL";
            // cell 12 has it on, so its RSRQ values are filled in.
            Assert.Equal(new[] { "小区A", "38400", "NO", "NULL", "-64", "4", "0" }, new[] { 2, 3, 6, 7, 10, 12, 14 }.Select(c => rnc.TLSELRESEL[0, c]));
            Assert.Equal(new[] { "YES", "-18", "6", "3", "-64" }, new[] { 6, 7, 8, 9, 10 }.Select(c => rnc.TLSELRESEL[1, c]));
        }

        static double[] Prb(Func<int, double> level)
        {
            // Builds one level per PRB index, 0 to 99.
            return Enumerable.Range(0, 100).Select(level).ToArray();
        }

        static ArrayList InterferenceType(double[] prb, double threshold)
        {
            // Sets every static field from the same array before GetInterTypeByStdev runs, so
            // nothing left over from an earlier case remains in them.
            PRBanalysisclass.PrbArray = prb;
            PRBanalysisclass.InterferenceSSCnt = PRBanalysisclass.CountPRB(prb, threshold);
            PRBanalysisclass.ContinueSSList = PRBanalysisclass.getContinueSSList(prb, threshold);
            PRBanalysisclass.PSTDEV = PRBanalysisclass.Stdev(prb);
            PRBanalysisclass.PSTDEV6 = PRBanalysisclass.GetStepArrStdev(prb, 6);
            PRBanalysisclass.Pstdev6Arr = PRBanalysisclass.GetStepArrStdevResult(prb, 6);
            PRBanalysisclass.PSTDEV20 = PRBanalysisclass.GetStepArrStdev(prb, 20);
            PRBanalysisclass.Pstdev20Arr = PRBanalysisclass.GetStepArrStdevResult(prb, 20);
            return PRBanalysisclass.GetInterTypeByStdev(prb, threshold);
        }

        [Fact]
        public void PrbStatisticsAndInterferenceType()
        {
            DataTable table = PRBanalysisclass.DTAnalysisInit();
            DataTable source = new DataTable();
            for (int i = 0; i < 102; i++)
            {
                source.Columns.Add();
            }
            DataRow row = source.NewRow();
            row[0] = "2026-12-01";
            row[1] = "小区A";
            for (int i = 0; i < 100; i++)
            {
                // 50 PRBs at -112, 10 at -95 and 40 empty cells.
                row[i + 2] = i < 50 ? "-112" : (i < 60 ? "-95" : "");
            }
            double[] prb = PRBanalysisclass.array(row);
            // Empty cells are skipped, leaving 50 + 10 = 60 values.
            Assert.Equal(60, prb.Length);
            // (50 × -112 + 10 × -95) / 60 = -6550 / 60 ≈ -109.167.
            Assert.Equal(-109.167, PRBanalysisclass.AVGPRB(prb), 3);
            Assert.Equal(-95, PRBanalysisclass.MaxPRB(prb));
            // The 10 values equal to the -95 threshold are counted, so the count includes values
            // at the threshold.
            Assert.Equal(10, PRBanalysisclass.CountPRB(prb, -95));
            // PrbInterDJ returns the grade and stores its text in the static PrbInterLev, which is
            // why the level is read right after each call.
            Assert.Equal(0.8m, PRBanalysisclass.PrbInterDJ(prb));
            Assert.Equal("一般干扰", PRBanalysisclass.PrbInterLev);
            Assert.Equal(0, PRBanalysisclass.PrbInterDJ(new[] { -120.0 }));
            Assert.Equal("无干扰", PRBanalysisclass.PrbInterLev);
            // The mean of -100 and -102 is -101 and both deviations are 1, so the result is the
            // population deviation (the sample form would give about 1.414).
            Assert.Equal(1, PRBanalysisclass.Stdev(new[] { -100.0, -102.0 }));
            // Runs of values above 2 in the sequence are 5,5 then 5,5,5 then 5, giving lengths 2,
            // 3 and 1.
            Assert.Equal(new[] { 2, 3, 1 }, PRBanalysisclass.getContinueSSList(new[] { 1.0, 5, 5, 0, 5, 5, 5, 0, 5 }, 2));
            Assert.Equal(18, table.Columns.Count);
            row[2] = "x";
            for (int i = 3; i < 102; i++)
            {
                row[i] = "";
            }
            // A row whose only filled PRB cell is not a number gives null instead of an array.
            Assert.Null(PRBanalysisclass.array(row));

            Assert.Equal("宽频干扰", InterferenceType(Prb(i => -90), -100)[0]);
            // Two bursts at -85 (10 PRBs at 20–29 and 3 at 60–62) over a floor that alternates
            // between -115 and -114.
            Assert.Equal("谐波/互调干扰", InterferenceType(Prb(i => i >= 20 && i < 30 || i >= 60 && i < 63 ? -85 : -115 + (i % 2)), -100)[0]);
            // Same as above, but the second burst is also 10 PRBs wide (60–69).
            Assert.Equal("其他干扰(TDS)", InterferenceType(Prb(i => i >= 20 && i < 30 || i >= 60 && i < 70 ? -85 : -115 + (i % 2)), -100)[0]);
        }

        [Fact]
        public void TablesAndGridsConvertToXmlAndBack()
        {
            DataSet set = new DataSet("工参");
            DataTable cells = set.Tables.Add("小区");
            cells.Columns.Add("CELLID");
            cells.Columns.Add("NAME");
            cells.Rows.Add("11", "小区A");
            cells.Rows.Add("12", null);
            string xml = Path.Combine(folder, "cells.xml");
            DataToXml.ConvertDataSetToXML(set, xml);
            // Writing into a folder that does not exist throws an IOException.
            Assert.ThrowsAny<IOException>(() => DataToXml.ConvertDataSetToXML(set, Path.Combine(folder, "none", "cells.xml")));
            DataTable back = DataToXml.XmlToDataTable(xml);
            Assert.Equal(new[] { "11", "12" }, back.Rows.Cast<DataRow>().Select(r => r["CELLID"].ToString()));
            Assert.Equal("小区A", back.Rows[0]["NAME"]);
            // XmlToColumnName is given the path without the .xml extension.
            Assert.Equal(new[] { "CELLID", "NAME" }, DataToXml.XmlToColumnName(Path.Combine(folder, "cells")).Cast<string>());
            Assert.Equal("新表", DataToXml.XmlToDataTable(xml, "新表").TableName);

            DataGridView grid = new DataGridView();
            grid.Columns.Add("RNCID", "RNC");
            grid.Columns.Add("CELLID", "小区");
            grid.Rows.Add("101", "11");
            grid.Rows.Add("101", null);
            // The table takes the grid's column names, not their header texts, and the null cell
            // comes back as an empty string.
            DataTable fromGrid = DataToXml.GetDgvToTable(grid, "邻区");
            Assert.Equal("邻区", fromGrid.TableName);
            Assert.Equal(new[] { "RNCID", "CELLID" }, fromGrid.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "101", "" }, fromGrid.Rows[1].ItemArray);

            DataGridView bound = new DataGridView();
            DateGVExt.DataGridViewLoad(bound, cells);
            // The grid is bound to the table itself, so reading it back returns the same instance.
            Assert.Same(cells, DateGVExt.GET_DataGridViewToDataTable(bound));

            DataToXml.NeToXML(cells);
            string neList = Path.Combine(Application.StartupPath, "NeList");
            // NeToXML writes the table's columns to NeList next to the executable.
            Assert.Equal(new[] { "CELLID", "NAME" }, DataToXml.XmlToColumnName(neList).Cast<string>());
        }

        [Fact]
        public void ConfigKeysTextHelpersAndZipEntries()
        {
            string config = "测试.config";
            // The config file is written next to the executable and passed by bare file name
            // below, so the current directory is switched there and restored in finally.
            File.WriteAllText(Path.Combine(Application.StartupPath, config), "<configuration><appSettings><add key=\"url\" value=\"a\"/></appSettings></configuration>");
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Application.StartupPath;
            try
            {
                // Config and its methods are not public, so they are reached through reflection
                // using the full type name.
                Type type = typeof(ArrToStr).Assembly.GetType("HWWirelessOptimizationTools.类库.Config");
                Func<string, string> get = key => (string)type.GetMethod("GetConfigValue", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { config, key });
                MethodInfo set = type.GetMethod("SetConfigValue", BindingFlags.Static | BindingFlags.NonPublic);
                Assert.Equal("a", get("url"));
                // A missing key reads as an empty string.
                Assert.Equal("", get("none"));
                set.Invoke(null, new object[] { config, "url", "b" });
                // Setting an existing key replaces its value, and setting a new key adds it.
                set.Invoke(null, new object[] { config, "新键", "c" });
                Assert.Equal("b", get("url"));
                Assert.Equal("c", get("新键"));
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }

            // Each entry is split on "=" and only the first two parts are kept, so "CELLID=11=x"
            // gives CELLID and 11.
            string[,] pairs = ArrToStr.Arr2str(new ArrayList { "RNCID=101", "CELLID=11=x" }, "=");
            Assert.Equal(new[] { "RNCID", "101", "CELLID", "11" }, new[] { pairs[0, 0], pairs[0, 1], pairs[1, 0], pairs[1, 1] });

            Assert.Equal("bc", JQ_String.StrBetween("a[bc]d", "[", "]"));
            // StrBetween gives an empty string when the markers are missing, while StrBetween1
            // returns the whole input unchanged.
            Assert.Equal("", JQ_String.StrBetween("abcd", "[", "]"));
            Assert.Equal("abcd", JQ_String.StrBetween1("abcd", "[", "]"));
            Assert.Equal("a[[bc", JQ_String.StrBetween1("a[[bc", "[[", "]"));
            Assert.Equal("ADD TCELL", JQ_String.StrHead("ADD TCELL:CELLID=1", ":"));
            // StrHead returns the text before the first separator, with a placeholder when nothing
            // precedes it; StrHead2 returns the text after it.
            Assert.Equal("无数据", JQ_String.StrHead(":x", ":"));
            Assert.Equal("CELLID=1", JQ_String.StrHead2("ADD TCELL:CELLID=1", ":"));
            // Starting at zero-based index 4 with a length of 10 returns only the two characters
            // that remain.
            Assert.Equal("ef", JQ_String.Mid("abcdef", 4, 10));

            string zip = Path.Combine(folder, "mml.zip");
            using (ZipOutputStream stream = new ZipOutputStream(File.Create(zip)))
            {
                foreach (string name in new[] { "readme.txt", "RNC101.XML" })
                {
                    stream.PutNextEntry(new ZipEntry(name));
                    // Entries are written in GBK, and the XML entry has surrounding spaces and a
                    // line break.
                    byte[] data = Encoding.GetEncoding("GBK").GetBytes(name == "readme.txt" ? "说明" : "  <MML>小区</MML>\r\n");
                    stream.Write(data, 0, data.Length);
                }
            }
            // The static UnZip returns the XML entry's text with the whitespace trimmed, not the
            // text file's. A missing archive gives an empty string.
            Assert.Equal("<MML>小区</MML>", UnZipClass.UnZip(zip));
            Assert.Equal("", UnZipClass.UnZip(Path.Combine(folder, "none.zip")));
            string target = Path.Combine(folder, "out");
            // The instance UnZip extracts the entries into the target folder and returns true, and
            // returns false for a file that is not a zip archive.
            Assert.True(new UnZipClass().UnZip(zip, target));
            Assert.True(File.Exists(Path.Combine(target, "RNC101.XML")));
            File.WriteAllText(Path.Combine(folder, "bad.zip"), "not a zip");
            Assert.False(new UnZipClass().UnZip(Path.Combine(folder, "bad.zip"), target));
        }
    }
}
