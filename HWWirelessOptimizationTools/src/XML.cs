/*
 * Lets the user pick tables from a SQLite database and export them either as one CSV file per
 * table or as a single Excel workbook with one sheet per table. On load, the table names fill
 * checkedListBox1. The ">" button copies the checked names into listBox1, and listBox1 is the list
 * that export and "save as favourite" read. Selections can be saved to or loaded from CSV
 * templates, including a fixed favourites file in the startup folder. On export, each table gets a
 * first row of display names, looked up in ParameterName.xls by MML command and column name.
 */
using HWWirelessOptimizationTools;
using HWWirelessOptimizationTools.类库;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace HWWirelessOptimizationTools
{
	public class XML : Form
	{
		private IContainer components;

		private Button 确定;

		private Button 取消;

		private Label label1;

		/// <summary>
		/// Last error text. SqlTab and ImportToCsv write it through out parameters, so after a loop
		/// it holds whatever the last failing call left.
		/// </summary>
		private string Eption;

		private ArrayList filelist = new ArrayList();

		/// <summary>
		/// All table names from the database. This is the DataSource of checkedListBox1, and
		/// getlist rebinds to it before applying a template.
		/// </summary>
		private ArrayList tableNames = new ArrayList();

		private string path;

		/// <summary>
		/// Filled only by XmlToDatatable and set to null when that read fails.
		/// </summary>
		private DataSet ds;

		private DataTable chdt;

		private Label label2;

		public ListBox listBox1;

		private Button button1;

		private Button button2;

		public CheckedListBox checkedListBox1;

		private Button button3;

		private TextBox textBox1;

		private Button 导入模板;

		private Button 导出模板;

		private Button button4;

		private GroupBox groupBox1;

		private RadioButton radioButton2;

		private RadioButton radioButton1;

		private Button button5;

		/// <summary>
		/// dbPath is the database path handed to SQLite. With the control box hidden, the form closes
		/// only through 取消 or after a successful Excel export.
		/// </summary>
		public XML(string dbPath)
		{
			this.ShowInTaskbar = false;
			this.path = dbPath;
			this.InitializeComponent();
			base.ControlBox = false;
		}

		/// <summary>
		/// Writes a template from checkedListBox1.Items, so it holds every listed table name,
		/// whether checked or not.
		/// </summary>
		private void 导出模板_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "文件|*.csv";
			saveFileDialog.FileName = "LTE参数导出模板";
			if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			// This check runs after the save dialog, so the user picks a path before an empty list
			// is reported.
			if (this.checkedListBox1.Items.Count <= 0)
			{
				OpenMessage.ErrorMessags("选择数据表为空！");
				return;
			}
			ArrayList arrays = new ArrayList();
			foreach (string item in this.checkedListBox1.Items)
			{
				arrays.Add(item);
			}
			if (ExcelExt.PrintTemplates.ImportToCsv(saveFileDialog.FileName, arrays))
			{
				OpenMessage.NormalMessags(string.Concat("导出成功！\r\n路径：", saveFileDialog.FileName), saveFileDialog.FileName, false);
				return;
			}
			OpenMessage.ErrorMessags("错误,请重试！");
		}

		private void 导入模板_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "文件|*.csv";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.listBox1.Items.Clear();
				this.getlist(ExcelExt.GetDate.GetCvsList(openFileDialog.FileName));
			}
		}

		/// <summary>
		/// Checks each template name found in the table list, then copies the checked items into
		/// listBox1 in database order, not template order. Example: with tables [A, B, C] and
		/// template [C, A], indexes 2 and 0 are checked and listBox1 gets A, C. Names missing from
		/// the database are skipped silently.
		/// </summary>
		private void getlist(ArrayList arr)
		{
			// More than 100 names forces the CSV option (radioButton1), matching the same limit in
			// 确定_Click.
			if (arr.Count > 100)
			{
				OpenMessage.Messags("导出数据表大于100个，仅可使用导出数据格式为CSV！请知晓！");
				this.radioButton1.Checked = true;
			}
			if (arr.Count > 0)
			{
				int num = 0;
				// Clearing and resetting the binding rebuilds the item list, so checks from an
				// earlier pick do not carry into the template result.
				this.checkedListBox1.DataSource = null;
				this.checkedListBox1.DataSource = this.tableNames;
				for (int i = 0; i < arr.Count; i++)
				{
					for (int j = 0; j < this.checkedListBox1.Items.Count; j++)
					{
						if (this.checkedListBox1.Items[j].ToString() == arr[i].ToString())
						{
							this.checkedListBox1.SetItemChecked(j, true);
							num++;
						}
					}
				}
				for (int k = 0; k < this.checkedListBox1.Items.Count; k++)
				{
					if (this.checkedListBox1.GetItemChecked(k))
					{
						this.listBox1.Items.Add(this.checkedListBox1.Items[k]);
					}
				}
			}
			// If no template name matched, listBox1 stays empty and no message appears.
			if (this.listBox1.Items.Count > 0)
			{
				OpenMessage.Messags("模板导入成功！");
			}
		}

		private void button4_Click(object sender, EventArgs e)
		{
			string favouritesPath = string.Concat(Application.StartupPath, "\\LTE常用导出.csv");
			if (!File.Exists(favouritesPath))
			{
				OpenMessage.ErrorMessags(string.Concat("未能找到文件", favouritesPath));
				return;
			}
			this.listBox1.Items.Clear();
			this.getlist(ExcelExt.GetDate.GetCvsList(favouritesPath));
		}

		/// <summary>
		/// Replaces the favourites file with the current contents of listBox1. The old file is
		/// deleted before the write, so a failed write leaves no favourites file.
		/// </summary>
		private void button5_Click(object sender, EventArgs e)
		{
			string favouritesPath = string.Concat(Application.StartupPath, "\\LTE常用导出.csv");
			if (File.Exists(favouritesPath))
			{
				File.Delete(favouritesPath);
			}
			ArrayList arrays = new ArrayList();
			foreach (string item in this.listBox1.Items)
			{
				arrays.Add(item);
			}
			if (ExcelExt.PrintTemplates.ImportToCsv(favouritesPath, arrays))
			{
				OpenMessage.Messags("保存成功！");
				return;
			}
			OpenMessage.ErrorMessags("错误,请重试！");
		}

		private void XML_Load(object sender, EventArgs e)
		{
			this.checkedListBox1.Items.Clear();
			// A null result becomes an empty list so the Count check below and later rebinds do
			// not fail.
			this.tableNames = SQLite.SqlArray(this.path) ?? new ArrayList();
			if (this.tableNames.Count > 0)
			{
				this.checkedListBox1.DataSource = this.tableNames;
				// The cast requires every table name to be a string.
				this.textBox1.AutoCompleteCustomSource.AddRange((string[])this.tableNames.ToArray(typeof(string)));
			}
		}

		/// <summary>
		/// Loads an XML file into ds. The schema is read first so the tables exist before
		/// BeginLoadData suspends notifications and constraint checks, and IgnoreSchema then reads
		/// only the data.
		/// </summary>
		private void XmlToDatatable(string xmlpath)
		{
			try
			{
				this.ds = new DataSet();
				this.ds.ReadXmlSchema(xmlpath);
				foreach (DataTable table in this.ds.Tables)
				{
					table.BeginLoadData();
				}
				this.ds.ReadXml(xmlpath, XmlReadMode.IgnoreSchema);
				foreach (DataTable dataTable in this.ds.Tables)
				{
					dataTable.EndLoadData();
				}
			}
			catch (Exception exception)
			{
				this.Eption = exception.Message;
				this.ds = null;
			}
		}

		private void listBox1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			this.dxcx();
		}

		/// <summary>
		/// Rebuilds listBox1 from scratch from every checked item, in list order.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			this.listBox1.Items.Clear();
			for (int i = 0; i < this.checkedListBox1.Items.Count; i++)
			{
				if (this.checkedListBox1.GetItemChecked(i))
				{
					this.listBox1.Items.Add(this.checkedListBox1.Items[i]);
				}
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			this.dxcx();
		}

		private void button3_Click(object sender, EventArgs e)
		{
			this.find();
		}

		/// <summary>
		/// Unchecks the selected export entry and rebuilds listBox1 from the remaining checks. The
		/// == compares object references; it matches because listBox1 holds the same string
		/// instances taken from checkedListBox1.
		/// </summary>
		private void dxcx()
		{
			if (this.listBox1.SelectedItem != null)
			{
				for (int i = 0; i < this.checkedListBox1.Items.Count; i++)
				{
					if (this.checkedListBox1.Items[i] == this.listBox1.SelectedItem)
					{
						this.checkedListBox1.SetItemChecked(i, false);
					}
				}
				this.listBox1.Items.Clear();
				for (int j = 0; j < this.checkedListBox1.Items.Count; j++)
				{
					if (this.checkedListBox1.GetItemChecked(j))
					{
						this.listBox1.Items.Add(this.checkedListBox1.Items[j].ToString());
					}
				}
			}
		}

		private void ExcelToDisk()
		{
			string fileNamePath;
			// Neither radio button is checked when the form opens, so the user must choose a
			// format first.
			if (!this.radioButton1.Checked && !this.radioButton2.Checked)
			{
				OpenMessage.ErrorMessags("请选择导出数据类型！");
				return;
			}
			ArrayList unreadTables = new ArrayList();
			int phisicalMemory = ComputerInfo.CreateComputer().GetPhisicalMemory();
			// Low memory only triggers a warning; the export still continues.
			if (phisicalMemory < 512 && this.radioButton2.Checked)
			{
				OpenMessage.ErrorMessags("剩余内存不足512M，可能造成数据无法导出,请暂时关闭部分软件！\r\n注意：对于内存仅有2G的电脑，请酌情减少数据导出量，避免因内存不足而无法导出！");
			}
			string parameterNamePath = string.Concat(Application.StartupPath, "\\ParameterName.xls");
			if (!File.Exists(parameterNamePath))
			{
				OpenMessage.ErrorMessags("ParameterName.xls文件丢失，导致无法进行中英文转换，请联系作者");
				return;
			}
			// Column index 4 of this sheet supplies the display name written into each table's
			// first row.
			DataTable parameterNames = ExcelExt.GetDate.ReadExcel(parameterNamePath, "LTE_参数名称");
			if (parameterNames == null || parameterNames.Rows.Count == 0)
			{
				OpenMessage.ErrorMessags("ParameterName.xls文件内容缺失，请联系作者");
				return;
			}
			if (this.radioButton1.Checked)
			{
				fileNamePath = fileDialog.GetFolderPath();
				if (fileNamePath == null)
				{
					return;
				}
				foreach (string item in this.listBox1.Items)
				{
					DataTable table = SQLite.SqlTab(this.path, item, false, out this.Eption);
					if (table == null)
					{
						unreadTables.Add(string.Concat("[", item, "]"));
					}
					else
					{
						// Only columns with a match get a value; the rest of the name row stays
						// empty. Inserting it at index 0 puts the names above the data rows.
						DataRow namesRow = table.NewRow();
						foreach (DataColumn column in table.Columns)
						{
							// Single quotes are doubled for DataTable filter syntax. For example,
							// a column named ab'c becomes 'ab''c'.
							DataRow[] matches = parameterNames.Select(string.Concat("MML命令='", item.Replace("'", "''"), "' AND 参数名称='", column.ColumnName.Replace("'", "''"), "'"));
							if (matches.Length > 0)
							{
								namesRow[column.ColumnName] = matches[0][4].ToString();
							}
						}
						table.Rows.InsertAt(namesRow, 0);
						if (!ExcelExt.PrintExcel.ImportToCsv(table, string.Concat(fileNamePath, "\\", item, ".csv"), out this.Eption))
						{
							unreadTables.Add(string.Concat("[", item, "]"));
						}
						// Drops the rows once the file is written, before the next table is read.
						table.Clear();
					}
				}
				string message = string.Empty;
				// If every table failed, the message shows only the last stored error. With 3
				// tables where only T2 fails, the third branch lists "[T2]".
				if (unreadTables.Count == this.listBox1.Items.Count)
				{
					message = string.Format(string.Concat("文件保存失败！错误原因：", this.Eption), new object[0]);
					OpenMessage.ErrorMessags(message);
				}
				else if (unreadTables.Count <= 0)
				{
					message = string.Format("文件保存成功！\r\n路径：{0}", fileNamePath);
					OpenMessage.NormalMessags(message, fileNamePath, true);
				}
				else
				{
					message = string.Format("文件保存成功！以下内容未能导出：\r\n{0}\r\n路径：{1}", string.Join(",", (string[])unreadTables.ToArray(typeof(string))), fileNamePath);
					OpenMessage.NormalMessags(message, fileNamePath, true);
				}
			}
			else if (this.radioButton2.Checked)
			{
				fileNamePath = fileDialog.SetFileName("", false);
				if (fileNamePath == null)
				{
					return;
				}
				// Tables that SqlTab cannot read go to unreadTables. Tables whose sheet import
				// throws go to tooLargeTables.
				ArrayList tooLargeTables = new ArrayList();
				Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
				// Removes the workbook's default sheet so the saved file contains only table
				// sheets.
				workbook.Worksheets.Clear();
				foreach (string item in this.listBox1.Items)
				{
					DataTable table = SQLite.SqlTab(this.path, item, false, out this.Eption);
					if (table == null)
					{
						unreadTables.Add(string.Concat("[", item, "]"));
					}
					else
					{
						DataRow namesRow = table.NewRow();
						foreach (DataColumn column in table.Columns)
						{
							DataRow[] matches = parameterNames.Select(string.Concat("MML命令='", item.Replace("'", "''"), "' AND 参数名称='", column.ColumnName.Replace("'", "''"), "'"));
							if (matches.Length > 0)
							{
								namesRow[column.ColumnName] = matches[0][4].ToString();
							}
						}
						table.Rows.InsertAt(namesRow, 0);
						try
						{
							// Each sheet is named after its table. The column names form the
							// header row, and the inserted name row follows it.
							workbook.Worksheets.Add(item).Cells.ImportDataTable(table, true, 0, 0);
						}
						catch
						{
							// Removes the partly filled sheet so a failed import leaves no sheet
							// in the saved file.
							workbook.Worksheets.RemoveAt(item);
							tooLargeTables.Add(item);
						}
						table.Clear();
					}
				}
				string bothReasons = string.Concat("以下内容为空：\r\n", string.Join(",", (string[])unreadTables.ToArray(typeof(string))), "\r\n以下内容过大，请尝试单表导出：\r\n", string.Join(",", (string[])tooLargeTables.ToArray(typeof(string))));
				string emptyReason = string.Concat("以下内容为空：\r\n", string.Join(",", (string[])unreadTables.ToArray(typeof(string))));
				string tooLargeReason = string.Concat("以下内容过大，请尝试单表导出：", string.Join(",", (string[])tooLargeTables.ToArray(typeof(string))));
				string message = string.Empty;
				// With no sheets, nothing is saved. The reason text depends on which failure lists
				// are non-empty.
				if (workbook.Worksheets.Count <= 0)
				{
					if (tooLargeTables.Count > 0 && unreadTables.Count > 0)
					{
						message = string.Concat("文件未能保存！\r\n原因为", bothReasons);
					}
					else if (tooLargeTables.Count > 0 && unreadTables.Count == 0)
					{
						message = string.Concat("文件未能保存！\r\n原因", tooLargeReason);
					}
					else
					{
						message = string.Concat("文件未能保存！\r\n原因为", emptyReason);
					}
					OpenMessage.ErrorMessags(message);
					return;
				}
				workbook.Save(fileNamePath);
				// Message choice: too-large list only gives the too-large text; unread list only
				// gives the empty text; neither gives plain success. Both non-empty falls to the
				// else branch.
				if (unreadTables.Count <= 0 || tooLargeTables.Count <= 0)
				{
					message = (unreadTables.Count != 0 || tooLargeTables.Count <= 0 ? (unreadTables.Count <= 0 || tooLargeTables.Count != 0 ? string.Concat("文件保存成功！\r\n路径：", fileNamePath) : string.Concat("文件保存成功！以下内容为空未能导出：\r\n", string.Join(",", (string[])unreadTables.ToArray(typeof(string))), "\r\n路径：", fileNamePath)) : string.Concat("文件保存成功！以下内容过大未能导出：\r\n", string.Join(",", (string[])tooLargeTables.ToArray(typeof(string))), "\r\n路径：", fileNamePath));
				}
				else
				{
					message = string.Concat("文件保存成功！以下内容为空未能导出：\r\n", string.Join(",", (string[])unreadTables.ToArray(typeof(string))), "\r\n以下内容过大未能导出：\r\n", string.Join(",", (string[])tooLargeTables.ToArray(typeof(string))), "\r\n路径：", fileNamePath);
				}
				OpenMessage.NormalMessags(message, fileNamePath, false);
				// Only the Excel path forces a collection and closes the form; the CSV path leaves
				// the dialog open.
				GC.Collect();
				this.Close();
			}
		}

		/// <summary>
		/// Applies the 100-table limit before the empty check. Any exception thrown during export
		/// is shown as a message instead of escaping the click handler.
		/// </summary>
		private void 确定_Click(object sender, EventArgs e)
		{
			if (this.listBox1.Items.Count > 100)
			{
				OpenMessage.ErrorMessags("选择数据表数量100个，将会以CSV格式导出！");
				this.radioButton1.Checked = true;
			}
			if (this.listBox1.Items.Count <= 0)
			{
				OpenMessage.ErrorMessags("选择数据表为空！");
				return;
			}
			try
			{
				this.ExcelToDisk();
			}
			catch (Exception exception)
			{
				OpenMessage.ErrorMessags(exception.Message);
			}
		}

		private void 取消_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void textBox1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.find();
			}
		}

		/// <summary>
		/// Needs an exact, case-sensitive match with the typed text. A matching name is checked and
		/// selected, but it reaches listBox1 only after "&gt;".
		/// </summary>
		private void find()
		{
			if (this.textBox1.Text != "")
			{
				for (int i = 0; i < this.checkedListBox1.Items.Count; i++)
				{
					if (this.checkedListBox1.Items[i].ToString() == this.textBox1.Text)
					{
						this.checkedListBox1.SetItemChecked(i, true);
						this.checkedListBox1.SelectedIndex = i;
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the dialog's controls, layout and event wiring. Both format buttons start
		/// unchecked.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(XML));
			this.确定 = new Button();
			this.取消 = new Button();
			this.label1 = new Label();
			this.checkedListBox1 = new CheckedListBox();
			this.label2 = new Label();
			this.listBox1 = new ListBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.button3 = new Button();
			this.textBox1 = new TextBox();
			this.导入模板 = new Button();
			this.导出模板 = new Button();
			this.button4 = new Button();
			this.groupBox1 = new GroupBox();
			this.radioButton2 = new RadioButton();
			this.radioButton1 = new RadioButton();
			this.button5 = new Button();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.确定.BackColor = Color.Lime;
			this.确定.Location = new System.Drawing.Point(303, 350);
			this.确定.Name = "确定";
			this.确定.Size = new System.Drawing.Size(99, 28);
			this.确定.TabIndex = 17;
			this.确定.Text = "确定";
			this.确定.UseVisualStyleBackColor = false;
			this.确定.Click += new EventHandler(this.确定_Click);
			this.取消.Location = new System.Drawing.Point(429, 350);
			this.取消.Name = "取消";
			this.取消.Size = new System.Drawing.Size(99, 27);
			this.取消.TabIndex = 19;
			this.取消.Text = "取消";
			this.取消.UseVisualStyleBackColor = true;
			this.取消.Click += new EventHandler(this.取消_Click);
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label1.ForeColor = Color.Blue;
			this.label1.Location = new System.Drawing.Point(298, 62);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 20;
			this.label1.Text = "已选数据表: ";
			this.checkedListBox1.BorderStyle = BorderStyle.FixedSingle;
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.FormattingEnabled = true;
			this.checkedListBox1.ImeMode = ImeMode.NoControl;
			this.checkedListBox1.Location = new System.Drawing.Point(12, 83);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(248, 258);
			this.checkedListBox1.TabIndex = 21;
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label2.ForeColor = Color.Blue;
			this.label2.Location = new System.Drawing.Point(14, 62);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(264, 16);
			this.label2.TabIndex = 22;
			this.label2.Text = "数据表:(选择数据表不能超过100个)";
			this.listBox1.BorderStyle = BorderStyle.FixedSingle;
			this.listBox1.FormattingEnabled = true;
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new System.Drawing.Point(301, 85);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(230, 254);
			this.listBox1.TabIndex = 14;
			this.listBox1.MouseDoubleClick += new MouseEventHandler(this.listBox1_MouseDoubleClick);
			this.button1.Location = new System.Drawing.Point(264, 155);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(31, 23);
			this.button1.TabIndex = 24;
			this.button1.Text = ">";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			this.button2.Location = new System.Drawing.Point(264, 198);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(31, 23);
			this.button2.TabIndex = 25;
			this.button2.Text = "<";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.button2_Click);
			this.button3.Location = new System.Drawing.Point(190, 36);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(75, 23);
			this.button3.TabIndex = 26;
			this.button3.Text = "查找";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new EventHandler(this.button3_Click);
			this.textBox1.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.textBox1.AutoCompleteSource = AutoCompleteSource.CustomSource;
			this.textBox1.Location = new System.Drawing.Point(17, 38);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(152, 21);
			this.textBox1.TabIndex = 27;
			this.textBox1.KeyDown += new KeyEventHandler(this.textBox1_KeyDown);
			this.导入模板.Location = new System.Drawing.Point(146, 9);
			this.导入模板.Name = "导入模板";
			this.导入模板.Size = new System.Drawing.Size(119, 23);
			this.导入模板.TabIndex = 28;
			this.导入模板.Text = "导入模板";
			this.导入模板.UseVisualStyleBackColor = true;
			this.导入模板.Click += new EventHandler(this.导入模板_Click);
			this.导出模板.Location = new System.Drawing.Point(17, 9);
			this.导出模板.Name = "导出模板";
			this.导出模板.Size = new System.Drawing.Size(105, 23);
			this.导出模板.TabIndex = 29;
			this.导出模板.Text = "导出模板";
			this.导出模板.UseVisualStyleBackColor = true;
			this.导出模板.Click += new EventHandler(this.导出模板_Click);
			this.button4.Location = new System.Drawing.Point(265, 103);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(31, 43);
			this.button4.TabIndex = 30;
			this.button4.Text = "常用";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new EventHandler(this.button4_Click);
			this.groupBox1.Controls.Add(this.radioButton2);
			this.groupBox1.Controls.Add(this.radioButton1);
			this.groupBox1.Location = new System.Drawing.Point(301, 9);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(230, 48);
			this.groupBox1.TabIndex = 31;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "导出数据类型";
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(148, 25);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(53, 16);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.TabStop = true;
			this.radioButton2.Text = "Excel";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton1.AutoSize = true;
			this.radioButton1.Location = new System.Drawing.Point(28, 25);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(41, 16);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "CSV";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.button5.Location = new System.Drawing.Point(266, 239);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(29, 100);
			this.button5.TabIndex = 32;
			this.button5.Text = "保存为常用";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new EventHandler(this.button5_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(540, 385);
			base.Controls.Add(this.button5);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.button4);
			base.Controls.Add(this.导出模板);
			base.Controls.Add(this.导入模板);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.button3);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.checkedListBox1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.取消);
			base.Controls.Add(this.确定);
			base.Controls.Add(this.listBox1);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "XML";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "导出选择";
			base.Load += new EventHandler(this.XML_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
