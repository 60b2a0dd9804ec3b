// Stand-in for Aspose.Cells, the paid workbook library that no registry here serves for use.
// It holds only the members that ExcelExt and HWIntegrationTools call, written from those callers.
// Sheets and cells live in memory; reading and writing .xlsx and .xls files is handed on to NPOI,
// and a .csv file is comma-separated text of one sheet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public class TxtLoadOptions
    {
        public Encoding Encoding { get; set; } = Encoding.UTF8;
    }

    public class Workbook
    {
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();

        /// <summary>A new workbook holds one empty sheet.</summary>
        public Workbook()
        {
            Worksheets.Add();
        }

        public Workbook(string path) : this(path, new TxtLoadOptions())
        {
        }

        public Workbook(string path, TxtLoadOptions options)
        {
            if (IsCsv(path))
            {
                LoadCsv(path, options.Encoding);
                return;
            }
            using (FileStream stream = File.OpenRead(path))
            {
                IWorkbook book = WorkbookFactory.Create(stream);
                for (int s = 0; s < book.NumberOfSheets; s++)
                {
                    ISheet source = book.GetSheetAt(s);
                    Worksheet sheet = Worksheets.Add(source.SheetName);
                    foreach (IRow row in source)
                    {
                        foreach (ICell cell in row)
                        {
                            object value = ReadValue(cell, cell.CellType);
                            if (value != null)
                            {
                                sheet.Cells[cell.RowIndex, cell.ColumnIndex].PutValue(value);
                            }
                            if (cell.CellType == CellType.Formula)
                            {
                                sheet.Cells[cell.RowIndex, cell.ColumnIndex].Formula = cell.CellFormula;
                            }
                            if (cell.Hyperlink != null)
                            {
                                sheet.Hyperlinks.Add(cell.RowIndex, cell.ColumnIndex, 1, 1, cell.Hyperlink.Address);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>The format follows the extension: .xls, .csv (the first sheet), otherwise .xlsx.</summary>
        public void Save(string path)
        {
            if (IsCsv(path))
            {
                SaveCsv(path);
                return;
            }
            // Only .xls and .csv are told apart here, and any other extension is written as .xlsx,
            // whereas Aspose.Cells picks the save format from the extension.
            IWorkbook book = Path.GetExtension(path).Equals(".xls", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            ICellStyle dateStyle = book.CreateCellStyle();
            dateStyle.DataFormat = book.CreateDataFormat().GetFormat("yyyy-mm-dd hh:mm:ss");
            foreach (Worksheet sheet in Worksheets)
            {
                ISheet target = book.CreateSheet(sheet.Name);
                foreach (KeyValuePair<int, SortedDictionary<int, Cell>> row in sheet.Cells.Rows)
                {
                    IRow targetRow = target.CreateRow(row.Key);
                    foreach (KeyValuePair<int, Cell> cell in row.Value)
                    {
                        WriteValue(targetRow.CreateCell(cell.Key), cell.Value, dateStyle);
                    }
                }
                foreach (Hyperlink link in sheet.Hyperlinks)
                {
                    IHyperlink hyperlink = book.GetCreationHelper().CreateHyperlink(HyperlinkType.Document);
                    hyperlink.Address = link.Address;
                    IRow row = target.GetRow(link.Row) ?? target.CreateRow(link.Row);
                    ICell cell = row.GetCell(link.Column) ?? row.CreateCell(link.Column);
                    cell.Hyperlink = hyperlink;
                }
                if (sheet.FitColumns)
                {
                    int lastColumn = sheet.Cells.MaxDataColumn;
                    for (int c = 0; c <= lastColumn; c++)
                    {
                        target.AutoSizeColumn(c);
                    }
                }
            }
            using (FileStream stream = File.Create(path))
            {
                book.Write(stream);
            }
        }

        static bool IsCsv(string path)
        {
            return Path.GetExtension(path).Equals(".csv", StringComparison.OrdinalIgnoreCase);
        }

        static object ReadValue(ICell cell, CellType type)
        {
            switch (type)
            {
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell))
                    {
                        return cell.DateCellValue;
                    }
                    return cell.NumericCellValue;
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                case CellType.Formula:
                    return ReadValue(cell, cell.CachedFormulaResultType);
                default:
                    return null;
            }
        }

        /// <summary>A formula stays a formula, with its value as the cached result; a date is a date-formatted number.</summary>
        static void WriteValue(ICell cell, Cell source, ICellStyle dateStyle)
        {
            if (source.Formula != null)
            {
                cell.SetCellFormula(source.Formula);
            }
            object value = source.Value;
            if (value == null)
            {
                return;
            }
            if (value is bool)
            {
                cell.SetCellValue((bool)value);
            }
            else if (Cell.IsNumber(value))
            {
                cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            }
            else if (value is DateTime)
            {
                cell.SetCellValue((DateTime)value);
                cell.CellStyle = dateStyle;
            }
            else
            {
                cell.SetCellValue(Cell.Text(value));
            }
        }

        void SaveCsv(string path)
        {
            Cells cells = Worksheets[0].Cells;
            using (StreamWriter writer = new StreamWriter(path, false, Encoding.UTF8))
            {
                int lastRow = cells.MaxDataRow, lastColumn = cells.MaxDataColumn;
                for (int r = 0; r <= lastRow; r++)
                {
                    string[] fields = new string[lastColumn + 1];
                    for (int c = 0; c < fields.Length; c++)
                    {
                        string text = Cell.Text(cells[r, c].Value);
                        fields[c] = text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
                    }
                    writer.WriteLine(string.Join(",", fields));
                }
            }
        }

        void LoadCsv(string path, Encoding encoding)
        {
            Cells cells = Worksheets.Add(Path.GetFileNameWithoutExtension(path)).Cells;
            string text = File.ReadAllText(path, encoding);
            int row = 0, column = 0;
            StringBuilder field = new StringBuilder();
            bool quoted = false, any = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (quoted)
                {
                    if (ch == '"' && i + 1 < text.Length && text[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else if (ch == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        field.Append(ch);
                    }
                    continue;
                }
                if (ch == '"')
                {
                    quoted = true;
                    any = true;
                }
                else if (ch == ',' || ch == '\n')
                {
                    if (field.Length > 0)
                    {
                        cells[row, column].PutValue(field.ToString());
                    }
                    field.Clear();
                    any = false;
                    column++;
                    if (ch == '\n')
                    {
                        row++;
                        column = 0;
                    }
                }
                else if (ch != '\r')
                {
                    field.Append(ch);
                    any = true;
                }
            }
            if (any && field.Length > 0)
            {
                cells[row, column].PutValue(field.ToString());
            }
        }
    }

    public class WorksheetCollection : IEnumerable
    {
        readonly List<Worksheet> sheets = new List<Worksheet>();

        public int Count
        {
            get { return sheets.Count; }
        }

        public Worksheet this[int index]
        {
            get { return sheets[index]; }
        }

        /// <summary>Null where no sheet has that name.</summary>
        public Worksheet this[string name]
        {
            get { return sheets.FirstOrDefault(s => s.Name == name); }
        }

        public void Clear()
        {
            sheets.Clear();
        }

        /// <summary>Adds a sheet named SheetN and returns its index.</summary>
        public int Add()
        {
            int n = sheets.Count + 1;
            while (this["Sheet" + n] != null)
            {
                n++;
            }
            Add("Sheet" + n);
            return sheets.Count - 1;
        }

        /// <summary>Throws for a name that already stands in the workbook; NPOI refuses an invalid name when saving.</summary>
        public Worksheet Add(string name)
        {
            if (sheets.Any(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ArgumentException("工作表名称已存在: " + name);
            }
            Worksheet sheet = new Worksheet(name);
            sheets.Add(sheet);
            return sheet;
        }

        public void RemoveAt(int index)
        {
            sheets.RemoveAt(index);
        }

        public void RemoveAt(string name)
        {
            sheets.Remove(this[name]);
        }

        public IEnumerator GetEnumerator()
        {
            return sheets.GetEnumerator();
        }
    }

    public class Worksheet
    {
        internal bool FitColumns;

        internal Worksheet(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public Cells Cells { get; } = new Cells();

        public HyperlinkCollection Hyperlinks { get; } = new HyperlinkCollection();

        /// <summary>The columns are sized to their contents when the workbook is saved.</summary>
        public void AutoFitColumns()
        {
            FitColumns = true;
        }

        /// <summary>Rows keep no fixed height, so they fit their contents when the file opens.</summary>
        public void AutoFitRows()
        {
        }
    }

    public class Cell
    {
        public object Value { get; private set; }

        /// <summary>The formula of a cell loaded from a file, without its "="; null for a plain value.</summary>
        internal string Formula;

        /// <summary>Numbers stay numbers and text stays text; DBNull clears the cell. A value replaces a formula.</summary>
        public void PutValue(object value)
        {
            Value = value is DBNull ? null : value;
            Formula = null;
        }

        internal static bool IsNumber(object value)
        {
            return value is int || value is long || value is double || value is decimal || value is float || value is short || value is byte;
        }

        internal static string Text(object value)
        {
            if (value is double || value is float)
            {
                double d = Convert.ToDouble(value);
                return d == Math.Floor(d) && Math.Abs(d) < 1e15 ? ((long)d).ToString(CultureInfo.InvariantCulture) : d.ToString("R", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        }
    }

    public class Cells
    {
        internal readonly SortedDictionary<int, SortedDictionary<int, Cell>> Rows = new SortedDictionary<int, SortedDictionary<int, Cell>>();

        public Cell this[int row, int column]
        {
            get
            {
                SortedDictionary<int, Cell> cells;
                if (!Rows.TryGetValue(row, out cells))
                {
                    cells = new SortedDictionary<int, Cell>();
                    Rows.Add(row, cells);
                }
                Cell cell;
                if (!cells.TryGetValue(column, out cell))
                {
                    cell = new Cell();
                    cells.Add(column, cell);
                }
                return cell;
            }
        }

        /// <summary>Zero-based index of the last row holding a value; -1 on an empty sheet.</summary>
        public int MaxDataRow
        {
            get { return Rows.Where(r => r.Value.Values.Any(c => c.Value != null)).Select(r => r.Key).DefaultIfEmpty(-1).Max(); }
        }

        /// <summary>Zero-based index of the last column holding a value; -1 on an empty sheet.</summary>
        public int MaxDataColumn
        {
            get { return Rows.Values.SelectMany(r => r.Where(c => c.Value.Value != null).Select(c => c.Key)).DefaultIfEmpty(-1).Max(); }
        }

        public void ImportDataTable(DataTable table, bool isFieldNameShown, int firstRow, int firstColumn)
        {
            int row = firstRow;
            if (isFieldNameShown)
            {
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    this[row, firstColumn + c].PutValue(table.Columns[c].ColumnName);
                }
                row++;
            }
            foreach (DataRow dataRow in table.Rows)
            {
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    this[row, firstColumn + c].PutValue(dataRow[c]);
                }
                row++;
            }
        }

        /// <summary>
        /// Every value as text. With exportColumnName the first exported row gives the column names,
        /// and totalRows counts that row. No rows past the sheet's data are exported.
        /// </summary>
        public DataTable ExportDataTableAsString(int firstRow, int firstColumn, int totalRows, int totalColumns, bool exportColumnName)
        {
            DataTable table = new DataTable();
            for (int c = 0; c < totalColumns; c++)
            {
                string name = exportColumnName ? Cell.Text(this[firstRow, firstColumn + c].Value) : "";
                if (name == "" || table.Columns.Contains(name))
                {
                    name = name + "Column" + (c + 1);
                }
                table.Columns.Add(name, typeof(string));
            }
            int last = Math.Min(firstRow + totalRows - 1, MaxDataRow);
            for (int r = exportColumnName ? firstRow + 1 : firstRow; r <= last; r++)
            {
                DataRow dataRow = table.NewRow();
                for (int c = 0; c < totalColumns; c++)
                {
                    dataRow[c] = Cell.Text(this[r, firstColumn + c].Value);
                }
                table.Rows.Add(dataRow);
            }
            return table;
        }
    }

    public class Hyperlink
    {
        public int Row { get; internal set; }
        public int Column { get; internal set; }
        public string Address { get; internal set; }
    }

    public class HyperlinkCollection : IEnumerable
    {
        readonly List<Hyperlink> links = new List<Hyperlink>();

        /// <summary>A link inside the workbook, such as "目录!A1", on the top-left cell of the area.</summary>
        public int Add(int firstRow, int firstColumn, int totalRows, int totalColumns, string address)
        {
            // totalRows and totalColumns are ignored here, so the link covers one cell, whereas
            // Aspose.Cells places it over the whole area.
            links.Add(new Hyperlink { Row = firstRow, Column = firstColumn, Address = address });
            return links.Count - 1;
        }

        public IEnumerator GetEnumerator()
        {
            return links.GetEnumerator();
        }
    }
}
