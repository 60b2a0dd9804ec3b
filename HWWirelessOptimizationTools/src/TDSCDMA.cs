/*
 * Parses configuration text lines made of "KEY=value, KEY=value;" pairs into fixed-size string
 * tables, one table per command type, and then links those tables by cell id. Each Get_ method
 * takes one line, cuts values out with JQ_String.StrBetween, writes them into the row its counter
 * points at, and then advances that counter; most rows also get Rnc_id in column 0. The Print_
 * methods run once the lines are read: most copy the cell name from T_Cell into every row with the
 * same cell id, and Print_TCELL also fills CellTable. Call init first, set Rnc_id and RNCVER
 * before the Get_ calls, and read the cells with Get_T_Cell before any Print_ method.
 */
using System;
using System.Data;

namespace HWWirelessOptimizationTools
{
    public class TDSCDMA
    {
        /// <summary>
        /// Single output row for the RNC timers, built by Print_MODETIMER. Column 0 is Rnc_id,
        /// columns 1 to 4 take the four IDLEMODETIMER values and columns 5 to 22 take the eighteen
        /// CONNMODETIMER values, which fills exactly 1 + 4 + 18 = 23 columns.
        /// </summary>
        public String[,] MODETIMER = new String[1, 23];
        /// <summary>
        /// One row per cell line read by Get_T_Cell, with room for 2000 rows. Column 1 is the cell
        /// id that every join in this class matches on, and column 2 is the cell name that is
        /// copied into the other tables. Columns 5, 6 and 8 hold LAC, RAC and SAC in decimal.
        /// Print_TCELL later fills column 4 (NodeB id), column 7 (PCCPCH power) and columns 24 to
        /// 38 (the UARFCN of carrier slots 0 to 14).
        /// </summary>
        public String[,] T_Cell = new String[2000, 39];
        /// <summary>
        /// Neighbour relations, with room for 32000 rows. Column 1 is the serving cell id, column 3
        /// the neighbour RNC id and column 4 the neighbour cell id. Columns 2 and 5 hold the
        /// serving and neighbour names that Print_ADJC resolves.
        /// </summary>
        public String[,] ADJC = new string[32000, 17];
        /// <summary>
        /// Only columns 0 (NodeB name) and 1 (NodeB id) are written. Print_TCELL looks up the id by
        /// the name stored in T_Cell column 3.
        /// </summary>
        public String[,] N_nodeb = new String[4000, 5];
        /// <summary>
        /// Column 0 is the cell id and column 1 the PCCPCH power. Print_TCELL and Print_FPACH both
        /// read this table by cell id.
        /// </summary>
        public String[,] PCCPCH = new String[4000, 5];
        public String[,] NRNCCELL = new String[4000, 27];
        /// <summary>
        /// Scratch copy of raw lines used by Get_CARRIER, Get_CELLINTRAFREQHO and
        /// Get_CELLINTERFREQHONCOV to compare a line with an earlier line of the same kind. Each
        /// method indexes it by its own counter, so the three methods share the same slots. A
        /// comparison only sees a line of its own kind while lines of that kind arrive without
        /// lines of the other two kinds in between.
        /// </summary>
        public String[] templine = new String[32000];
        /// <summary>
        /// Indexed as [cell group, carrier slot, field]. Carrier_Line picks the group for one cell.
        /// Slot 0 is the PRIMARY carrier and slot n is SECONDARY_n. Fields 0, 1 and 2 hold the cell
        /// id, the carrier index text and the UARFCN.
        /// </summary>
        public String[, ,] Carrier = new String[10000, 15, 3];
        /// <summary>
        /// One row per carrier line, unlike the grouped Carrier table. Print_Carrier2 puts the cell
        /// and NodeB names in columns 2 and 3 and the HSDPA and HSUPA activation labels in columns
        /// 23 and 24.
        /// </summary>
        public String[,] Carrier2 = new String[10000, 25];
        /// <summary>
        /// Pairs of cell id and carrier index for carriers whose HSDPA is activated; ACTHSUPA holds
        /// the same pairs for HSUPA. Print_Carrier2 matches both tables against Carrier2.
        /// </summary>
        public String[,] ACTHSDPA = new String[10000, 2];
        public String[,] ACTHSUPA = new String[10000, 2];
        public String[,] CELLINTERRATHOCOV = new String[2000, 29];
        public String[,] CELLINTERFREQHONCOV = new String[2000, 17];
        public String[,] CELLSELRESEL = new String[2000, 26];
        public String[,] CELLINTRAFREQHO = new String[2000, 18];
        public String[,] UPPCH = new String[2000, 1];
        /// <summary>
        /// GSM neighbour rows. Get_GSMNCELL fills columns 2, 5 and 12, and Print_GSMNCELL fills the
        /// rest from T_Cell and GSMCELL.
        /// </summary>
        public String[,] GSMNCELL = new String[20000, 13];
        /// <summary>
        /// GSM cells, keyed by the GSM cell id in column 1. Column 2 is the CI and column 4 the
        /// LAC, both in decimal, and column 3 is the cell name. Print_GSMNCELL copies columns 3 to
        /// 9 of the matching row into the neighbour rows.
        /// </summary>
        public String[,] GSMCELL = new String[10000, 16];
        public String[,] CELLNBMOLPC = new String[2000, 25];
        public String[,] FPACH = new String[2000, 12];
        /// <summary>
        /// Has one row only, so it takes one connected-mode timer line per init. A second line
        /// would index row 1 and throw IndexOutOfRangeException.
        /// </summary>
        public String[,] CONNMODETIMER = new String[1, 18];
        /// <summary>
        /// Follows the same single-row rule as CONNMODETIMER. Its four columns go to MODETIMER
        /// columns 1 to 4.
        /// </summary>
        public String[,] IDLEMODETIMER = new String[1, 4];
        public String[,] CELLALGOSWITCH = new String[2000, 21];
        public String[,] CELLSDCA = new String[2000, 9];
        public String[,] CELLFDCA = new String[2000, 9];
        public String[,] THSCONTROLCHAN = new String[30000, 12];
        public String[,] THSPDSCH = new String[20000, 25];
        public String[,] TLTENCELL = new String[30000, 6];
        public String[,] TLTECELL = new String[10000, 9];
        public String[,] TCELLTDSLTEHOCOV = new String[10000, 15];
        public String[,] TLSELRESEL = new String[10000, 15];

        /// <summary>
        /// Rebuilt by init through InitTable, using the column names in SQLite.header1. Print_TCELL
        /// then fills it with one row per T_Cell row.
        /// </summary>
        public DataTable CellTable;

        public string LineText;
        /// <summary>
        /// Get_TLTECELL, Get_CONNMODETIMER and Get_NRNCCELL compare this with "R009" to choose
        /// between two field layouts. Any other value, null included, takes the second layout.
        /// </summary>
        public string RNCVER;
        /// <summary>
        /// Written into column 0 of most rows as they are read, so it has to be set before that
        /// RNC's lines are fed. init resets it to an empty string.
        /// </summary>
        public string Rnc_id;
        /// <summary>
        /// Number of filled T_Cell rows. Every Print_ join that copies cell names loops over
        /// exactly this many cells.
        /// </summary>
        public int T_Cell_Cnt;

        public int Cell_Line;
        public int ADJC_cnt;
        public int ADJC_Line;
        public int NODEB_Cnt;
        public int CARRIER_Cnt;
        public int CARRIER2_Cnt;
        public int NRNCCELL_Cnt;
        public int NRNCCELL_Line;
        /// <summary>
        /// Index of the Carrier group currently being filled, so it points at the last used group
        /// rather than counting groups. This is why Print_TCELL loops with &lt;= over it.
        /// </summary>
        public int Carrier_Line;
        public int Carrier2_Line;
        /// <summary>
        /// Carrier slot for the current line: 0 for PRIMARY and n for SECONDARY_n. It is set afresh
        /// for every line in Get_CARRIER.
        /// </summary>
        public int Carrier_Col;
        public int ACTHSDPA_Cnt;
        public int ACTHSUPA_Cnt;
        public int CELLINTERFREQHONCOV_Cnt;
        public int PCCPCH_Cnt;
        public int CELLSELRESEL_Cnt;
        public int CELLINTRAFREQHO_Cnt;
        public int GSMNCell_Cnt;
        public int GSMNCELL_line;
        public int CELLNBMOLPC_Cnt;
        public int FPACH_Cnt;
        public int FPACH_Line;
        public int CELLNBMOLPC_line;
        public int CELLSELRESEL_line;
        public int CELLINTRAFREQHO_line;
        public int CELLINTERFREQHONCOV_line;
        public int CELLINTERRATHOCOV_Cnt;
        public int CELLINTERRATHOCOV_line;
        public int CONNMODETIMER_Cnt;
        public int IDLEMODETIMER_Cnt;
        /// <summary>
        /// Row used by Print_MODETIMER in MODETIMER, CONNMODETIMER and IDLEMODETIMER alike. All
        /// three arrays have a single row, so 0 is the only value that does not throw.
        /// </summary>
        public int MODETIMER_Line;
        public int CELLALGOSWITCH_line;
        public int CELLALGOSWITCH_Cnt;
        public int CELLSDCA_line;
        public int CELLSDCA_Cnt;
        public int CELLFDCA_line;
        public int CELLFDCA_Cnt;
        public int THSCONTROLCHAN_line;
        public int THSCONTROLCHAN_Cnt;
        public int THSPDSCH_line;
        public int THSPDSCH_Cnt;
        public int GSMCELL_line;
        public int GSMCELL_Cnt;
        public int TLTENCELL_line;
        public int TLTECELL_line;
        public int TCELLTDSLTEHOCOV_line;
        public int TLTENCELL_Cnt;
        public int TLTECELL_Cnt;
        public int TCELLTDSLTEHOCOV_Cnt;
        public int TLSELRESEL_line;
        public int TLSELRESEL_Cnt;


        /// <summary>
        /// Resets only the *_line fields; the counters, Rnc_id, the tables and CellTable keep their
        /// contents. Of these fields, this class reads Carrier_Line in Get_CARRIER and Print_TCELL.
        /// </summary>
        public void init_line()
        {
            Cell_Line = 0;
            TLSELRESEL_line = 0;
            TLTECELL_line = 0;
            TLTENCELL_line = 0;
            TCELLTDSLTEHOCOV_line = 0;
            THSCONTROLCHAN_line = 0;
            THSPDSCH_line = 0;
            CELLALGOSWITCH_line = 0;
            CELLSDCA_line = 0;
            CELLFDCA_line = 0;
            CELLNBMOLPC_line = 0;
            GSMNCELL_line = 0;
            GSMCELL_line = 0;
            CELLSELRESEL_line = 0;
            CELLINTRAFREQHO_line = 0;
            FPACH_Line = 0;
            CELLINTERRATHOCOV_line = 0;
            CELLINTERFREQHONCOV_line = 0;
            Carrier2_Line = 0;
            NRNCCELL_Line = 0;
            ADJC_Line = 0;
            Carrier_Line = 0;
        }
        /// <summary>
        /// Prepares for a new input. It zeroes the row counters, empties Rnc_id, creates a fresh
        /// CellTable and sets every table cell back to null. The null reset matters because some
        /// methods test a cell's old value: Print_Carrier2 checks column 23 and 24 for a label, and
        /// CONNMODETIMER column 17 is only written under R009. RNCVER, MODETIMER and the *_line
        /// fields other than Carrier_Line are left as they are, so call init_line as well when
        /// those counters must restart.
        /// </summary>
        public void init()
        {
            CELLINTERFREQHONCOV_Cnt = 0;
            CELLINTERRATHOCOV_Cnt = 0;
            T_Cell_Cnt = 0;
            NODEB_Cnt = 0;
            PCCPCH_Cnt = 0;
            CARRIER_Cnt = 0;
            CARRIER2_Cnt = 0;
            Carrier_Line = 0;
            ADJC_cnt = 0;
            NRNCCELL_Cnt = 0;
            Carrier_Col = 0;
            ACTHSDPA_Cnt = 0;
            ACTHSUPA_Cnt = 0;
            GSMNCell_Cnt = 0;
            GSMCELL_Cnt = 0;
            CELLNBMOLPC_Cnt = 0;
            FPACH_Cnt = 0;
            CELLINTERRATHOCOV_Cnt = 0;
            CONNMODETIMER_Cnt = 0;
            IDLEMODETIMER_Cnt = 0;
            CELLALGOSWITCH_Cnt = 0;
            CELLSDCA_Cnt = 0;
            CELLFDCA_Cnt = 0;
            THSCONTROLCHAN_Cnt = 0;
            THSPDSCH_Cnt = 0;
            TLTENCELL_Cnt = 0;
            TLTECELL_Cnt = 0;
            TCELLTDSLTEHOCOV_Cnt = 0;
            TLSELRESEL_Cnt = 0;
            CELLINTRAFREQHO_Cnt = 0;
            CELLSELRESEL_Cnt = 0;

            Rnc_id = "";
            // A new table is built rather than cleared, so Print_TCELL can rely on CellTable being
            // empty and address its rows as Rows[i].
            InitTable();

            // Array.Clear on a multi-dimensional array uses the total Length. For example,
            // Carrier's whole 10000 x 15 x 3 block is cleared in one call.
            Array.Clear(T_Cell, 0, T_Cell.Length);
            Array.Clear(ADJC, 0, ADJC.Length);
            Array.Clear(N_nodeb, 0, N_nodeb.Length);
            Array.Clear(PCCPCH, 0, PCCPCH.Length);
            Array.Clear(NRNCCELL, 0, NRNCCELL.Length);
            Array.Clear(templine, 0, templine.Length);
            Array.Clear(Carrier, 0, Carrier.Length);
            Array.Clear(Carrier2, 0, Carrier2.Length);
            Array.Clear(ACTHSDPA, 0, ACTHSDPA.Length);
            Array.Clear(ACTHSUPA, 0, ACTHSUPA.Length);
            Array.Clear(CELLINTERRATHOCOV, 0, CELLINTERRATHOCOV.Length);
            Array.Clear(CELLINTERFREQHONCOV, 0, CELLINTERFREQHONCOV.Length);
            Array.Clear(CELLSELRESEL, 0, CELLSELRESEL.Length);
            Array.Clear(CELLINTRAFREQHO, 0, CELLINTRAFREQHO.Length);
            Array.Clear(UPPCH, 0, UPPCH.Length);
            Array.Clear(GSMNCELL, 0, GSMNCELL.Length);
            Array.Clear(GSMCELL, 0, GSMCELL.Length);
            Array.Clear(CELLNBMOLPC, 0, CELLNBMOLPC.Length);
            Array.Clear(FPACH, 0, FPACH.Length);
            Array.Clear(CONNMODETIMER, 0, CONNMODETIMER.Length);
            Array.Clear(IDLEMODETIMER, 0, IDLEMODETIMER.Length);
            Array.Clear(CELLALGOSWITCH, 0, CELLALGOSWITCH.Length);
            Array.Clear(CELLSDCA, 0, CELLSDCA.Length);
            Array.Clear(CELLFDCA, 0, CELLFDCA.Length);
            Array.Clear(THSCONTROLCHAN, 0, THSCONTROLCHAN.Length);
            Array.Clear(THSPDSCH, 0, THSPDSCH.Length);
            Array.Clear(TLTENCELL, 0, TLTENCELL.Length);
            Array.Clear(TLTECELL, 0, TLTECELL.Length);
            Array.Clear(TCELLTDSLTEHOCOV, 0, TCELLTDSLTEHOCOV.Length);
            Array.Clear(TLSELRESEL, 0, TLSELRESEL.Length);
        }

        /// <summary>
        /// Creates an empty table whose columns are the names in SQLite.header1, in that order.
        /// Print_TCELL copies T_Cell column j into table column j, so the length of that list
        /// decides how many T_Cell columns reach the table.
        /// </summary>
        private void InitTable()
        {
            CellTable = new DataTable();
            foreach (var col in SQLite.header1)
            {
                CellTable.Columns.Add(col);
            }
        }
        /// <summary>
        /// Reads one LTE reselection line into the next TLSELRESEL row and leaves column 2 for
        /// Print_TLSELRESEL. Column 6 is first cut up to ", EQRXLEVMINRSRQ=". The three RSRQ fields
        /// are read only when that cut gives exactly "YES". For example, EMEASINDRSRQ=NO leads to
        /// the else branch, which stores "NO" in column 6 and the text "NULL" in columns 7 to 9.
        /// </summary>
        public void Get_TLSELRESEL(string LineText)
        {
            TLSELRESEL[TLSELRESEL_Cnt, 0] = Rnc_id;
            TLSELRESEL[TLSELRESEL_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", EARFCN=");
            TLSELRESEL[TLSELRESEL_Cnt, 3] = JQ_String.StrBetween(LineText, "EARFCN=", ", MEASBANDWIDTH=");
            TLSELRESEL[TLSELRESEL_Cnt, 4] = JQ_String.StrBetween(LineText, ", MEASBANDWIDTH=", ", EARFCNPRIORITY=");
            TLSELRESEL[TLSELRESEL_Cnt, 5] = JQ_String.StrBetween(LineText, ", EARFCNPRIORITY=", ", EMEASINDRSRQ=");
            TLSELRESEL[TLSELRESEL_Cnt, 6] = JQ_String.StrBetween(LineText, ", EMEASINDRSRQ=", ", EQRXLEVMINRSRQ=");
            if (TLSELRESEL[TLSELRESEL_Cnt, 6] == "YES")
            {
                TLSELRESEL[TLSELRESEL_Cnt, 7] = JQ_String.StrBetween(LineText, ", EQRXLEVMINRSRQ=", ", ETHDTOHIGHRSRQ=");
                TLSELRESEL[TLSELRESEL_Cnt, 8] = JQ_String.StrBetween(LineText, ", ETHDTOHIGHRSRQ=", ", ETHDTOLOWRSRQ=");
                TLSELRESEL[TLSELRESEL_Cnt, 9] = JQ_String.StrBetween(LineText, ", ETHDTOLOWRSRQ=", ", EQRXLEVMINRSRP=");
            }
            else
            {
                // In this branch the RSRQ detail fields are not read, so column 6 is cut again,
                // this time up to the RSRP marker that the method reads next.
                TLSELRESEL[TLSELRESEL_Cnt, 6] = JQ_String.StrBetween(LineText, ", EMEASINDRSRQ=", ", EQRXLEVMINRSRP=");
                TLSELRESEL[TLSELRESEL_Cnt, 7] = "NULL";
                TLSELRESEL[TLSELRESEL_Cnt, 8] = "NULL";
                TLSELRESEL[TLSELRESEL_Cnt, 9] = "NULL";
            }
            TLSELRESEL[TLSELRESEL_Cnt, 10] = JQ_String.StrBetween(LineText, ", EQRXLEVMINRSRP=", ", ETHDTOHIGHRSRP=");
            TLSELRESEL[TLSELRESEL_Cnt, 11] = JQ_String.StrBetween(LineText, ", ETHDTOHIGHRSRP=", ", ETHDTOLOWRSRP=");
            TLSELRESEL[TLSELRESEL_Cnt, 12] = JQ_String.StrBetween(LineText, ", ETHDTOLOWRSRP=", ", DETECTIND=");
            TLSELRESEL[TLSELRESEL_Cnt, 13] = JQ_String.StrBetween(LineText, ", DETECTIND=", ", BLACKLISTCELLNUM=");
            TLSELRESEL[TLSELRESEL_Cnt, 14] = JQ_String.StrBetween(LineText, ", BLACKLISTCELLNUM=", ";");
            TLSELRESEL_Cnt++;
        }
        /// <summary>
        /// Joins on cell id: for every T_Cell row, each TLSELRESEL row with the same column 1 gets
        /// that cell's name in column 2, and rows with no matching cell keep null. The cost is
        /// cells times rows, for example 2000 x 10000 = 20 million comparisons at full size. The
        /// other name-filling Print_ methods use the same join shape.
        /// </summary>
        public void Print_TLSELRESEL()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < TLSELRESEL_Cnt; j++)
                {
                    if (TLSELRESEL[j, 1] == T_Cell[i, 1])
                    {
                        TLSELRESEL[j, 2] = T_Cell[i, 2];
                    }
                }
            }
        }
        /// <summary>
        /// Reads one LTE cell line. In the R009 layout, columns 1 to 3 hold the LTE cell index, the
        /// eNodeB id and the LTE cell id. In the other layout the line carries LTEECELLID, which
        /// goes to column 3, and column 2 is set to "NULL". Columns 4 to 8 are read the same way in
        /// both layouts. Print_TLTENCELL later copies columns 2 and 3 into the neighbour rows.
        /// </summary>
        public void Get_TLTECELL(string LineText)
        {
            TLTECELL[TLTECELL_Cnt, 0] = Rnc_id;
            if (RNCVER == "R009")
            {
                TLTECELL[TLTECELL_Cnt, 1] = JQ_String.StrBetween(LineText, "LTECELLINDX=", ", ENODEBID=");
                TLTECELL[TLTECELL_Cnt, 2] = JQ_String.StrBetween(LineText, ", ENODEBID=", ", LTECELLID=");
                TLTECELL[TLTECELL_Cnt, 3] = JQ_String.StrBetween(LineText, ", LTECELLID=", ", PLMNMCC=");
            }
            else
            {
                TLTECELL[TLTECELL_Cnt, 1] = JQ_String.StrBetween(LineText, "LTECELLINDX=", ", LTEECELLID=");
                TLTECELL[TLTECELL_Cnt, 2] = "NULL";
                TLTECELL[TLTECELL_Cnt, 3] = JQ_String.StrBetween(LineText, ", LTEECELLID=", ", PLMNMCC=");
            }
            TLTECELL[TLTECELL_Cnt, 4] = JQ_String.StrBetween(LineText, ", TAC=", ", LTEPHYCELLID=");
            TLTECELL[TLTECELL_Cnt, 5] = JQ_String.StrBetween(LineText, ", LTEPHYCELLID=", ", LTEARFCN=");
            TLTECELL[TLTECELL_Cnt, 6] = JQ_String.StrBetween(LineText, ", LTEARFCN=", ", CELLBLACKLISTATTRIBUTE=");
            TLTECELL[TLTECELL_Cnt, 7] = JQ_String.StrBetween(LineText, ", CELLBLACKLISTATTRIBUTE=", ", CELLSUPPORTPSHO=");
            TLTECELL[TLTECELL_Cnt, 8] = JQ_String.StrBetween(LineText, ", CELLSUPPORTPSHO=", ";");
            TLTECELL_Cnt++;
        }
        /// <summary>
        /// Has an empty body; TLTECELL rows are read by Print_TLTENCELL instead.
        /// </summary>
        public void print_TLTECELL()
        {
        }
        /// <summary>
        /// Stores the serving cell id in column 1 and the LTE cell index in column 3, which runs up
        /// to the closing ";". Columns 2, 4 and 5 are left for Print_TLTENCELL.
        /// </summary>
        public void Get_TLTENCELL(string LineText)
        {
            TLTENCELL[TLTENCELL_Cnt, 0] = Rnc_id;
            TLTENCELL[TLTENCELL_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", LTECELLINDX=");
            TLTENCELL[TLTENCELL_Cnt, 3] = JQ_String.StrBetween(LineText, ", LTECELLINDX=", ";");
            TLTENCELL_Cnt++;
        }
        /// <summary>
        /// Runs two joins. The first copies the cell name from T_Cell into column 2 by cell id. The
        /// second matches column 3 (LTE cell index) with TLTECELL column 1 and copies the eNodeB id
        /// and LTE cell id into columns 4 and 5. TLTECELL lines must be read before this call, or
        /// columns 4 and 5 stay null. If two TLTECELL rows share an index, the later row wins
        /// because the loops do not stop at a match.
        /// </summary>
        public void Print_TLTENCELL()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < TLTENCELL_Cnt; j++)
                {
                    if (TLTENCELL[j, 1] == T_Cell[i, 1])
                    {
                        TLTENCELL[j, 2] = T_Cell[i, 2];
                    }
                }
            }

            for (int i = 0; i < TLTECELL_Cnt; i++)
            {
                for (int j = 0; j < TLTENCELL_Cnt; j++)
                {
                    if (TLTENCELL[j, 3] == TLTECELL[i, 1])
                    {
                        TLTENCELL[j, 4] = TLTECELL[i, 2];
                        TLTENCELL[j, 5] = TLTECELL[i, 3];
                    }
                }
            }
        }
        /// <summary>
        /// Reads one TD-SCDMA to LTE handover line into column 1 and columns 3 to 14. Each value is
        /// cut between its own marker and the next one in line order, and ";" closes the last
        /// value. Column 2 waits for Print_TCELLTDSLTEHOCOV.
        /// </summary>
        public void Get_TCELLTDSLTEHOCOV(string LineText)
        {
            TCELLTDSLTEHOCOV[TCELLTDSLTEHOCOV_Cnt, 0] = Rnc_id;
            TCELLTDSLTEHOCOV[TCELLTDSLTEHOCOV_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", MEASQUAN3AOFTDSLTE=");
            TCELLTDSLTEHOCOV[TCELLTDSLTEHOCOV_Cnt, 3] = JQ_String.StrBetween(LineText, ", MEASQUAN3AOFTDSLTE=", ", MEASRPTTYPEFORTDSLTE=");
            TCELLTDSLTEHOCOV[TCELLTDSLTEHOCOV_Cnt, 4] = JQ_String.StrBetween(LineText, ", MEASRPTTYPEFORTDSLTE=", ", FILTERCOEFFORTDSLTE=");
            TCELLTDSLTEHOCOV[TCELLTDSLTEHOCOV_Cnt, 5] = JQ_String.StrBetween(LineText, ", FILTERCOEFFORTDSLTE=", ", OWNSYSTHDRSCPFORTDSLTE=");
            TCELLTDSLTEHOCOV[TCELLTDSLTEHOCOV_Cnt, 6] = JQ_String.StrBetween(LineText, ", OWNSYSTHDRSCPFORTDSLTE=", ", WEIGHTFORTDSLTE=");
            TCELLTDSLTEHOCOV[TCELLTDSLTEHOCOV_Cnt, 7] = JQ_String.StrBetween(LineText, ", WEIGHTFORTDSLTE=", ", TARGETRATTHDRSRP=");
            TCELLTDSLTEHOCOV[TCELLTDSLTEHOCOV_Cnt, 8] = JQ_String.StrBetween(LineText, ", TARGETRATTHDRSRP=", ", TARGETRATTHDRSRQ=");
            TCELLTDSLTEHOCOV[TCELLTDSLTEHOCOV_Cnt, 9] = JQ_String.StrBetween(LineText, ", TARGETRATTHDRSRQ=", ", TRIGTIME3AFORTDSLTE=");
            TCELLTDSLTEHOCOV[TCELLTDSLTEHOCOV_Cnt, 10] = JQ_String.StrBetween(LineText, ", TRIGTIME3AFORTDSLTE=", ", HYSTFORTDSLTE3A=");
            TCELLTDSLTEHOCOV[TCELLTDSLTEHOCOV_Cnt, 11] = JQ_String.StrBetween(LineText, ", HYSTFORTDSLTE3A=", ", TDSLTEPINGPONGTIMER=");
            TCELLTDSLTEHOCOV[TCELLTDSLTEHOCOV_Cnt, 12] = JQ_String.StrBetween(LineText, ", TDSLTEPINGPONGTIMER=", ", TDSLTEPINGPONGHYST=");
            TCELLTDSLTEHOCOV[TCELLTDSLTEHOCOV_Cnt, 13] = JQ_String.StrBetween(LineText, ", TDSLTEPINGPONGHYST=", ", AMNTOFTDSLTECELLPELS=");
            TCELLTDSLTEHOCOV[TCELLTDSLTEHOCOV_Cnt, 14] = JQ_String.StrBetween(LineText, ", AMNTOFTDSLTECELLPELS=", ";");
            TCELLTDSLTEHOCOV_Cnt++;
        }
        /// <summary>
        /// Copies the cell name into column 2 of every handover row with the same cell id, looping
        /// over all pairs of cells and rows.
        /// </summary>
        public void Print_TCELLTDSLTEHOCOV()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < TCELLTDSLTEHOCOV_Cnt; j++)
                {
                    if (TCELLTDSLTEHOCOV[j, 1] == T_Cell[i, 1])
                    {
                        TCELLTDSLTEHOCOV[j, 2] = T_Cell[i, 2];
                    }
                }
            }
        }
        /// <summary>
        /// Reads one HS control channel line; a cell can have several of these rows, one per
        /// carrier index and SCCH id. The start marker for the cell id includes the
        /// "THSCONTROLCHAN:" prefix, unlike the Get_ methods that start at "CELLID=". The last
        /// value, the SICH channelisation code, ends at ";".
        /// </summary>
        public void Get_THSCONTROLCHAN(string LineText)
        {
            THSCONTROLCHAN[THSCONTROLCHAN_Cnt, 0] = Rnc_id;
            THSCONTROLCHAN[THSCONTROLCHAN_Cnt, 1] = JQ_String.StrBetween(LineText, "THSCONTROLCHAN:CELLID=", ", CARRIERINDEX=");
            THSCONTROLCHAN[THSCONTROLCHAN_Cnt, 3] = JQ_String.StrBetween(LineText, ", CARRIERINDEX=", ", SCCHID=");
            THSCONTROLCHAN[THSCONTROLCHAN_Cnt, 4] = JQ_String.StrBetween(LineText, ", SCCHID=", ", SCCHTS=");
            THSCONTROLCHAN[THSCONTROLCHAN_Cnt, 5] = JQ_String.StrBetween(LineText, ", SCCHTS=", ", SCCHCHANNELISATIONCODE1=");
            THSCONTROLCHAN[THSCONTROLCHAN_Cnt, 6] = JQ_String.StrBetween(LineText, ", SCCHCHANNELISATIONCODE1=", ", SCCHCHANNELISATIONCODE2=");
            THSCONTROLCHAN[THSCONTROLCHAN_Cnt, 7] = JQ_String.StrBetween(LineText, ", SCCHCHANNELISATIONCODE2=", ", SCCHMAXPWR=");
            THSCONTROLCHAN[THSCONTROLCHAN_Cnt, 8] = JQ_String.StrBetween(LineText, ", SCCHMAXPWR=", ", SICHID=");
            THSCONTROLCHAN[THSCONTROLCHAN_Cnt, 9] = JQ_String.StrBetween(LineText, ", SICHID=", ", SICHTS=");
            THSCONTROLCHAN[THSCONTROLCHAN_Cnt, 10] = JQ_String.StrBetween(LineText, ", SICHTS=", ", SICHCHANNELISATIONCODE=");
            THSCONTROLCHAN[THSCONTROLCHAN_Cnt, 11] = JQ_String.StrBetween(LineText, ", SICHCHANNELISATIONCODE=", ";");
            THSCONTROLCHAN_Cnt++;
        }
        /// <summary>
        /// Copies the cell name into column 2 of every control channel row of that cell, so all
        /// rows of one cell get the same name.
        /// </summary>
        public void Print_THSCONTROLCHAN()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < THSCONTROLCHAN_Cnt; j++)
                {
                    if (THSCONTROLCHAN[j, 1] == T_Cell[i, 1])
                    {
                        THSCONTROLCHAN[j, 2] = T_Cell[i, 2];
                    }
                }
            }
        }
        /// <summary>
        /// Reads one carrier's HS-PDSCH settings into 25 columns. Column 3 is the carrier index,
        /// and column 4 holds only the TS2 switch with no details. Timeslots 3 to 6 each get a
        /// switch column followed by four detail columns: TS3 uses 5 to 9, TS4 uses 10 to 14, TS5
        /// uses 15 to 19 and TS6 uses 20 to 24. If a switch is not in the state that has details,
        /// its four detail columns become "&lt;NULL&gt;".
        /// </summary>
        public void Get_THSPDSCH(string LineText)
        {
            THSPDSCH[THSPDSCH_Cnt, 0] = Rnc_id;
            THSPDSCH[THSPDSCH_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", CARRIERINDEX");
            // The carrier index is cut up to ", TS2SWITCH" and kept only if that gives exactly
            // "PRIMARY". For any other index, the cut ends at ", TS0SWITCH" instead.
            if (JQ_String.StrBetween(LineText, ", CARRIERINDEX=", ", TS2SWITCH") == "PRIMARY")
            {
                THSPDSCH[THSPDSCH_Cnt, 3] = JQ_String.StrBetween(LineText, ", CARRIERINDEX=", ", TS2SWITCH");
            }
            else
            {
                THSPDSCH[THSPDSCH_Cnt, 3] = JQ_String.StrBetween(LineText, ", CARRIERINDEX=", ", TS0SWITCH");
            }
            THSPDSCH[THSPDSCH_Cnt, 4] = JQ_String.StrBetween(LineText, ", TS2SWITCH=", ", TS3SWITCH");
            THSPDSCH[THSPDSCH_Cnt, 5] = JQ_String.StrBetween(LineText, ", TS3SWITCH=", ", TS3CHANNELISATIONCODESTART");
            // TS3 to TS5 test for "ON", so any other value, OFF included, takes the else branch.
            if(THSPDSCH[THSPDSCH_Cnt, 5]=="ON")
            {
                THSPDSCH[THSPDSCH_Cnt, 6] = JQ_String.StrBetween(LineText, ", TS3CHANNELISATIONCODESTART=", ", TS3CHANNELISATIONCODEEND");
                THSPDSCH[THSPDSCH_Cnt, 7] = JQ_String.StrBetween(LineText, ", TS3CHANNELISATIONCODEEND=", ", TS3HSMAXPWR");
                THSPDSCH[THSPDSCH_Cnt, 8] = JQ_String.StrBetween(LineText, ", TS3HSMAXPWR=", ", TS3TRANSFSWITCH");
                THSPDSCH[THSPDSCH_Cnt, 9] = JQ_String.StrBetween(LineText, ", TS3TRANSFSWITCH=", ", TS4SWITCH");
            }
            else
            {
                // The first cut ended at the TS3 detail marker. This cut ends at ", TS4SWITCH="
                // instead, so column 5 holds the text between the two switch markers.
                THSPDSCH[THSPDSCH_Cnt, 5] = JQ_String.StrBetween(LineText, ", TS3SWITCH=", ", TS4SWITCH=");
                THSPDSCH[THSPDSCH_Cnt, 6] = "<NULL>";
                THSPDSCH[THSPDSCH_Cnt, 7] = "<NULL>";
                THSPDSCH[THSPDSCH_Cnt, 8] = "<NULL>";
                THSPDSCH[THSPDSCH_Cnt, 9] = "<NULL>";
            }

            THSPDSCH[THSPDSCH_Cnt, 10] = JQ_String.StrBetween(LineText, ", TS4SWITCH=", ", TS4CHANNELISATIONCODESTART");
            if (THSPDSCH[THSPDSCH_Cnt, 10] == "ON")
            {
                THSPDSCH[THSPDSCH_Cnt, 11] = JQ_String.StrBetween(LineText, ", TS4CHANNELISATIONCODESTART=", ", TS4CHANNELISATIONCODEEND");
                THSPDSCH[THSPDSCH_Cnt, 12] = JQ_String.StrBetween(LineText, ", TS4CHANNELISATIONCODEEND=", ", TS4HSMAXPWR");
                THSPDSCH[THSPDSCH_Cnt, 13] = JQ_String.StrBetween(LineText, ", TS4HSMAXPWR=", ", TS4TRANSFSWITCH");
                THSPDSCH[THSPDSCH_Cnt, 14] = JQ_String.StrBetween(LineText, ", TS4TRANSFSWITCH=", ", TS5SWITCH");
            }
            else
            {
                // Recuts TS4 up to the TS5 switch marker, in the same way as TS3 above.
                THSPDSCH[THSPDSCH_Cnt, 10] = JQ_String.StrBetween(LineText, ", TS4SWITCH=", ", TS5SWITCH=");
                THSPDSCH[THSPDSCH_Cnt, 11] = "<NULL>";
                THSPDSCH[THSPDSCH_Cnt, 12] = "<NULL>";
                THSPDSCH[THSPDSCH_Cnt, 13] = "<NULL>";
                THSPDSCH[THSPDSCH_Cnt, 14] = "<NULL>";
            }


            THSPDSCH[THSPDSCH_Cnt, 15] = JQ_String.StrBetween(LineText, ", TS5SWITCH=", ", TS5CHANNELISATIONCODESTART");
            if (THSPDSCH[THSPDSCH_Cnt, 15] == "ON")
            {
                THSPDSCH[THSPDSCH_Cnt, 16] = JQ_String.StrBetween(LineText, ", TS5CHANNELISATIONCODESTART=", ", TS5CHANNELISATIONCODEEND");
                THSPDSCH[THSPDSCH_Cnt, 17] = JQ_String.StrBetween(LineText, ", TS5CHANNELISATIONCODEEND=", ", TS5HSMAXPWR");
                THSPDSCH[THSPDSCH_Cnt, 18] = JQ_String.StrBetween(LineText, ", TS5HSMAXPWR=", ", TS5TRANSFSWITCH");
                THSPDSCH[THSPDSCH_Cnt, 19] = JQ_String.StrBetween(LineText, ", TS5TRANSFSWITCH=", ", TS6SWITCH");
            }
            else
            {
                // Recuts TS5 up to the TS6 switch marker, in the same way as TS3 above.
                THSPDSCH[THSPDSCH_Cnt, 15] = JQ_String.StrBetween(LineText, ", TS5SWITCH=", ", TS6SWITCH=");
                THSPDSCH[THSPDSCH_Cnt, 16] = "<NULL>";
                THSPDSCH[THSPDSCH_Cnt, 17] = "<NULL>";
                THSPDSCH[THSPDSCH_Cnt, 18] = "<NULL>";
                THSPDSCH[THSPDSCH_Cnt, 19] = "<NULL>";
            }

            THSPDSCH[THSPDSCH_Cnt, 20] = JQ_String.StrBetween(LineText, ", TS6SWITCH=", ";");
            // TS6 is the last group and is tested the other way round. Its first cut runs to ";",
            // and only the value "OFF" is kept as it is. Any other value is recut up to ",
            // TS6CHANNELISATIONCODESTART", and the four details are read, the last one ending at
            // ";".
            if (THSPDSCH[THSPDSCH_Cnt, 20] == "OFF")
            {
                THSPDSCH[THSPDSCH_Cnt, 21] = "<NULL>";
                THSPDSCH[THSPDSCH_Cnt, 22] = "<NULL>";
                THSPDSCH[THSPDSCH_Cnt, 23] = "<NULL>";
                THSPDSCH[THSPDSCH_Cnt, 24] = "<NULL>";
            }
            else
            {
                THSPDSCH[THSPDSCH_Cnt, 20] = JQ_String.StrBetween(LineText, ", TS6SWITCH=", ", TS6CHANNELISATIONCODESTART");
                THSPDSCH[THSPDSCH_Cnt, 21] = JQ_String.StrBetween(LineText, ", TS6CHANNELISATIONCODESTART=", ", TS6CHANNELISATIONCODEEND");
                THSPDSCH[THSPDSCH_Cnt, 22] = JQ_String.StrBetween(LineText, ", TS6CHANNELISATIONCODEEND=", ", TS6HSMAXPWR");
                THSPDSCH[THSPDSCH_Cnt, 23] = JQ_String.StrBetween(LineText, ", TS6HSMAXPWR=", ", TS6TRANSFSWITCH");
                THSPDSCH[THSPDSCH_Cnt, 24] = JQ_String.StrBetween(LineText, ", TS6TRANSFSWITCH=", ";");
            }

            THSPDSCH_Cnt++;
        }
        public void Print_THSPDSCH()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < THSPDSCH_Cnt; j++)
                {
                    if (THSPDSCH[j, 1] == T_Cell[i, 1])
                    {
                        THSPDSCH[j, 2] = T_Cell[i, 2];
                    }
                }
            }
        }
        /// <summary>
        /// Reads 18 algorithm switch values for one cell into columns 3 to 20, in line order. The
        /// cell id goes in column 1, and column 2 is kept for Print_CELLALGOSWITCH. The last value,
        /// CCCHCONSWITCH, ends at ";".
        /// </summary>
        public void Get_CELLALGOSWITCH(string LineText)
        {
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 0] = Rnc_id;
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", NBMSWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 3] = JQ_String.StrBetween(LineText, "NBMSWITCH=", ", SDCASWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 4] = JQ_String.StrBetween(LineText, "SDCASWITCH=", ", FDCASWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 5] = JQ_String.StrBetween(LineText, "FDCASWITCH=", ", CDCASWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 6] = JQ_String.StrBetween(LineText, "CDCASWITCH=", ", LDMSWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 7] = JQ_String.StrBetween(LineText, "LDMSWITCH=", ", LDCSWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 8] = JQ_String.StrBetween(LineText, "LDCSWITCH=", ", CACSWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 9] = JQ_String.StrBetween(LineText, "CACSWITCH=", ", QPMSWITCH");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 10] = JQ_String.StrBetween(LineText, "QPMSWITCH=", ", EPUCHSWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 11] = JQ_String.StrBetween(LineText, "EPUCHSWITCH=", ", FRAMEMULTSWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 12] = JQ_String.StrBetween(LineText, "FRAMEMULTSWITCH=", ", MBMSALGOSWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 13] = JQ_String.StrBetween(LineText, "MBMSALGOSWITCH=", ", DYNCFGHSDPACONTROLSWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 14] = JQ_String.StrBetween(LineText, ", DYNCFGHSDPACONTROLSWITCH=", ", BASEBANDSHARESWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 15] = JQ_String.StrBetween(LineText, ", BASEBANDSHARESWITCH=", ", RESINTRAFREQINTERALGOSWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 16] = JQ_String.StrBetween(LineText, "RESINTRAFREQINTERALGOSWITCH=", ", AISASWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 17] = JQ_String.StrBetween(LineText, "AISASWITCH=", ", CSFBSWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 18] = JQ_String.StrBetween(LineText, ", CSFBSWITCH=", ", PSNOALLOWR4SWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 19] = JQ_String.StrBetween(LineText, ", PSNOALLOWR4SWITCH=", ", CCCHCONSWITCH=");
            CELLALGOSWITCH[CELLALGOSWITCH_Cnt, 20] = JQ_String.StrBetween(LineText, ", CCCHCONSWITCH=", ";");
            CELLALGOSWITCH_Cnt++;
        }
        /// <summary>
        /// Fills column 2 with the cell name by matching column 1 against T_Cell column 1.
        /// </summary>
        public void Print_CELLALGOSWITCH()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < CELLALGOSWITCH_Cnt; j++)
                {
                    if (CELLALGOSWITCH[j, 1] == T_Cell[i, 1])
                    {
                        CELLALGOSWITCH[j, 2] = T_Cell[i, 2];
                    }
                }
            }
        }
        /// <summary>
        /// Reads six SDCA values into columns 3 to 8 in line order, with the last value ending at
        /// ";". Column 2 is left for Print_CELLSDCA.
        /// </summary>
        public void Get_CELLSDCA(string LineText)
        {
            CELLSDCA[CELLSDCA_Cnt, 0] = Rnc_id;
            CELLSDCA[CELLSDCA_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", ULISCPADJTHRESHOLD=");
            CELLSDCA[CELLSDCA_Cnt, 3] = JQ_String.StrBetween(LineText, "ULISCPADJTHRESHOLD=", ", ULTSPRIOADJFACTOR=");
            CELLSDCA[CELLSDCA_Cnt, 4] = JQ_String.StrBetween(LineText, "ULTSPRIOADJFACTOR=", ", DLTSPRIOADJFACTOR=");
            CELLSDCA[CELLSDCA_Cnt, 5] = JQ_String.StrBetween(LineText, "DLTSPRIOADJFACTOR=", ", REMAINRUADJFACTOR=");
            CELLSDCA[CELLSDCA_Cnt, 6] = JQ_String.StrBetween(LineText, "REMAINRUADJFACTOR=", ", REMAINHSDPABITRATEADJFACTOR=");
            CELLSDCA[CELLSDCA_Cnt, 7] = JQ_String.StrBetween(LineText, "REMAINHSDPABITRATEADJFACTOR=", ", REMAINHSUPABITRATEADJFACTOR=");
            CELLSDCA[CELLSDCA_Cnt, 8] = JQ_String.StrBetween(LineText, "REMAINHSUPABITRATEADJFACTOR=", ";");
            CELLSDCA_Cnt++;
        }
        /// <summary>
        /// Fills column 2 of each SDCA row with the name of the cell whose id matches column 1.
        /// </summary>
        public void Print_CELLSDCA()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < CELLSDCA_Cnt; j++)
                {
                    if (CELLSDCA[j, 1] == T_Cell[i, 1])
                    {
                        CELLSDCA[j, 2] = T_Cell[i, 2];
                    }
                }
            }
        }
        /// <summary>
        /// Reads six FDCA values, from MIDAMBLEK to HSUPARSRCSHARESWITCH, into columns 3 to 8.
        /// Column 2 is left for Print_CELLFDCA.
        /// </summary>
        public void Get_CELLFDCA(string LineText)
        {
            CELLFDCA[CELLFDCA_Cnt, 0] = Rnc_id;
            CELLFDCA[CELLFDCA_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", MIDAMBLEK=");
            CELLFDCA[CELLFDCA_Cnt, 3] = JQ_String.StrBetween(LineText, ", MIDAMBLEK=", ", ULMIDAMBLEALLOCMODE=");
            CELLFDCA[CELLFDCA_Cnt, 4] = JQ_String.StrBetween(LineText, ", ULMIDAMBLEALLOCMODE=", ", DLMIDAMBLEALLOCMODE=");
            CELLFDCA[CELLFDCA_Cnt, 5] = JQ_String.StrBetween(LineText, ", DLMIDAMBLEALLOCMODE=", ", CODEWASTETHRESHOLD=");
            CELLFDCA[CELLFDCA_Cnt, 6] = JQ_String.StrBetween(LineText, ", CODEWASTETHRESHOLD=", ", HSDPARSRCSHARESWITCH=");
            CELLFDCA[CELLFDCA_Cnt, 7] = JQ_String.StrBetween(LineText, ", HSDPARSRCSHARESWITCH=", ", HSUPARSRCSHARESWITCH=");
            CELLFDCA[CELLFDCA_Cnt, 8] = JQ_String.StrBetween(LineText, ", HSUPARSRCSHARESWITCH=", ";");
            CELLFDCA_Cnt++;
        }
        /// <summary>
        /// Fills column 2 of each FDCA row with the matching cell's name. Rows whose id is not in
        /// T_Cell keep null.
        /// </summary>
        public void Print_CELLFDCA()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < CELLFDCA_Cnt; j++)
                {
                    if (CELLFDCA[j, 1] == T_Cell[i, 1])
                    {
                        CELLFDCA[j, 2] = T_Cell[i, 2];
                    }
                }
            }
        }
        /// <summary>
        /// Fills the single CONNMODETIMER row with timer and counter values in line order: T302
        /// through N315 go to columns 0 to 15, and there is no Rnc_id column. In the R009 layout
        /// T316 is followed by T323, so T316 is cut up to ", T323" and T323 lands in column 17. In
        /// the other layout T316 ends at ";" and column 17 keeps the null that init left.
        /// </summary>
        public void Get_CONNMODETIMER(string LineText)
        {
            CONNMODETIMER[CONNMODETIMER_Cnt, 0] = JQ_String.StrBetween(LineText, "T302=", ", N302=");
            CONNMODETIMER[CONNMODETIMER_Cnt, 1] = JQ_String.StrBetween(LineText, ", N302=", ", T304=");
            CONNMODETIMER[CONNMODETIMER_Cnt, 2] = JQ_String.StrBetween(LineText, ", T304=", ", N304=");
            CONNMODETIMER[CONNMODETIMER_Cnt, 3] = JQ_String.StrBetween(LineText, ", N304=", ", T305=");
            CONNMODETIMER[CONNMODETIMER_Cnt, 4] = JQ_String.StrBetween(LineText, ", T305=", ", T307=");
            CONNMODETIMER[CONNMODETIMER_Cnt, 5] = JQ_String.StrBetween(LineText, ", T307=", ", T308=");
            CONNMODETIMER[CONNMODETIMER_Cnt, 6] = JQ_String.StrBetween(LineText, ", T308=", ", N308=");
            CONNMODETIMER[CONNMODETIMER_Cnt, 7] = JQ_String.StrBetween(LineText, ", N308=", ", T309=");
            CONNMODETIMER[CONNMODETIMER_Cnt, 8] = JQ_String.StrBetween(LineText, ", T309=", ", T312=");
            CONNMODETIMER[CONNMODETIMER_Cnt, 9] = JQ_String.StrBetween(LineText, ", T312=", ", N312=");
            CONNMODETIMER[CONNMODETIMER_Cnt, 10] = JQ_String.StrBetween(LineText, ", N312=", ", T313=");
            CONNMODETIMER[CONNMODETIMER_Cnt, 11] = JQ_String.StrBetween(LineText, ", T313=", ", N313=");
            CONNMODETIMER[CONNMODETIMER_Cnt, 12] = JQ_String.StrBetween(LineText, ", N313=", ", T314=");
            CONNMODETIMER[CONNMODETIMER_Cnt, 13] = JQ_String.StrBetween(LineText, ", T314=", ", T315=");
            CONNMODETIMER[CONNMODETIMER_Cnt, 14] = JQ_String.StrBetween(LineText, ", T315=", ", N315=");
            CONNMODETIMER[CONNMODETIMER_Cnt, 15] = JQ_String.StrBetween(LineText, ", N315=", ", T316=");
            if (RNCVER == "R009")
            {
                CONNMODETIMER[CONNMODETIMER_Cnt, 16] = JQ_String.StrBetween(LineText, ", T316=", ", T323");
                CONNMODETIMER[CONNMODETIMER_Cnt, 17] = JQ_String.StrBetween(LineText, ", T323=", ";");
            }
            else
            {
                CONNMODETIMER[CONNMODETIMER_Cnt, 16] = JQ_String.StrBetween(LineText, ", T316=", ";");
            }
            CONNMODETIMER_Cnt++;
        }
        /// <summary>
        /// Fills the single IDLEMODETIMER row with T300, N300, T312 and N312 in columns 0 to 3, the
        /// last one ending at ";".
        /// </summary>
        public void Get_IDLEMODETIMER(string LineText)
        {
            IDLEMODETIMER[IDLEMODETIMER_Cnt, 0] = JQ_String.StrBetween(LineText, "T300=", ", N300=");
            IDLEMODETIMER[IDLEMODETIMER_Cnt, 1] = JQ_String.StrBetween(LineText, ", N300=", ", T312=");
            IDLEMODETIMER[IDLEMODETIMER_Cnt, 2] = JQ_String.StrBetween(LineText, ", T312=", ", N312=");
            IDLEMODETIMER[IDLEMODETIMER_Cnt, 3] = JQ_String.StrBetween(LineText, ", N312=", ";");
            IDLEMODETIMER_Cnt++;
        }
        /// <summary>
        /// Assembles the MODETIMER row from the two timer tables, so both timer lines must be read
        /// first. GetLength(1) gives 18 and 4 as the column counts. For example, CONNMODETIMER
        /// column 0 (T302) goes to MODETIMER column 5 and column 17 (T323) to column 22.
        /// IDLEMODETIMER column 0 (T300) goes to column 1 and column 3 (N312) to column 4. The two
        /// ranges do not overlap because 1 + 4 = 5.
        /// </summary>
        public void Print_MODETIMER()
        {
            MODETIMER[MODETIMER_Line, 0] = Rnc_id;
            for (int j = 0; j < CONNMODETIMER.GetLength(1); j++)
            {
                MODETIMER[MODETIMER_Line, j + 5] = CONNMODETIMER[MODETIMER_Line, j];
            }
            for (int k = 0; k < IDLEMODETIMER.GetLength(1); k++)
            {
                MODETIMER[MODETIMER_Line, k + 1] = IDLEMODETIMER[MODETIMER_Line, k];
            }
        }
        /// <summary>
        /// Reads 22 power control values into columns 3 to 24, in line order. The last value ends
        /// at ", BEAMFORUL1PATHGAIN=", so fields from that marker onward are not kept.
        /// </summary>
        public void Get_CELLNBMOLPC(string LineText)
        {
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 0] = Rnc_id;
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", CONVMAXULTXPWR=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 3] = JQ_String.StrBetween(LineText, ", CONVMAXULTXPWR=", ", STRMAXULTXPWR=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 4] = JQ_String.StrBetween(LineText, ", STRMAXULTXPWR=", ", INTERMAXULTXPWR=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 5] = JQ_String.StrBetween(LineText, ", INTERMAXULTXPWR=", ", BGDMAXULTXPWR=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 6] = JQ_String.StrBetween(LineText, ", BGDMAXULTXPWR=", ", EPUCHMAXULPWR=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 7] = JQ_String.StrBetween(LineText, ", EPUCHMAXULPWR=", ", DEFAULTPATHLOSS=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 8] = JQ_String.StrBetween(LineText, ", DEFAULTPATHLOSS=", ", BEAMFORMINGGAIN=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 9] = JQ_String.StrBetween(LineText, ", BEAMFORMINGGAIN=", ", SICHINTERFERERSV=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 10] = JQ_String.StrBetween(LineText, ", SICHINTERFERERSV=", ", EPUCHINTERFERERSV=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 11] = JQ_String.StrBetween(LineText, ", EPUCHINTERFERERSV=", ", DEFAULTDLISCPMEAS=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 12] = JQ_String.StrBetween(LineText, ", DEFAULTDLISCPMEAS=", ", DEFAULTULISCPMEAS=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 13] = JQ_String.StrBetween(LineText, ", DEFAULTULISCPMEAS=", ", DLINTERFERERSVFORHO=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 14] = JQ_String.StrBetween(LineText, ", DLINTERFERERSVFORHO=", ", ULINTERFERERSVFORHO=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 15] = JQ_String.StrBetween(LineText, ", ULINTERFERERSVFORHO=", ", MAXDLINITPWR=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 16] = JQ_String.StrBetween(LineText, ", MAXDLINITPWR=", ", MINDLINITPWR");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 17] = JQ_String.StrBetween(LineText, ", MINDLINITPWR=", ", HSSICHACKNACKPWRADJUST=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 18] = JQ_String.StrBetween(LineText, ", HSSICHACKNACKPWRADJUST=", ", MAXHSSICHPRXPWR=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 19] = JQ_String.StrBetween(LineText, ", MAXHSSICHPRXPWR=", ", MINHSSICHPRXPWR=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 20] = JQ_String.StrBetween(LineText, ", MINHSSICHPRXPWR=", ", RRCSETUPDLINTERFERERSV=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 21] = JQ_String.StrBetween(LineText, ", RRCSETUPDLINTERFERERSV=", ", RRCSETUPULINTERFERERSV=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 22] = JQ_String.StrBetween(LineText, ", RRCSETUPULINTERFERERSV=", ", RBSETUPDLINTERFERERSV=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 23] = JQ_String.StrBetween(LineText, ", RBSETUPDLINTERFERERSV=", ", RBSETUPULINTERFERERSV=");
            CELLNBMOLPC[CELLNBMOLPC_Cnt, 24] = JQ_String.StrBetween(LineText, ", RBSETUPULINTERFERERSV=", ", BEAMFORUL1PATHGAIN=");

            CELLNBMOLPC_Cnt++;
        }
        /// <summary>
        /// Fills column 2 with the cell name for each power control row whose cell id matches a
        /// T_Cell row.
        /// </summary>
        public void Print_CELLNBMOLPC()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < CELLNBMOLPC_Cnt; j++)
                {
                    if (CELLNBMOLPC[j, 1] == T_Cell[i, 1])
                    {
                        CELLNBMOLPC[j, 2] = T_Cell[i, 2];
                    }
                }
            }
        }
        /// <summary>
        /// Cuts only three values. The serving cell id goes to column 2, not column 1 as in most
        /// tables. The GSM cell id goes to column 5 and the individual offset to column 12.
        /// Print_GSMNCELL fills columns 1, 3, 4 and 6 to 11.
        /// </summary>
        public void Get_GSMNCELL(string LineText)
        {
            GSMNCELL[GSMNCell_Cnt, 0] = Rnc_id;
            GSMNCELL[GSMNCell_Cnt, 2] = JQ_String.StrBetween(LineText, "CELLID=", ", GSMCELLID=");
            GSMNCELL[GSMNCell_Cnt, 5] = JQ_String.StrBetween(LineText, ", GSMCELLID=", ", CELLINDIVIDALOFFSET=");
            GSMNCELL[GSMNCell_Cnt, 12] = JQ_String.StrBetween(LineText, ", CELLINDIVIDALOFFSET=", ", TPENALTYHCSRESELECT=");

            GSMNCell_Cnt++;
        }
        /// <summary>
        /// Runs two joins. The first matches the serving cell id and gives column 1 the serving
        /// cell's decimal LAC (T_Cell column 5) and column 3 its name. The second matches column 5
        /// with GSMCELL column 1 and copies the GSM cell's LAC, name, BCCH ARFCN, NCC, BCC, RAC and
        /// RACC into columns 4 and 6 to 11. GSMCELL lines must be read before this call. Rows with
        /// an unknown GSM id keep null in those columns.
        /// </summary>
        public void Print_GSMNCELL()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < GSMNCell_Cnt; j++)
                {
                    if (GSMNCELL[j, 2] == T_Cell[i, 1])
                    {
                        GSMNCELL[j, 1] = T_Cell[i, 5];
                        GSMNCELL[j, 3] = T_Cell[i, 2];
                    }
                }
            }
            for (int i = 0; i < GSMCELL_Cnt; i++)
            {
                for (int j = 0; j < GSMNCell_Cnt; j++)
                {
                    if (GSMNCELL[j, 5] == GSMCELL[i, 1])
                    {
                        GSMNCELL[j, 4] = GSMCELL[i, 4];
                        GSMNCELL[j, 6] = GSMCELL[i, 3];
                        GSMNCELL[j, 7] = GSMCELL[i, 5];
                        GSMNCELL[j, 8] = GSMCELL[i, 6];
                        GSMNCELL[j, 9] = GSMCELL[i, 7];
                        GSMNCELL[j, 10] = GSMCELL[i, 8];
                        GSMNCELL[j, 11] = GSMCELL[i, 9];
                    }
                }
            }
        }
        /// <summary>
        /// CI and LAC follow "H'" as hexadecimal text and are stored in decimal through
        /// Convert.ToInt32(text, 16); for example, "CI=H'1A2B" stores "6699". Text that is not
        /// valid hex makes Convert.ToInt32 throw FormatException. The exception leaves the row
        /// partly written and GSMCELL_Cnt unchanged, so the next line overwrites that row. RAC in
        /// column 8 is kept as its hex digits without conversion.
        /// </summary>
        public void Get_GSMCELL(string LineText)
        {
            GSMCELL[GSMCELL_Cnt, 0] = Rnc_id;
            GSMCELL[GSMCELL_Cnt, 1] = JQ_String.StrBetween(LineText, "GSMCELLID=", ", CI=");
            int temp = Convert.ToInt32(JQ_String.StrBetween(LineText, ", CI=H'", ", PLMNMCC="), 16);
            GSMCELL[GSMCELL_Cnt, 2] = temp.ToString();
            GSMCELL[GSMCELL_Cnt, 3] = JQ_String.StrBetween(LineText, "GSMCELLNAME=\"", "\";");
            temp = Convert.ToInt32(JQ_String.StrBetween(LineText, ", LAC=H'", ", NCC="), 16);
            GSMCELL[GSMCELL_Cnt, 4] = temp.ToString();
            GSMCELL[GSMCELL_Cnt, 5] = JQ_String.StrBetween(LineText, "BCCHARFCN=", ", GSMCELLTYPEIND");
            GSMCELL[GSMCELL_Cnt, 6] = JQ_String.StrBetween(LineText, "NCC=", ", BCC=");
            GSMCELL[GSMCELL_Cnt, 7] = JQ_String.StrBetween(LineText, "BCC=", ", RAC=");
            GSMCELL[GSMCELL_Cnt, 8] = JQ_String.StrBetween(LineText, "RAC=H'", ", RACC=");
            GSMCELL[GSMCELL_Cnt, 9] = JQ_String.StrBetween(LineText, "RACC=", ", BANDINDICATOR");
            GSMCELL[GSMCELL_Cnt, 10] = JQ_String.StrBetween(LineText, "BANDINDICATOR=", ", BCCHARFCN");
            GSMCELL[GSMCELL_Cnt, 11] = JQ_String.StrBetween(LineText, "GSMCELLTYPEIND=", ", NCMODE=");
            GSMCELL[GSMCELL_Cnt, 12] = JQ_String.StrBetween(LineText, "NCMODE=", ", SUPPRIMFLAG");
            GSMCELL[GSMCELL_Cnt, 13] = JQ_String.StrBetween(LineText, "SUPPRIMFLAG=", ", SUPPPSHOFLAG=");
            GSMCELL[GSMCELL_Cnt, 14] = JQ_String.StrBetween(LineText, "SUPPPSHOFLAG=", ", USEOFHCS=");
            GSMCELL[GSMCELL_Cnt, 15] = JQ_String.StrBetween(LineText, "BSCID=", ", GSMCELLNAME=");

            GSMCELL_Cnt++;
        }
        public void print_GSMCELL()
        {
        }
        /// <summary>
        /// Reads reselection values into columns 3 to 22. PRIORITYSWITCH is first cut up to ";". If
        /// that gives exactly "FALSE", columns 23 to 25 get the text "NULL". Otherwise
        /// PRIORITYSWITCH is recut up to ", PRIORITY=", and PRIORITY, THDPRIORITYSEARCH1 and
        /// THDSERVINGLOW are read into columns 23 to 25.
        /// </summary>
        public void Get_CELLSELRESEL(string LineText)
        {
            CELLSELRESEL[CELLSELRESEL_Cnt, 0] = Rnc_id;
            CELLSELRESEL[CELLSELRESEL_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", QRXLEVMIN=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 3] = JQ_String.StrBetween(LineText, ", QRXLEVMIN=", ", MAXALLOWEDULTXPOWER=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 4] = JQ_String.StrBetween(LineText, ", MAXALLOWEDULTXPOWER=", ", QHYST1S=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 5] = JQ_String.StrBetween(LineText, ", QHYST1S=", ", TRESELECTIONS=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 6] = JQ_String.StrBetween(LineText, ", TRESELECTIONS=", ", QRXLEVMINEXTSUP=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 7] = JQ_String.StrBetween(LineText, ", QRXLEVMINEXTSUP=", ", CONNQHYST1S=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 8] = JQ_String.StrBetween(LineText, ", CONNQHYST1S=", ", IDLESINTRASEARCH=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 9] = JQ_String.StrBetween(LineText, ", IDLESINTRASEARCH=", ", IDLESINTERSEARCH=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 10] = JQ_String.StrBetween(LineText, ", IDLESINTERSEARCH=", ", IDLESSEARCHRAT=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 11] = JQ_String.StrBetween(LineText, ", IDLESSEARCHRAT=", ", CONNSINTRASEARCH=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 12] = JQ_String.StrBetween(LineText, ", CONNSINTRASEARCH=", ", CONNSINTERSEARCH=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 13] = JQ_String.StrBetween(LineText, ", CONNSINTERSEARCH=", ", CONNSSEARCHRAT=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 14] = JQ_String.StrBetween(LineText, ", CONNSSEARCHRAT=", ", QHYST1SPCH=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 15] = JQ_String.StrBetween(LineText, ", QHYST1SPCH=", ", QHYST1SFACH=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 16] = JQ_String.StrBetween(LineText, ", QHYST1SFACH=", ", TRESELECTIONSPCH=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 17] = JQ_String.StrBetween(LineText, ", TRESELECTIONSPCH=", ", TRESELECTIONSFACH=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 18] = JQ_String.StrBetween(LineText, ", TRESELECTIONSFACH=", ", SPEEDDEPENDENTSCALINGFACTOR=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 19] = JQ_String.StrBetween(LineText, ", SPEEDDEPENDENTSCALINGFACTOR=", ", INTERFREQTRESELSCALINGFACTOR=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 20] = JQ_String.StrBetween(LineText, ", INTERFREQTRESELSCALINGFACTOR=", ", INTERRATTRESELSCALINGFACTOR=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 21] = JQ_String.StrBetween(LineText, ", INTERRATTRESELSCALINGFACTOR=", ", PRIORITYSWITCH=");
            CELLSELRESEL[CELLSELRESEL_Cnt, 22] = JQ_String.StrBetween(LineText, ", PRIORITYSWITCH=", ";");

            if (CELLSELRESEL[CELLSELRESEL_Cnt, 22] == "FALSE")
            {
                CELLSELRESEL[CELLSELRESEL_Cnt, 23] = "NULL";
                CELLSELRESEL[CELLSELRESEL_Cnt, 24] = "NULL";
                CELLSELRESEL[CELLSELRESEL_Cnt, 25] = "NULL";
            }
            else
            {
                CELLSELRESEL[CELLSELRESEL_Cnt, 22] = JQ_String.StrBetween(LineText, ", PRIORITYSWITCH=", ", PRIORITY=");
                CELLSELRESEL[CELLSELRESEL_Cnt, 23] = JQ_String.StrBetween(LineText, ", PRIORITY=", ", THDPRIORITYSEARCH1=");
                CELLSELRESEL[CELLSELRESEL_Cnt, 24] = JQ_String.StrBetween(LineText, ", THDPRIORITYSEARCH1=", ", THDSERVINGLOW=");
                CELLSELRESEL[CELLSELRESEL_Cnt, 25] = JQ_String.StrBetween(LineText, ", THDSERVINGLOW=", ";");
            }

            CELLSELRESEL_Cnt++;
        }
        /// <summary>
        /// Copies the cell name into column 2 of each reselection row whose column 1 matches a
        /// T_Cell id.
        /// </summary>
        public void Print_CELLSELRESEL()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < CELLSELRESEL_Cnt; j++)
                {
                    if (CELLSELRESEL[j, 1] == T_Cell[i, 1])
                    {
                        CELLSELRESEL[j, 2] = T_Cell[i, 2];
                    }
                }
            }
        }
        /// <summary>
        /// Builds one row per cell from lines that share the text StrHead returns for ",
        /// INTRAFREQREPORTMODE=". A line that starts a new cell fills columns 0 to 8. The next line
        /// with the same head fills columns 9 to 17 of that row instead of opening a new one.
        /// templine[k] ends up holding the line that opened row k.
        /// </summary>
        public void Get_CELLINTRAFREQHO(string LineText)
        {
            // The line is stored at the current counter before any branch. The comparison below
            // reads the slot just before it.
            templine[CELLINTRAFREQHO_Cnt] = LineText;
            // On the very first call this block opens row 0; the block below handles later lines.
            if (CELLINTRAFREQHO_Cnt == 0)
            {
                CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 0] = Rnc_id;
                CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", INTRAFREQREPORTMODE=");
                CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 3] = JQ_String.StrBetween(LineText, ", INTRAFREQREPORTMODE=", ", FILTERCOEFFORINTRACELL=");
                CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 4] = JQ_String.StrBetween(LineText, ", FILTERCOEFFORINTRACELL=", ", HYSTFORINTRACELL=");
                CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 5] = JQ_String.StrBetween(LineText, ", HYSTFORINTRACELL=", ", TRIGTIMEINTRACELL=");
                CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 6] = JQ_String.StrBetween(LineText, ", TRIGTIMEINTRACELL=", ", RPTPERIODFORINTRACELL=");
                CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 7] = JQ_String.StrBetween(LineText, ", RPTPERIODFORINTRACELL=", ", THDFORINTRAHO=");
                CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 8] = JQ_String.StrBetween(LineText, ", THDFORINTRAHO=", ";");
                CELLINTRAFREQHO_Cnt++;
            }
            else if (CELLINTRAFREQHO_Cnt > 0)
            {
                // Example: line A opens row 0, so the count becomes 1. Line B, with A's head, is
                // stored in templine[1] and matches templine[0], so it fills columns 9 to 17 of
                // row 0. Line C, for another cell, then overwrites templine[1] and opens row 1. A
                // third line with A's head, arriving right after B, would merge into row 0 again
                // and overwrite columns 9 to 17.
                if (JQ_String.StrHead(templine[CELLINTRAFREQHO_Cnt - 1], ", INTRAFREQREPORTMODE=") == JQ_String.StrHead(LineText, ", INTRAFREQREPORTMODE="))
                {

                    // Stepping back one row and forward again writes into the row that was just
                    // opened. The count still equals the number of cells, so the next line
                    // overwrites this line's templine slot.
                    CELLINTRAFREQHO_Cnt--;
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 9] = JQ_String.StrBetween(LineText, ", INTRAFREQREPORTMODE=", ", FILTERCOEFFOR1G1I=");
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 10] = JQ_String.StrBetween(LineText, ", FILTERCOEFFOR1G1I=", ", INTRAABLTHDFOR1I=");
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 11] = JQ_String.StrBetween(LineText, ", INTRAABLTHDFOR1I=", ", HYSTFOR1G=");
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 12] = JQ_String.StrBetween(LineText, ", HYSTFOR1G=", ", HYSTFOR1I=");
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 13] = JQ_String.StrBetween(LineText, ", HYSTFOR1I=", ", TRIGTIME1G=");
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 14] = JQ_String.StrBetween(LineText, ", TRIGTIME1G=", ", TRIGTIME1I=");
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 15] = JQ_String.StrBetween(LineText, ", TRIGTIME1I=", ", PERIODFOR1G=");
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 16] = JQ_String.StrBetween(LineText, ", PERIODFOR1G=", ", AMNTOFRPT1G=");
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 17] = JQ_String.StrBetween(LineText, ", AMNTOFRPT1G=", ";");
                    CELLINTRAFREQHO_Cnt++;
                }
                else
                {
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 0] = Rnc_id;
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", INTRAFREQREPORTMODE=");
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 3] = JQ_String.StrBetween(LineText, ", INTRAFREQREPORTMODE=", ", FILTERCOEFFORINTRACELL=");
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 4] = JQ_String.StrBetween(LineText, ", FILTERCOEFFORINTRACELL=", ", HYSTFORINTRACELL=");
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 5] = JQ_String.StrBetween(LineText, ", HYSTFORINTRACELL=", ", TRIGTIMEINTRACELL=");
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 6] = JQ_String.StrBetween(LineText, ", TRIGTIMEINTRACELL=", ", RPTPERIODFORINTRACELL=");
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 7] = JQ_String.StrBetween(LineText, ", RPTPERIODFORINTRACELL=", ", THDFORINTRAHO=");
                    CELLINTRAFREQHO[CELLINTRAFREQHO_Cnt, 8] = JQ_String.StrBetween(LineText, ", THDFORINTRAHO=", ";");
                    CELLINTRAFREQHO_Cnt++;
                }
            }
        }
        /// <summary>
        /// Copies the cell name into column 2 of each merged intra-frequency row whose cell id
        /// matches a T_Cell row.
        /// </summary>
        public void Print_IntraHO()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < CELLINTRAFREQHO_Cnt; j++)
                {
                    if (CELLINTRAFREQHO[j, 1] == T_Cell[i, 1])
                    {
                        CELLINTRAFREQHO[j, 2] = T_Cell[i, 2];
                    }
                }
            }
        }
        /// <summary>
        /// Puts the cell id in column 1 and FPACH values in columns 4 to 11; Print_FPACH fills
        /// column 2 (name) and column 3 (PCCPCH power). Values are cut by named markers, not in
        /// line order. The text between CARRIERINDEX and MAXFPACHPOWER is not kept, and neither are
        /// SYNCULCODESBITMAP and the text before PRXUPPCHDES.
        /// </summary>
        public void Get_FPACH(string LineText)
        {
            FPACH[FPACH_Cnt, 0] = Rnc_id;
            FPACH[FPACH_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", CARRIERINDEX");
            FPACH[FPACH_Cnt, 4] = JQ_String.StrBetween(LineText, "MAXFPACHPOWER=", ", TDDCHANNELISATIONCODE");
            FPACH[FPACH_Cnt, 5] = JQ_String.StrBetween(LineText, "TDDCHANNELISATIONCODE=", ", TIMESLOT");
            FPACH[FPACH_Cnt, 6] = JQ_String.StrBetween(LineText, "TIMESLOT=", ", WT=");
            FPACH[FPACH_Cnt, 7] = JQ_String.StrBetween(LineText, "WT=", ", SYNCULCODESBITMAP=");
            FPACH[FPACH_Cnt, 8] = JQ_String.StrBetween(LineText, "PRXUPPCHDES=", ", POWERRAMPSTEP=");
            FPACH[FPACH_Cnt, 9] = JQ_String.StrBetween(LineText, "POWERRAMPSTEP=", ", MAXSYNCULTRANSMISSIONS");
            FPACH[FPACH_Cnt, 10] = JQ_String.StrBetween(LineText, "MAXSYNCULTRANSMISSIONS=", ", MMAX=");
            FPACH[FPACH_Cnt, 11] = JQ_String.StrBetween(LineText, "MMAX=", ";");
            FPACH_Cnt++;
        }
        /// <summary>
        /// Runs two joins on cell id. The first copies the name from T_Cell into column 2. The
        /// second copies the PCCPCH power from the PCCPCH table into column 3, so Get_PCCPCH lines
        /// must be read first. There is no break in either loop, so if two PCCPCH rows share a cell
        /// id, the later one wins.
        /// </summary>
        public void Print_FPACH()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < FPACH_Cnt; j++)
                {
                    if (FPACH[j, 1] == T_Cell[i, 1])
                    {
                        FPACH[j, 2] = T_Cell[i, 2];
                    }
                }
            }
            for (int i = 0; i < PCCPCH_Cnt; i++)
            {
                for (int j = 0; j < FPACH_Cnt; j++)
                {
                    if (FPACH[j, 1] == PCCPCH[i, 0])
                    {
                        FPACH[j, 3] = PCCPCH[i, 1];
                    }
                }
            }
        }
        /// <summary>
        /// Reads one inter-RAT handover line into column 1 and columns 3 to 28. Each value has its
        /// own start and end marker, and the columns do not follow the line order. For example,
        /// column 24 takes TIMETOTRIGFORNONVERIFY while column 10 starts at TARGETRATCSTHD. Text
        /// between one value's end marker and another value's start marker is not stored.
        /// </summary>
        public void GeT_CELLINTERRATHOCOV(string LineText)
        {
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 0] = Rnc_id;
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", FILTERCOEFFFOR2D2F=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 3] = JQ_String.StrBetween(LineText, "HYSTFOR3A=", ", HYSTR99FOR3A=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 4] = JQ_String.StrBetween(LineText, "HYSTR99FOR3A=", ", HYSTHSPAFOR3A=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 5] = JQ_String.StrBetween(LineText, "HYSTHSPAFOR3A=", ", HYSTFORPRDINTERRAT=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 6] = JQ_String.StrBetween(LineText, "HYSTFORPRDINTERRAT=", ", TIMETOTRIG2D=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 7] = JQ_String.StrBetween(LineText, "TIMETOTRIG3A=", ", R99TIMETOTRIG3A=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 8] = JQ_String.StrBetween(LineText, "R99TIMETOTRIG3A=", ", HSPATIMETOTRIG3A=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 9] = JQ_String.StrBetween(LineText, "HSPATIMETOTRIG3A=", ", TIMETOTRIGFORNONVERIFY=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 10] = JQ_String.StrBetween(LineText, "TARGETRATCSTHD=", ", TARGETRATHTHD=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 11] = JQ_String.StrBetween(LineText, "TARGETRATHTHD=", ", TARGETRATR99PSTHD=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 12] = JQ_String.StrBetween(LineText, "TARGETRATR99PSTHD=", ", USEDFREQCSTHDRSCP=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 13] = JQ_String.StrBetween(LineText, "USEDFREQCSTHDRSCP=", ", USEDFREQHTHDRSCP=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 14] = JQ_String.StrBetween(LineText, "USEDFREQHTHDRSCP=", ", USEDFREQR99PSTHDRSCP=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 15] = JQ_String.StrBetween(LineText, "USEDFREQR99PSTHDRSCP=", ", INTERRATPINGPONGTIMER=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 16] = JQ_String.StrBetween(LineText, "INTERRATPINGPONGTIMER=", ", INTERRATPINGPONGHYST=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 17] = JQ_String.StrBetween(LineText, "INTERRATPINGPONGHYST=", ", PERIODFOR3A=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 18] = JQ_String.StrBetween(LineText, "PERIODFOR3A=", ", AMNTOFRPT3A=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 19] = JQ_String.StrBetween(LineText, "AMNTOFRPT3A=", ", THRODFORVP2D=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 20] = JQ_String.StrBetween(LineText, "THRODFORVP3A=", ", MEASQUANTITYFOR3A=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 21] = JQ_String.StrBetween(LineText, "INTERRATFILTERCOEF=", ", WEIGHTFORUSEDFREQ=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 22] = JQ_String.StrBetween(LineText, "WEIGHTFORUSEDFREQ=", ", INTERRATPRDRPTINTERVAL=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 23] = JQ_String.StrBetween(LineText, "INTERRATPRDRPTINTERVAL=", ", HYSTFOR2D=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 24] = JQ_String.StrBetween(LineText, "TIMETOTRIGFORNONVERIFY=", ", TIMETOTRIGFORVERIFY=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 25] = JQ_String.StrBetween(LineText, "TIMETOTRIGFORVERIFY=", ", BSICVERIREQUIRED");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 26] = JQ_String.StrBetween(LineText, "BSICVERIREQUIRED=", ", INTERRATCSTHD2DRSCP=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 27] = JQ_String.StrBetween(LineText, "MEASQUANTITYFOR3A=", ", INTERRATMEASTIMERLEN=");
            CELLINTERRATHOCOV[CELLINTERRATHOCOV_Cnt, 28] = JQ_String.StrBetween(LineText, "INTERRATMEASTIMERLEN=", ";");
            CELLINTERRATHOCOV_Cnt++;
        }
        /// <summary>
        /// Copies the cell name into column 2 of each inter-RAT row whose column 1 matches a T_Cell
        /// id.
        /// </summary>
        public void Print_InterRATHOCOV()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < CELLINTERRATHOCOV_Cnt; j++)
                {
                    if (CELLINTERRATHOCOV[j, 1] == T_Cell[i, 1])
                    {
                        CELLINTERRATHOCOV[j, 2] = T_Cell[i, 2];
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same two-line merge as Get_CELLINTRAFREQHO, keyed on the text before ",
        /// INTERFREQREPORTMODE=". A first line fills columns 3 to 9, and an adjacent line with the
        /// same head fills columns 10 to 16 of the same row. The very first call only opens row 0.
        /// </summary>
        public void Get_CELLINTERFREQHONCOV(string LineText)
        {
            templine[CELLINTERFREQHONCOV_Cnt] = LineText;
            if (CELLINTERFREQHONCOV_Cnt == 0)
            {
                CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 0] = Rnc_id;
                CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", INTERFREQREPORTMODE=");
                CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 3] = JQ_String.StrBetween(LineText, ", INTERFREQREPORTMODE=", ", INTERFREQFILTERCOEF=");
                CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 4] = JQ_String.StrBetween(LineText, ", INTERFREQFILTERCOEF=", ", HYSTFORINTERCELL=");
                CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 5] = JQ_String.StrBetween(LineText, ", HYSTFORINTERCELL=", ", TRIGTIMEFORINTERCELL=");
                CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 6] = JQ_String.StrBetween(LineText, ", TRIGTIMEFORINTERCELL=", ", RPTPERIODFORINTERCELL=");
                CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 7] = JQ_String.StrBetween(LineText, ", RPTPERIODFORINTERCELL=", ", THDFORINTERHO=");
                CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 8] = JQ_String.StrBetween(LineText, ", THDFORINTERHO=", ", THDFORLOADINTERHO=");
                CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 9] = JQ_String.StrBetween(LineText, ", THDFORLOADINTERHO=", ";");
                CELLINTERFREQHONCOV_Cnt++;
            }
            else if (CELLINTERFREQHONCOV_Cnt > 0)
            {
                // The earlier slot holds the line that opened the last row. A matching head
                // therefore marks this line as the second part of the same cell.
                if (JQ_String.StrHead(templine[CELLINTERFREQHONCOV_Cnt - 1], ", INTERFREQREPORTMODE=") == JQ_String.StrHead(LineText, ", INTERFREQREPORTMODE="))
                {
                    // Stepping back and forward again keeps the count equal to the number of
                    // cells, so the merged line never adds a row.
                    CELLINTERFREQHONCOV_Cnt--;
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 10] = JQ_String.StrBetween(LineText, ", INTERFREQREPORTMODE=", ", HYSTFOR2A=");
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 11] = JQ_String.StrBetween(LineText, ", HYSTFOR2A=", ", TIMETOTRIG2A=");
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 12] = JQ_String.StrBetween(LineText, ", TIMETOTRIG2A=", ", WEIGHTFORUSEDFREQ=");
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 13] = JQ_String.StrBetween(LineText, ", WEIGHTFORUSEDFREQ=", ", PERIODFOR2A=");
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 14] = JQ_String.StrBetween(LineText, ", PERIODFOR2A=", ", AMNTOFRPT2A=");
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 15] = JQ_String.StrBetween(LineText, ", AMNTOFRPT2A=", ", FILTERCOEF2A=");
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 16] = JQ_String.StrBetween(LineText, ", FILTERCOEF2A=", ";");
                    CELLINTERFREQHONCOV_Cnt++;
                }
                else
                {
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 0] = Rnc_id;
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", INTERFREQREPORTMODE=");
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 3] = JQ_String.StrBetween(LineText, ", INTERFREQREPORTMODE=", ", INTERFREQFILTERCOEF=");
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 4] = JQ_String.StrBetween(LineText, ", INTERFREQFILTERCOEF=", ", HYSTFORINTERCELL=");
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 5] = JQ_String.StrBetween(LineText, ", HYSTFORINTERCELL=", ", TRIGTIMEFORINTERCELL=");
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 6] = JQ_String.StrBetween(LineText, ", TRIGTIMEFORINTERCELL=", ", RPTPERIODFORINTERCELL=");
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 7] = JQ_String.StrBetween(LineText, ", RPTPERIODFORINTERCELL=", ", THDFORINTERHO=");
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 8] = JQ_String.StrBetween(LineText, ", THDFORINTERHO=", ", THDFORLOADINTERHO=");
                    CELLINTERFREQHONCOV[CELLINTERFREQHONCOV_Cnt, 9] = JQ_String.StrBetween(LineText, ", THDFORLOADINTERHO=", ";");
                    CELLINTERFREQHONCOV_Cnt++;
                }
            }
        }
        /// <summary>
        /// Unlike most joins here, the inner loop stops at the first row with the cell id. If a
        /// cell had two rows in CELLINTERFREQHONCOV, only the first one would get the name.
        /// </summary>
        public void Print_InterHO()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < CELLINTERFREQHONCOV_Cnt; j++)
                {
                    if (CELLINTERFREQHONCOV[j, 1] == T_Cell[i, 1])
                    {
                        CELLINTERFREQHONCOV[j, 2] = T_Cell[i, 2];
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Reads one cell line into T_Cell. Columns 2 and 3 hold the cell and NodeB names without
        /// their quotes. LAC, RAC and SAC arrive as hex after "H'" and are stored in decimal; for
        /// example, "LAC=H'1A2B" gives "6699". Invalid hex throws FormatException before T_Cell_Cnt
        /// advances, which leaves a partly filled row that the next line overwrites. Columns 4, 7
        /// and 24 to 38 stay empty until Print_TCELL runs.
        /// </summary>
        public void Get_T_Cell(string LineText)
        {
            T_Cell[T_Cell_Cnt, 0] = Rnc_id;
            T_Cell[T_Cell_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", CELLNAME");
            T_Cell[T_Cell_Cnt, 2] = JQ_String.StrBetween(LineText, "CELLNAME=\"", "\", LAC=");
            T_Cell[T_Cell_Cnt, 3] = JQ_String.StrBetween(LineText, "NODEBNAME=\"", "\", SPGID");
            int temp = Convert.ToInt32(JQ_String.StrBetween(LineText, "LAC=H'", ", RAC"), 16);
            T_Cell[T_Cell_Cnt, 5] = temp.ToString();
            temp = Convert.ToInt32(JQ_String.StrBetween(LineText, "RAC=H'", ", SAC"), 16);
            T_Cell[T_Cell_Cnt, 6] = temp.ToString();
            temp = Convert.ToInt32(JQ_String.StrBetween(LineText, "SAC=H'", ", NINSYNCIND"), 16);
            T_Cell[T_Cell_Cnt, 8] = temp.ToString();
            T_Cell[T_Cell_Cnt, 9] = JQ_String.StrBetween(LineText, "CELLPARAID=", ", PCCPCHSCTDIND");
            T_Cell[T_Cell_Cnt, 10] = JQ_String.StrBetween(LineText, "NINSYNCIND=", ", NOUTSYNCIND");
            T_Cell[T_Cell_Cnt, 11] = JQ_String.StrBetween(LineText, "NOUTSYNCIND=", ", TRLFAILURE=");
            T_Cell[T_Cell_Cnt, 12] = JQ_String.StrBetween(LineText, "TRLFAILURE=", ", MAXTXPOWER");
            T_Cell[T_Cell_Cnt, 13] = JQ_String.StrBetween(LineText, "MAXTXPOWER=", ", LOCELL");
            T_Cell[T_Cell_Cnt, 14] = JQ_String.StrBetween(LineText, "LOCELL=", ", CELLPARAID");
            T_Cell[T_Cell_Cnt, 15] = JQ_String.StrBetween(LineText, "PCCPCHSCTDIND=", ", PCCPCHTSTDIND");
            T_Cell[T_Cell_Cnt, 16] = JQ_String.StrBetween(LineText, "PCCPCHTSTDIND=", ", TXDIVERSITYAPPLIED");
            T_Cell[T_Cell_Cnt, 17] = JQ_String.StrBetween(LineText, "TXDIVERSITYAPPLIED=", ", TAAPPLIED");
            T_Cell[T_Cell_Cnt, 18] = JQ_String.StrBetween(LineText, "TAAPPLIED=", ", NODEBNAME");
            T_Cell[T_Cell_Cnt, 19] = JQ_String.StrBetween(LineText, "SPGID=", ", DPGGROUPID");
            T_Cell[T_Cell_Cnt, 20] = JQ_String.StrBetween(LineText, "DPGGROUPID=", ", VPACTFLG=");
            T_Cell[T_Cell_Cnt, 21] = JQ_String.StrBetween(LineText, "VPACTFLG=", ", CELLLEVEL");
            T_Cell[T_Cell_Cnt, 22] = JQ_String.StrBetween(LineText, "CIO=", ";");
            T_Cell[T_Cell_Cnt, 23] = JQ_String.StrBetween(LineText, "CELLLEVEL=", ", OLPCCELLSCENE");
            T_Cell_Cnt++;
        }
        /// <summary>
        /// Stores the quoted NodeB name without its quotes and the NodeB id, which Print_TCELL
        /// matches against T_Cell column 3.
        /// </summary>
        public void Get_NODEB(string LineText)
        {
            N_nodeb[NODEB_Cnt, 0] = JQ_String.StrBetween(LineText, "NODEBNAME=\"", "\", NODEBID=");
            N_nodeb[NODEB_Cnt, 1] = JQ_String.StrBetween(LineText, ", NODEBID=", ", SRN=");
            NODEB_Cnt++;
        }
        /// <summary>
        /// Stores the cell id and the PCCPCH power, which runs to ";". Print_TCELL and Print_FPACH
        /// both look this table up by cell id.
        /// </summary>
        public void Get_PCCPCH(string LineText)
        {
            PCCPCH[PCCPCH_Cnt, 0] = JQ_String.StrBetween(LineText, "CELLID=", ", PHYCHID");
            PCCPCH[PCCPCH_Cnt, 1] = JQ_String.StrBetween(LineText, "PCCPCHPOWER=", ";");
            PCCPCH_Cnt++;
        }
        /// <summary>
        /// Completes T_Cell and copies it into CellTable, so it must run after Get_T_Cell,
        /// Get_NODEB, Get_PCCPCH and Get_CARRIER. The NodeB id is looked up by NodeB name and the
        /// PCCPCH power by cell id, and each lookup stops at the first match. Calling it twice
        /// without init appends T_Cell_Cnt more empty rows, while Rows[i] rewrites the first rows
        /// again.
        /// </summary>
        public void Print_TCELL()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < NODEB_Cnt; j++)
                {
                    if (N_nodeb[j, 0] == T_Cell[i, 3])
                    {
                        T_Cell[i, 4] = N_nodeb[j, 1];
                        break;
                    }
                }
            }
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < PCCPCH_Cnt; j++)
                {
                    if (PCCPCH[j, 0] == T_Cell[i, 1])
                    {
                        T_Cell[i, 7] = PCCPCH[j, 1];
                        break;
                    }
                }
            }
            // A Carrier group matches a cell through the id in slot 0, and only a PRIMARY line
            // writes that slot. A cell whose PRIMARY carrier line was never read therefore gets no
            // carriers.
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                // Carrier_Line is the index of the last group, hence the <=. For example, carrier
                // lines for three cells give groups 0 to 2 and a Carrier_Line of 2.
                for (int j = 0; j <= Carrier_Line; j++)
                {
                    if (Carrier[j, 0, 0] == T_Cell[i, 1])
                    {
                        // k runs over all 15 slots, so unused slots copy null. A cell with only a
                        // primary carrier gets a UARFCN in column 24 alone.
                        for (int k = 0; k < 15; k++)
                        {
                            T_Cell[i, 24 + k] = Carrier[j, k, 2];
                        }
                        break;
                    }
                }
            }
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                CellTable.Rows.Add();
                // The column count comes from SQLite.header1. More than 39 names would index past
                // T_Cell's 39 columns and throw.
                for (int j = 0; j < CellTable.Columns.Count; j++)
                {
                    CellTable.Rows[i][j] = T_Cell[i, j];
                }
            }
        }
        /// <summary>
        /// Each line is stored in two places. In the grouped Carrier table, consecutive lines of
        /// one cell share a group. In Carrier2, every line is its own row. A new group starts when
        /// the head before ", CARRIERINDEX" differs from the previous carrier line's head, so lines
        /// of one cell must arrive together. The same cell appearing again later opens a second
        /// group.
        /// </summary>
        public void Get_CARRIER(string LineText)
        {
            // templine is indexed by CARRIER_Cnt, which counts every carrier line. Slot
            // CARRIER_Cnt - 1 is therefore the previous carrier line, unless another method wrote
            // that slot in between.
            templine[CARRIER_Cnt] = LineText;
            if (CARRIER_Cnt > 0)
            {
                if (JQ_String.StrHead(templine[CARRIER_Cnt - 1], ", CARRIERINDEX") != JQ_String.StrHead(LineText, ", CARRIERINDEX"))
                {
                    Carrier_Col = 0;
                    Carrier_Line++;
                }
            }
            // PRIMARY goes to slot 0, and "SECONDARY_n" goes to slot n; for example,
            // "CARRIERINDEX=SECONDARY_3, UARFCN=" gives Carrier_Col 3. Slots run from 0 to 14, so
            // an n of 15 or more throws IndexOutOfRangeException. A suffix that is not a number
            // makes Convert.ToInt32 throw FormatException.
            if (LineText.IndexOf("CARRIERINDEX=PRIMARY") != -1)
            {
                Carrier_Col = 0;
            }
            else
            {
                Carrier_Col = Convert.ToInt32(JQ_String.StrBetween(LineText, "CARRIERINDEX=SECONDARY_", ", UARFCN="));
            }
            Carrier[Carrier_Line, Carrier_Col, 0] = JQ_String.StrBetween(LineText, "CELLID=", ", CARRIERINDEX");
            Carrier[Carrier_Line, Carrier_Col, 1] = JQ_String.StrBetween(LineText, "CARRIERINDEX=", ", UARFCN=");
            Carrier[Carrier_Line, Carrier_Col, 2] = JQ_String.StrBetween(LineText, "UARFCN=", ", DCHCARRIERORDER");
            CARRIER_Cnt++;


            // Carrier2 keeps the full carrier index text in column 4 and the UARFCN in column 5.
            // Column 22 starts at FUNCTIONSWITCH, so the text from SHARETYPE up to that marker is
            // not kept.
            Carrier2[CARRIER2_Cnt, 0] = Rnc_id;
            Carrier2[CARRIER2_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", CARRIERINDEX=");
            Carrier2[CARRIER2_Cnt, 4] = JQ_String.StrBetween(LineText, "CARRIERINDEX=", ", UARFCN=");
            Carrier2[CARRIER2_Cnt, 5] = JQ_String.StrBetween(LineText, "UARFCN=", ", DCHCARRIERORDER=");
            Carrier2[CARRIER2_Cnt, 6] = JQ_String.StrBetween(LineText, "DCHCARRIERORDER=", ", HSDPACARRIERORDER=");
            Carrier2[CARRIER2_Cnt, 7] = JQ_String.StrBetween(LineText, "HSDPACARRIERORDER=", ", HSUPACARRIERORDER=");
            Carrier2[CARRIER2_Cnt, 8] = JQ_String.StrBetween(LineText, "HSUPACARRIERORDER=", ", TSSWITCHPOINT=");
            Carrier2[CARRIER2_Cnt, 9] = JQ_String.StrBetween(LineText, "TSSWITCHPOINT=", ", TIMESLOTSTATUS=");
            Carrier2[CARRIER2_Cnt, 10] = JQ_String.StrBetween(LineText, "TIMESLOTSTATUS=", ", TIMESLOT1ORDER=");
            Carrier2[CARRIER2_Cnt, 11] = JQ_String.StrBetween(LineText, "TIMESLOT1ORDER=", ", TIMESLOT2ORDER=");
            Carrier2[CARRIER2_Cnt, 12] = JQ_String.StrBetween(LineText, "TIMESLOT2ORDER=", ", TIMESLOT3ORDER=");
            Carrier2[CARRIER2_Cnt, 13] = JQ_String.StrBetween(LineText, "TIMESLOT3ORDER=", ", TIMESLOT4ORDER=");
            Carrier2[CARRIER2_Cnt, 14] = JQ_String.StrBetween(LineText, "TIMESLOT4ORDER=", ", TIMESLOT5ORDER=");
            Carrier2[CARRIER2_Cnt, 15] = JQ_String.StrBetween(LineText, "TIMESLOT5ORDER=", ", TIMESLOT6ORDER=");
            Carrier2[CARRIER2_Cnt, 16] = JQ_String.StrBetween(LineText, "TIMESLOT6ORDER=", ", CARRIERMAXHSDPAUSERNUM=");
            Carrier2[CARRIER2_Cnt, 17] = JQ_String.StrBetween(LineText, "CARRIERMAXHSDPAUSERNUM=", ", CARRIERMAXHSUPAUSERNUM=");
            Carrier2[CARRIER2_Cnt, 18] = JQ_String.StrBetween(LineText, "CARRIERMAXHSUPAUSERNUM=", ", CARRIERTYPE=");
            Carrier2[CARRIER2_Cnt, 19] = JQ_String.StrBetween(LineText, "CARRIERTYPE=", ", CARRIERMAXPWR=");
            Carrier2[CARRIER2_Cnt, 20] = JQ_String.StrBetween(LineText, "CARRIERMAXPWR=", ", OVERLAYRANGE=");
            Carrier2[CARRIER2_Cnt, 21] = JQ_String.StrBetween(LineText, "OVERLAYRANGE=", ", SHARETYPE=");
            Carrier2[CARRIER2_Cnt, 22] = JQ_String.StrBetween(LineText, "FUNCTIONSWITCH=", ", MULTICARRIERTYPE=");
            CARRIER2_Cnt++;
        }
        /// <summary>
        /// Column 1 runs from CARRIERINDEX to ";", so Print_Carrier2 can join it with the carrier
        /// index in Carrier2 column 4.
        /// </summary>
        public void Get_ACTHSDPA(string LineText)
        {
            ACTHSDPA[ACTHSDPA_Cnt, 0] = JQ_String.StrBetween(LineText, "CELLID=", ", CARRIERINDEX=");
            ACTHSDPA[ACTHSDPA_Cnt, 1] = JQ_String.StrBetween(LineText, "CARRIERINDEX=", ";");
            ACTHSDPA_Cnt++;
        }
        /// <summary>
        /// Stores the same cell id and carrier index pair as Get_ACTHSDPA, but for carriers with
        /// HSUPA activated.
        /// </summary>
        public void Get_ACTHSUPA(string LineText)
        {
            ACTHSUPA[ACTHSUPA_Cnt, 0] = JQ_String.StrBetween(LineText, "CELLID=", ", CARRIERINDEX=");
            ACTHSUPA[ACTHSUPA_Cnt, 1] = JQ_String.StrBetween(LineText, "CARRIERINDEX=", ";");
            ACTHSUPA_Cnt++;
        }
        /// <summary>
        /// Copies the cell and NodeB names from T_Cell into columns 2 and 3. It then labels each
        /// carrier's HSDPA and HSUPA state from the ACTHSDPA and ACTHSUPA tables, so those lines
        /// must be read first.
        /// </summary>
        public void Print_Carrier2()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < CARRIER2_Cnt; j++)
                {
                    if (T_Cell[i, 1] == Carrier2[j, 1])
                    {
                        Carrier2[j, 2] = T_Cell[i, 2];
                        Carrier2[j, 3] = T_Cell[i, 3];
                    }
                }
            }
            // The key joins the cell id and the carrier index into one string; for example, cell
            // "12" with "SECONDARY_1" gives "12SECONDARY_1". This key is compared with the same
            // join of each ACTHSDPA row. Any match sets column 23 to "ACTHSDPA". A row still
            // without that label after the inner loop becomes "DEACTHSDPA", which relies on init
            // having cleared column 23.
            for (int i = 0; i < CARRIER2_Cnt; i++)
            {
                for (int j = 0; j < ACTHSDPA_Cnt; j++)
                {
                    if (Carrier2[i, 1] + Carrier2[i, 4] == ACTHSDPA[j, 0] + ACTHSDPA[j, 1])
                    {
                        Carrier2[i, 23] = "ACTHSDPA";
                    }
                }
                if (Carrier2[i, 23] != "ACTHSDPA")
                {
                    Carrier2[i, 23] = "DEACTHSDPA";
                }
            }
            // Applies the same labelling for HSUPA, writing "ACTHSUPA" or "DEACTHSUPA" into column
            // 24 from the ACTHSUPA pairs.
            for (int i = 0; i < CARRIER2_Cnt; i++)
            {
                for (int j = 0; j < ACTHSUPA_Cnt; j++)
                {
                    if (Carrier2[i, 1] + Carrier2[i, 4] == ACTHSUPA[j, 0] + ACTHSUPA[j, 1])
                    {
                        Carrier2[i, 24] = "ACTHSUPA";
                    }
                }
                if (Carrier2[i, 24] != "ACTHSUPA")
                {
                    Carrier2[i, 24] = "DEACTHSUPA";
                }
            }
        }
        /// <summary>
        /// Reads a cell of a neighbouring RNC: the cell id goes in column 1, the RNC id in column
        /// 2, and column 5 holds the quoted name that Print_ADJC uses. LAC and RAC follow "H'" as
        /// hex and are stored in decimal, as in Get_T_Cell, with the same FormatException on
        /// invalid hex.
        /// </summary>
        public void Get_NRNCCELL(string LineText)
        {
            NRNCCELL[NRNCCELL_Cnt, 0] = Rnc_id;
            NRNCCELL[NRNCCELL_Cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", NRNCID=");
            NRNCCELL[NRNCCELL_Cnt, 2] = JQ_String.StrBetween(LineText, "NRNCID=", ", PLMNMCC=");
            NRNCCELL[NRNCCELL_Cnt, 3] = JQ_String.StrBetween(LineText, "PLMNMCC=\"", "\", PLMNMNC=");
            NRNCCELL[NRNCCELL_Cnt, 4] = JQ_String.StrBetween(LineText, "PLMNMNC=\"", "\", CELLNAME=");
            NRNCCELL[NRNCCELL_Cnt, 5] = JQ_String.StrBetween(LineText, "CELLNAME=\"", "\", UARFCN=");
            NRNCCELL[NRNCCELL_Cnt, 6] = JQ_String.StrBetween(LineText, "UARFCN=", ", PCCPCHTSTDIND=");
            NRNCCELL[NRNCCELL_Cnt, 7] = JQ_String.StrBetween(LineText, "CELLPARAID=", ", PCCPCHTXPOWER=");
            int temp = Convert.ToInt32(JQ_String.StrBetween(LineText, "LAC=H'", ", RAC"), 16);
            NRNCCELL[NRNCCELL_Cnt, 8] = temp.ToString();
            temp = Convert.ToInt32(JQ_String.StrBetween(LineText, "RAC=H'", ", HSDPAALLOWED="), 16);
            NRNCCELL[NRNCCELL_Cnt, 9] = temp.ToString();
            NRNCCELL[NRNCCELL_Cnt, 10] = JQ_String.StrBetween(LineText, "PCCPCHTSTDIND=", ", PCCPCHSCTDIND=");
            NRNCCELL[NRNCCELL_Cnt, 11] = JQ_String.StrBetween(LineText, "PCCPCHSCTDIND=", ", MAXALLOWEDULTXPOWER=");
            NRNCCELL[NRNCCELL_Cnt, 12] = JQ_String.StrBetween(LineText, "MAXALLOWEDULTXPOWER=", ", CELLPARAID=");
            NRNCCELL[NRNCCELL_Cnt, 13] = JQ_String.StrBetween(LineText, "PCCPCHTXPOWER=", ", QRXLEVMIN=");
            NRNCCELL[NRNCCELL_Cnt, 14] = JQ_String.StrBetween(LineText, "QRXLEVMIN=", ", TSSWITCHPOINT=");
            NRNCCELL[NRNCCELL_Cnt, 15] = JQ_String.StrBetween(LineText, "TSSWITCHPOINT=", ", TIMESLOTSTATUS=");
            NRNCCELL[NRNCCELL_Cnt, 16] = JQ_String.StrBetween(LineText, "TIMESLOTSTATUS=", ", LAC=");
            NRNCCELL[NRNCCELL_Cnt, 17] = JQ_String.StrBetween(LineText, "HSDPAALLOWED=", ", SUPPDPCMODECHGFLAG=");
            NRNCCELL[NRNCCELL_Cnt, 18] = JQ_String.StrBetween(LineText, "SUPPDPCMODECHGFLAG=", ", DPCHPRIOTXDIVERSITYMODE=");
            NRNCCELL[NRNCCELL_Cnt, 19] = JQ_String.StrBetween(LineText, "DPCHPRIOTXDIVERSITYMODE=", ", HSPDSCHPRIOTXDIVERSITYMODE=");
            NRNCCELL[NRNCCELL_Cnt, 20] = JQ_String.StrBetween(LineText, "HSPDSCHPRIOTXDIVERSITYMODE=", ", OVERLAYMOBILITYFLAG=");
            NRNCCELL[NRNCCELL_Cnt, 21] = JQ_String.StrBetween(LineText, "OVERLAYMOBILITYFLAG=", ", CELLCAPCONTAINERFDD=");
            NRNCCELL[NRNCCELL_Cnt, 22] = JQ_String.StrBetween(LineText, "CELLCAPCONTAINERFDD=", ", HARQPREACAP=");
            // The two layouts order the trailing fields differently. In R009 the order is
            // VPACTFLG, USEOFHCS, then CIO last; in the other layout it is CIO, VPACTFLG, then
            // USEOFHCS last. The end markers change, but the columns stay fixed: 23 HARQPREACAP,
            // 24 CIO, 25 VPACTFLG and 26 USEOFHCS.
            if (RNCVER == "R009")
            {
                NRNCCELL[NRNCCELL_Cnt, 23] = JQ_String.StrBetween(LineText, "HARQPREACAP=", ", VPACTFLG=");
                NRNCCELL[NRNCCELL_Cnt, 24] = JQ_String.StrBetween(LineText, "CIO=", ";");
                NRNCCELL[NRNCCELL_Cnt, 25] = JQ_String.StrBetween(LineText, "VPACTFLG=", ", USEOFHCS=");
                NRNCCELL[NRNCCELL_Cnt, 26] = JQ_String.StrBetween(LineText, "USEOFHCS=", ", CIO");
            }
            else
            {
                NRNCCELL[NRNCCELL_Cnt, 23] = JQ_String.StrBetween(LineText, "HARQPREACAP=", ", CIO=");
                NRNCCELL[NRNCCELL_Cnt, 24] = JQ_String.StrBetween(LineText, "CIO=", ", VPACTFLG=");
                NRNCCELL[NRNCCELL_Cnt, 25] = JQ_String.StrBetween(LineText, "VPACTFLG=", ", USEOFHCS=");
                NRNCCELL[NRNCCELL_Cnt, 26] = JQ_String.StrBetween(LineText, "USEOFHCS=", ";");
            }
            NRNCCELL_Cnt++;
        }
        public void Print_NRNCCELL()
        {
        }
        /// <summary>
        /// Reads one neighbour relation. The serving cell id goes in column 1, the neighbour RNC id
        /// in column 3 and the neighbour cell id in column 4. Column 5 is set to the text "NULL" as
        /// a marker that Print_ADJC replaces with the neighbour's name. The remaining values are
        /// cut in line order up to column 15.
        /// </summary>
        public void Get_ADJC(string LineText)
        {
            ADJC[ADJC_cnt, 0] = Rnc_id;
            // Column 1 ends at ", PLMNMNC=", so whatever lies between that marker and ", NRNCID="
            // is not stored.
            ADJC[ADJC_cnt, 1] = JQ_String.StrBetween(LineText, "CELLID=", ", PLMNMNC=");
            ADJC[ADJC_cnt, 3] = JQ_String.StrBetween(LineText, ", NRNCID=", ", NCELLID=");
            ADJC[ADJC_cnt, 4] = JQ_String.StrBetween(LineText, ", NCELLID=", ", CELLINDIVIDALOFFSET=");
            ADJC[ADJC_cnt, 5] = "NULL";
            ADJC[ADJC_cnt, 6] = JQ_String.StrBetween(LineText, ", CELLINDIVIDALOFFSET=", ", READSFNIND=");
            ADJC[ADJC_cnt, 7] = JQ_String.StrBetween(LineText, ", READSFNIND=", ", QOFFSET1SN=");
            ADJC[ADJC_cnt, 8] = JQ_String.StrBetween(LineText, ", QOFFSET1SN=", ", BATONHOSUPPORT=");
            ADJC[ADJC_cnt, 9] = JQ_String.StrBetween(LineText, ", BATONHOSUPPORT=", ", NCELLTYPE=");
            ADJC[ADJC_cnt, 10] = JQ_String.StrBetween(LineText, ", NCELLTYPE=", ", CONNQOFFSET1SN=");
            ADJC[ADJC_cnt, 11] = JQ_String.StrBetween(LineText, ", CONNQOFFSET1SN=", ", TPENALTYHCSRESELECT=");
            ADJC[ADJC_cnt, 12] = JQ_String.StrBetween(LineText, ", TPENALTYHCSRESELECT=", ", TEMPOFFSET1=");
            ADJC[ADJC_cnt, 13] = JQ_String.StrBetween(LineText, ", TEMPOFFSET1=", ", HOPRIORITY=");
            ADJC[ADJC_cnt, 14] = JQ_String.StrBetween(LineText, ", HOPRIORITY=", ", STRONGNCELLIND");
            ADJC[ADJC_cnt, 15] = JQ_String.StrBetween(LineText, ", STRONGNCELLIND=", ", HIGHRAILWAYNCELLTYPEARB=");
            ADJC_cnt++;
        }
        /// <summary>
        /// The first pass over T_Cell fills the serving cell's name in column 2. When the neighbour
        /// is a local cell, it also fills the neighbour's name in column 5.
        /// </summary>
        public void Print_ADJC()
        {
            for (int i = 0; i < T_Cell_Cnt; i++)
            {
                for (int j = 0; j < ADJC_cnt; j++)
                {
                    if (T_Cell[i, 1] == ADJC[j, 1])
                    {
                        ADJC[j, 2] = T_Cell[i, 2];
                    }
                    if (T_Cell[i, 1] == ADJC[j, 4])
                    {
                        ADJC[j, 5] = T_Cell[i, 2];
                    }
                }
            }
            // The second pass touches only rows whose column 5 is still "NULL". It looks the
            // neighbour id up in NRNCCELL column 1 and copies NRNCCELL column 5, matching on cell
            // id alone without comparing the RNC id. Once a row is filled it no longer reads
            // "NULL", so the first matching NRNCCELL row wins.
            for (int i = 0; i < NRNCCELL_Cnt; i++)
            {
                for (int j = 0; j < ADJC_cnt; j++)
                {
                    if (ADJC[j, 5] == "NULL")
                    {
                        if (NRNCCELL[i, 1] == ADJC[j, 4])
                        {
                            ADJC[j, 5] = NRNCCELL[i, 5];
                        }
                    }
                }
            }
        }
    }
}
