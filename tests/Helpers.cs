using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Tests
{
    /// <summary>
    /// Answers the dialogs a job opens, from a WinForms timer: each message box is recorded and accepted
    /// (No where it asks Yes/No); each file or folder dialog takes the next path given, or is cancelled
    /// when none is left or the path is null.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        /// <summary>What to do, once, with another form when it opens, by its type's name.</summary>
        public readonly Dictionary<string, Action<Form>> Forms = new Dictionary<string, Action<Form>>();
        readonly HashSet<Form> handled = new HashSet<Form>();
        readonly Queue<string> paths;
        readonly Timer timer = new Timer { Interval = 50 };

        public Dialogs(params string[] paths)
        {
            this.paths = new Queue<string>(paths);
            timer.Tick += Answer;
            timer.Start();
        }

        void Answer(object sender, EventArgs e)
        {
            foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
            {
                if (!form.Visible || form.DialogResult != DialogResult.None)
                {
                    continue;
                }
                Action<Form> action;
                if (Forms.TryGetValue(form.GetType().Name, out action) && handled.Add(form))
                {
                    // Run from the message loop, not inside this tick, so the timer goes on answering the dialogs the action opens.
                    form.BeginInvoke(action, form);
                }
                else if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)Field(form, "msgbox_text"));
                    form.DialogResult = (MessageBoxButtons)Field(form, "msgbox_buttons") == MessageBoxButtons.YesNo ? DialogResult.No : DialogResult.OK;
                }
                else if (form.GetType().Name == "DialogForm")
                {
                    CommonDialog dialog = (CommonDialog)Field(form, null, typeof(CommonDialog));
                    string path = paths.Count > 0 ? paths.Dequeue() : null;
                    if (path == null)
                    {
                        form.DialogResult = DialogResult.Cancel;
                        continue;
                    }
                    if (dialog is FolderBrowserDialog)
                    {
                        ((FolderBrowserDialog)dialog).SelectedPath = path;
                    }
                    else
                    {
                        ((ComboBox)Field(dialog, "fileNameComboBox")).Text = path;
                        ((Button)Field(dialog, "openSaveButton")).PerformClick();
                        continue;
                    }
                    form.DialogResult = DialogResult.OK;
                }
            }
        }

        static object Field(object target, string name, Type type = null)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (field.Name == name || (type != null && type.IsAssignableFrom(field.FieldType)))
                    {
                        return field.GetValue(target);
                    }
                }
            }
            return null;
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    public static class Files
    {
        /// <summary>A table of text columns holding the rows given.</summary>
        public static DataTable Table(string name, string[] columns, params object[][] rows)
        {
            DataTable table = new DataTable(name);
            foreach (string column in columns)
            {
                table.Columns.Add(column);
            }
            foreach (object[] row in rows)
            {
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>A control of a form by its name.</summary>
        public static T Control<T>(this Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>A new empty folder under the system's temporary folder.</summary>
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "hwtests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Writes an .xlsx workbook with NPOI: each sheet a name and its rows of cell values.</summary>
        public static string Workbook(string path, params object[] sheets)
        {
            IWorkbook book = new XSSFWorkbook();
            for (int s = 0; s < sheets.Length; s += 2)
            {
                ISheet sheet = book.CreateSheet((string)sheets[s]);
                object[][] rows = (object[][])sheets[s + 1];
                for (int r = 0; r < rows.Length; r++)
                {
                    IRow row = sheet.CreateRow(r);
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        if (rows[r][c] is double || rows[r][c] is int)
                        {
                            row.CreateCell(c).SetCellValue(Convert.ToDouble(rows[r][c]));
                        }
                        else if (rows[r][c] != null)
                        {
                            row.CreateCell(c).SetCellValue(rows[r][c].ToString());
                        }
                    }
                }
            }
            return book.Save(path);
        }

        /// <summary>Writes the workbook to the file and returns its path.</summary>
        public static string Save(this IWorkbook book, string path)
        {
            using (FileStream stream = File.Create(path))
            {
                book.Write(stream);
            }
            return path;
        }

        /// <summary>Opens a saved workbook with NPOI.</summary>
        public static IWorkbook Open(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                return WorkbookFactory.Create(stream);
            }
        }

        /// <summary>The text of a cell, "" where the cell is empty.</summary>
        public static string Text(this ISheet sheet, int row, int column)
        {
            ICell cell = sheet.GetRow(row)?.GetCell(column);
            return cell == null ? "" : new DataFormatter().FormatCellValue(cell);
        }

        public static string Link(this ISheet sheet, int row, int column)
        {
            return sheet.GetRow(row)?.GetCell(column)?.Hyperlink?.Address;
        }

        public static List<string> SheetNames(this IWorkbook book)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                names.Add(book.GetSheetName(i));
            }
            return names;
        }
    }
}
