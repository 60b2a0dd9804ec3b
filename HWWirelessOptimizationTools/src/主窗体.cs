/*
 * Main window whose menus each start one task through helper classes such as ADVANCED, SQLite,
 * DSPorLST and ExcelExt. The neighbour-cell queries work on the upper grid, which has nine fixed
 * columns. Any result table is loaded into the lower grid through 显示结果, and 导出结果 writes whatever
 * that lower grid then holds to an .xlsx file the user picks. All template exports share 模板导出,
 * which asks for a path, runs the given export and reports the outcome.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HWWirelessOptimizationTools.Properties;

namespace HWWirelessOptimizationTools
{
    /// <summary>
    /// 主窗体：菜单启动各项功能，上方表格为邻区数据，下方表格为结果
    /// </summary>
    public class 主窗体 : Form
    {
        /// <summary>
        /// 工参工作空间数据库路径
        /// </summary>
        public static string other_path = Path.Combine(Application.StartupPath, "工作空间.db");

        /// <summary>
        /// 错误信息
        /// </summary>
        public static string Eption;

        /// <summary>
        /// Stays empty because no component is added to it, but Dispose still releases it.
        /// </summary>
        private IContainer components;

        private MenuStrip menuStrip1;

        private DataGridView dataGridView1;

        private DataGridView dataGridView2;

        public 主窗体()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Each menu handler only forwards to one helper with the right grid or template export.
        /// </summary>
        private void 工参模板_Click(object sender, EventArgs e)
        {
            this.模板导出("工参模板", ExcelExt.PrintTemplates.快捷脚本导出模板);
        }

        private void 导入工参_Click(object sender, EventArgs e)
        {
            ADVANCED.导入模板_工参表();
        }

        private void 清空工参_Click(object sender, EventArgs e)
        {
            // No message appears when the clear reports failure.
            if (SQLite.清除数据库表内容(other_path))
            {
                OpenMessage.Messags("工参数据已清空！");
            }
        }

        private void 导出数据表_Click(object sender, EventArgs e)
        {
            new XML(other_path).ShowDialog(this);
        }

        private void TD_TD添加邻区_Click(object sender, EventArgs e)
        {
            ADVANCED.添加邻区_TD_TD查询(this.dataGridView1);
        }

        private void TD_GSM添加邻区_Click(object sender, EventArgs e)
        {
            ADVANCED.添加邻区_TD_GSM查询(this.dataGridView1);
        }

        private void TD_TD删除邻区_Click(object sender, EventArgs e)
        {
            ADVANCED.删除邻区_TD_TD查询(this.dataGridView1);
        }

        private void TD_GSM删除邻区_Click(object sender, EventArgs e)
        {
            ADVANCED.删除邻区_TD_GSM查询(this.dataGridView1);
        }

        private void S333模板_Click(object sender, EventArgs e)
        {
            this.模板导出("S333配置模板", ExcelExt.PrintTemplates.S333基站配置导出);
        }

        private void S333配置_Click(object sender, EventArgs e)
        {
            // Reset to null first, so a cancelled or failed import leaves null, and 显示结果 keeps the
            // current grid instead of showing the previous run's table again.
            ADVANCED.S333Table = null;
            ADVANCED.S333基站配置导入();
            this.显示结果(ADVANCED.S333Table);
        }

        private void 经纬度模板_Click(object sender, EventArgs e)
        {
            this.模板导出("经纬度配置模板", ExcelExt.PrintTemplates.经纬度距离计算多站模板导出);
        }

        private void 经纬度计算_Click(object sender, EventArgs e)
        {
            ADVANCED.DistanceTable = null;
            ADVANCED.经纬度距离计算多站模板导入();
            this.显示结果(ADVANCED.DistanceTable);
        }

        private void 外部数据核查模板_Click(object sender, EventArgs e)
        {
            this.模板导出("外部数据核查模板", ExcelExt.PrintTemplates.外部数据核查模板);
        }

        private void PRB干扰分析_Click(object sender, EventArgs e)
        {
            new PRBanalysis().Show(this);
        }

        private void 告警导入_Click(object sender, EventArgs e)
        {
            DSPorLST dsp = new DSPorLST();
            // ALM must be filled with these two tables before LST_ALMAF runs. Index 0 (alarms)
            // goes to the lower grid and index 1 (disconnected elements) goes to a separate
            // window.
            dsp.ALM = new DataTable[] { new DataTable("告警"), new DataTable("断链网元") };
            dsp.LST_ALMAF();
            this.显示结果(dsp.ALM[0]);
            Form form = new Form();
            form.Text = "断链网元";
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            form.Controls.Add(grid);
            DateGVExt.DataGridViewLoad(grid, dsp.ALM[1]);
            form.Show(this);
        }

        private void DSP_TCELL_Click(object sender, EventArgs e)
        {
            DSPorLST dsp = new DSPorLST();
            dsp.DSP_TCELL();
            DataTable dt = new DataTable("DSP TCELL");
            // Row 0 of CELL_T holds the headers, read until the first null or the array's width;
            // e.g. with headers in columns 0 to 4 and null at 5, five columns are made.
            for (int j = 0; j < dsp.CELL_T.GetLength(1) && dsp.CELL_T[0, j] != null; j++)
            {
                dt.Columns.Add(dsp.CELL_T[0, j]);
            }
            // Rows 1 to k-1 are data, so k counts the header row too; k = 3 gives two rows. Only
            // as many columns as there are headers are copied.
            for (int i = 1; i < dsp.k; i++)
            {
                DataRow row = dt.NewRow();
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    row[j] = dsp.CELL_T[i, j];
                }
                dt.Rows.Add(row);
            }
            this.显示结果(dt);
        }

        private void 导出结果_Click(object sender, EventArgs e)
        {
            string filename = fileDialog.SetFileName("导出结果", true);
            if (filename == null)
            {
                return;
            }
            // Eption receives the export's error text through the out argument and is shown if the
            // export fails.
            if (ExcelExt.PrintExcel.oneFileToDisk(DataToXml.GetDgvToTable(this.dataGridView2, "导出结果"), filename, out Eption))
            {
                OpenMessage.NormalMessags("导出成功！\r\n路径：" + filename, filename, false);
                return;
            }
            OpenMessage.ErrorMessags(Eption);
        }

        /// <summary>
        /// 模板导出到所选路径
        /// </summary>
        private void 模板导出(string name, Func<string, bool> export)
        {
            string filename = fileDialog.SetFileName(name, true);
            if (filename == null)
            {
                return;
            }
            if (export(filename))
            {
                OpenMessage.NormalMessags("导出成功！\r\n路径：" + filename, filename, false);
                return;
            }
            OpenMessage.ErrorMessags("错误,请重试！");
        }

        private void 显示结果(DataTable dt)
        {
            // A null table leaves the lower grid showing its earlier contents.
            if (dt != null)
            {
                DateGVExt.DataGridViewLoad(this.dataGridView2, dt);
            }
        }

        private ToolStripMenuItem 菜单(ToolStripItemCollection items, string text, Image image, EventHandler click)
        {
            // The item is returned so that a top-level menu, created with a null click handler,
            // can hand back its DropDownItems for submenus.
            ToolStripMenuItem item = new ToolStripMenuItem(text, image, click);
            items.Add(item);
            return item;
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
        /// The lower grid is added first and the menu last. Docking runs from the last control
        /// added, so the menu takes the top, the 240-pixel upper grid sits below it, and the lower
        /// grid fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.menuStrip1 = new MenuStrip();
            this.dataGridView1 = new DataGridView();
            this.dataGridView2 = new DataGridView();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            ((ISupportInitialize)this.dataGridView2).BeginInit();
            base.SuspendLayout();
            ToolStripItemCollection 工参 = this.菜单(this.menuStrip1.Items, "工参", Resources.LTE工参, null).DropDownItems;
            this.菜单(工参, "工参模板", Resources.LTE工参, this.工参模板_Click);
            this.菜单(工参, "导入工参", Resources.LTE工参, this.导入工参_Click);
            this.菜单(工参, "清空工参", Resources.数据删除, this.清空工参_Click);
            this.菜单(工参, "导出数据表", Resources.LTE导出, this.导出数据表_Click);
            ToolStripItemCollection 邻区 = this.菜单(this.menuStrip1.Items, "邻区规划", Resources.邻区规划, null).DropDownItems;
            this.菜单(邻区, "TD-TD 添加邻区", Resources.邻区规划, this.TD_TD添加邻区_Click);
            this.菜单(邻区, "TD-GSM 添加邻区", Resources.邻区规划, this.TD_GSM添加邻区_Click);
            this.菜单(邻区, "TD-TD 删除邻区", Resources.数据删除, this.TD_TD删除邻区_Click);
            this.菜单(邻区, "TD-GSM 删除邻区", Resources.数据删除, this.TD_GSM删除邻区_Click);
            ToolStripItemCollection 数据 = this.菜单(this.menuStrip1.Items, "数据制作", Resources.数据制作, null).DropDownItems;
            this.菜单(数据, "S333模板", Resources.数据制作, this.S333模板_Click);
            this.菜单(数据, "S333配置", Resources.算法实现, this.S333配置_Click);
            this.菜单(数据, "经纬度模板", Resources.数据制作, this.经纬度模板_Click);
            this.菜单(数据, "经纬度计算", Resources.算法实现, this.经纬度计算_Click);
            this.菜单(数据, "外部数据核查模板", Resources.数据制作, this.外部数据核查模板_Click);
            ToolStripItemCollection 干扰 = this.菜单(this.menuStrip1.Items, "干扰分析", Resources.干扰分析, null).DropDownItems;
            this.菜单(干扰, "LTE干扰分析(PRB)", Resources.干扰分析, this.PRB干扰分析_Click);
            ToolStripItemCollection 告警 = this.菜单(this.menuStrip1.Items, "告警", Resources.告警, null).DropDownItems;
            this.菜单(告警, "告警导入", Resources.告警, this.告警导入_Click);
            this.菜单(告警, "DSP TCELL", Resources.MML整理, this.DSP_TCELL_Click);
            this.菜单(this.menuStrip1.Items, "导出结果", Resources.LTE导出, this.导出结果_Click);
            this.menuStrip1.Name = "menuStrip1";
            this.dataGridView1.Dock = DockStyle.Top;
            this.dataGridView1.Height = 240;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Columns.Add("RNCID", "RNCID");
            this.dataGridView1.Columns.Add("CELLID", "CELLID");
            this.dataGridView1.Columns.Add("CELLNAME", "小区名称");
            this.dataGridView1.Columns.Add("NRNCID", "邻区RNCID/LAC");
            this.dataGridView1.Columns.Add("NCELLID", "邻区CELLID/CI");
            this.dataGridView1.Columns.Add("NCELLNAME", "邻区名称");
            this.dataGridView1.Columns.Add("MML1", "邻区脚本");
            this.dataGridView1.Columns.Add("MML2", "反向邻区脚本");
            this.dataGridView1.Columns.Add("MML3", "外部小区脚本");
            this.dataGridView2.Dock = DockStyle.Fill;
            this.dataGridView2.Name = "dataGridView2";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(900, 600);
            base.Controls.Add(this.dataGridView2);
            base.Controls.Add(this.dataGridView1);
            base.Controls.Add(this.menuStrip1);
            base.MainMenuStrip = this.menuStrip1;
            base.Icon = Icon.FromHandle(Resources.无线.GetHicon());
            base.Name = "主窗体";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "华为集成工具";
            ((ISupportInitialize)this.dataGridView1).EndInit();
            ((ISupportInitialize)this.dataGridView2).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
