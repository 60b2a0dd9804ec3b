/*
 * A Windows Forms dialog that reads PRB measurement rows from an .xlsx file, analyses each row
 * with the static PRBanalysisclass helpers and saves a result table to Excel. button1 puts the
 * chosen path into textBox1. button2 writes a blank template whose columns match what the analysis
 * reads. button3 reads the file, parses the six threshold text boxes into fields through inittxt,
 * fills one result row per input row, then asks for an output name. The threshold fields are
 * shared by button3_Click and GetPriorityString, so inittxt must succeed before any priority is
 * computed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using HWWirelessOptimizationTools.类库;

namespace HWWirelessOptimizationTools
{
    public class PRBanalysis : Form
    {
        /// <summary>
        /// Thresholds parsed from the form's text boxes by inittxt. InterferenceSS drives the
        /// per-row counts, and the other five are read only by GetPriorityString.
        /// </summary>
        private double InterferenceSS, HighPrioritySS, MidPrioritySS, MidPrbCnt, LowPrioritySS, LowPrbCnt;

        public PRBanalysis()
        {
            InitializeComponent();
            // The status label and progress bar stay hidden until button3_Click shows them for the
            // row loop, and it hides them again when the loop ends.
            label4.Visible = false;
            progressBar1.Visible = false;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            textBox1.ReadOnly = false;
            OpenFileDialog openfiledialog1 = new OpenFileDialog();
            openfiledialog1.Filter = "(EXCEL2007-2010版本)|*.xlsx";
            openfiledialog1.FileName = "";
            if (openfiledialog1.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = openfiledialog1.FileName;
            }
            // A cancelled dialog leaves the earlier text in place, so a path chosen before remains
            // and the box becomes read-only again. An empty box stays editable.
            if (textBox1.Text == string.Empty)
            {
                textBox1.ReadOnly = false;
                return;
            }
            else
            {
                textBox1.ReadOnly = true;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel|*.xlsx";
            if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            
            Aspose.Cells.Workbook wk = new Aspose.Cells.Workbook();
            Aspose.Cells.Worksheet worksheet = wk.Worksheets[0];
            worksheet.Name = "干扰分析模板";
            Aspose.Cells.Cells cells = worksheet.Cells;

            cells[0, 0].PutValue("时间");
            cells[0, 1].PutValue("网元名称");

            // Column 0 is the time and column 1 the element name, matching dr[0] and dr[1] in
            // button3_Click. Columns 2 to 101 get headers PRB0 to PRB99, giving 102 columns in
            // all.
            for (int i = 0; i < 100; i++)
            {
                cells[0, i + 2].PutValue("PRB" + i);
            }
            wk.Save(saveFileDialog.FileName);
            MessageBox.Show("导出模板完毕！");
            return;            
        }

        private void button3_Click(object sender, EventArgs e)
        {            
            DataTable dtPrb;
            DataTable dt;
            try
            {
                // The data is read from sheet index 0. A failure here aborts before the progress
                // bar or the thresholds are touched.
                dtPrb = ExcelExt.GetDate.ReadExcel(textBox1.Text, 0);
                dt = PRBanalysisclass.DTAnalysisInit();//生成分析结果列名
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取文件错误！\r\n" + ex.Message);
                return;
            }
            // cnt is assigned to Value before it is incremented, so with 3 rows the bar takes the
            // values 1, 2 and 3 and ends exactly at Maximum.
            progressBar1.Minimum = 1;
            progressBar1.Maximum = dtPrb.Rows.Count;
            int cnt = 1;

            // Thresholds are parsed with the current culture on every run. An empty or
            // non-numeric entry stops the analysis with a message.
            try
            {
                inittxt();
            }
            catch (Exception ex)
            {
                MessageBox.Show("分析参数错误！\r\n" + ex.Message);
                return;
            }

            progressBar1.Visible = true;
            label4.Visible = true;
            
            // Each input row appends exactly one result row, and `dt.Rows.Count - 1` always
            // addresses that newest row.
            foreach (DataRow dr in dtPrb.Rows)
            {
                try
                {
                    label4.Text = string.Format("正在分析：{0}", dr[1].ToString());
                    progressBar1.Value = cnt;
                    dt.Rows.Add();
                    dt.Rows[dt.Rows.Count - 1][0] = dr[0].ToString(); //时间
                    dt.Rows[dt.Rows.Count - 1][1] = dr[1]; //小区名
                    cnt++;

                    // A null array means the row has no usable PRB values. Only columns 0, 1 and 6
                    // are filled, and the loop moves on.
                    PRBanalysisclass.PrbArray = PRBanalysisclass.array(dr);
                    if (PRBanalysisclass.PrbArray == null)
                    {
                        dt.Rows[dt.Rows.Count - 1][6] = "未能发现有效数据";
                        continue;
                    }
                    double[] PRB = PRBanalysisclass.PrbArray;

                    double avgSS = PRBanalysisclass.AVGPRB(PRB);
                    dt.Rows[dt.Rows.Count - 1][2] = avgSS; //平均电平
                    dt.Rows[dt.Rows.Count - 1][3] = PRBanalysisclass.MaxPRB(PRB);//最大电平
                    // The count at the form's interference level is kept in InterferenceSSCnt,
                    // because the same value decides column 6 and the priority branch below.
                    PRBanalysisclass.InterferenceSSCnt = PRBanalysisclass.CountPRB(PRB, InterferenceSS);
                    dt.Rows[dt.Rows.Count - 1][4] = PRBanalysisclass.InterferenceSSCnt; //干扰点数
                    dt.Rows[dt.Rows.Count - 1][5] = PRBanalysisclass.PrbInterDJ(PRB); //干扰等级

                    dt.Rows[dt.Rows.Count - 1][6] = PRBanalysisclass.InterferenceSSCnt > 0 ? "是" : "否"; //是否干扰
                    
                    // Column 7 is read from PrbInterLev immediately after PrbInterDJ has been
                    // called for this row.
                    dt.Rows[dt.Rows.Count - 1][7] = PRBanalysisclass.PrbInterLev; //土壤噪声等级 
                    PRBanalysisclass.ContinueSSList = PRBanalysisclass.getContinueSSList(PRB, InterferenceSS);//当前干扰电平下干扰点的最大频域连续长度及起始PRB,起始值，连续结束值               
                    #region 标准差与干扰点统计                  
                    PRBanalysisclass.PSTDEV = PRBanalysisclass.Stdev(PRB); //全频段标准差(PSTDEV)
                    PRBanalysisclass.PSTDEV6 = PRBanalysisclass.GetStepArrStdev(PRB, 6); //步长等分6次后各个子频段标准差(PSTDEV6)的平均值
                    PRBanalysisclass.Pstdev6Arr = PRBanalysisclass.GetStepArrStdevResult(PRB, 6); //步长等分6次后各个子频段标准差(PSTDEV6)
                    PRBanalysisclass.PSTDEV20 = PRBanalysisclass.GetStepArrStdev(PRB, 20); //步长等分20次后各个子频段标准差(PSTDEV20)的平均值
                    PRBanalysisclass.Pstdev20Arr = PRBanalysisclass.GetStepArrStdevResult(PRB, 20); //步长等分20次后各个子频段标准差(PSTDEV20)
                    // These counts use fixed levels from -105 to -85 in steps of 5 and ignore the
                    // form's thresholds.
                    dt.Rows[dt.Rows.Count - 1][13] = PRBanalysisclass.CountPRB(PRB, -105); //-105以上干扰点个数
                    dt.Rows[dt.Rows.Count - 1][14] = PRBanalysisclass.CountPRB(PRB, -100); //-100以上干扰点个数
                    dt.Rows[dt.Rows.Count - 1][15] = PRBanalysisclass.CountPRB(PRB, -95); //-95以上干扰点个数
                    dt.Rows[dt.Rows.Count - 1][16] = PRBanalysisclass.CountPRB(PRB, -90); //-90以上干扰点个数
                    dt.Rows[dt.Rows.Count - 1][17] = PRBanalysisclass.CountPRB(PRB, -85);//-85以上干扰点个数
                    // Columns 8 onward are written only when at least one point reaches
                    // InterferenceSS. Otherwise they stay empty. Item 0 of ArrInterType goes to
                    // column 9 and item k goes to column 9 + k.
                    if (PRBanalysisclass.InterferenceSSCnt > 0)
                    {
                        dt.Rows[dt.Rows.Count - 1][8] = GetPriorityString(avgSS, PRBanalysisclass.InterferenceSSCnt);//干扰优先级
                        ArrayList ArrInterType = PRBanalysisclass.GetInterTypeByStdev(PRB, InterferenceSS);
                        dt.Rows[dt.Rows.Count - 1][9] = ArrInterType[0];//波峰波谷极差(PPV)
                        for (int rowsxh = 1; rowsxh < ArrInterType.Count; rowsxh++)
                        {
                            dt.Rows[dt.Rows.Count - 1][9 + rowsxh] = ArrInterType[rowsxh];
                        }                        
                    }                    
                    #endregion
                }
                catch (Exception ex)
                {
                    // Any exception inside a row writes its message into column 9 of the last
                    // result row, and the loop carries on with the next input row.
                    dt.Rows[dt.Rows.Count - 1][9] = ex.Message;                    
                }
            }
            label4.Visible = false;
            progressBar1.Visible = false;
            MessageBox.Show("分析完成！");
            // If no output name is returned, the results just computed are not saved.
            string filename = fileDialog.SetFileName("LTE干扰分析(PRB)", true);
            if (filename == null)
            {
                return; 
            }
            ExcelExt.PrintExcel.oneFileToDisk(dt, filename, out 主窗体.Eption);  
        }
        /// <summary>
        /// 参数更新
        /// </summary>
        private void inittxt()
        {
            // The boxes are parsed in this order. If a later box fails, the earlier fields have
            // already changed, but button3_Click then returns before using any of them.
            InterferenceSS = double.Parse(txtInterfeSS.Text);
            HighPrioritySS = double.Parse(txtHighPrioritySS.Text);
            MidPrioritySS = double.Parse(txtMidPrioritySS.Text);
            MidPrbCnt = double.Parse(txtMidPrbCnt.Text);
            LowPrioritySS = double.Parse(txtLowPrioritySS.Text);
            LowPrbCnt = double.Parse(txtLowPrbCnt.Text);
        }
        /// <summary>
        /// 设置优先级
        /// </summary>
        /// <param name="avgSS"></param>
        /// <param name="rbCnt"></param>
        /// <returns></returns>
        public string GetPriorityString(double avgSS, double rbCnt)
        {
            // With the form's defaults, where all three levels are -105, any average at or above
            // -105 yields 高. The 中 and 低 branches are then reached only with an average below
            // -105, which fails their own level checks, so the defaults give either 高 or an empty
            // string.
            string result = "";

            // Rules are checked in order, as the form states them: average at or above
            // HighPrioritySS gives 高, else average at or above MidPrioritySS with a count of at
            // least MidPrbCnt gives 中, else average at or above LowPrioritySS with a count of at
            // least LowPrbCnt gives 低. Otherwise the result is an empty string.
            if (avgSS >= HighPrioritySS)
            {
                result = "高";
            }
            else if (avgSS >= MidPrioritySS && rbCnt >= MidPrbCnt)
            {
                result = "中";
            }
            else if (avgSS >= LowPrioritySS && rbCnt >= LowPrbCnt)
            {
                result = "低";
            }
            return result;
        }

        /// <summary>
        /// InitializeComponent never assigns this, so Dispose skips it while it stays null.
        /// </summary>
        private IContainer components = null;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button button1;
        private TextBox textBox1;
        private Label label1;
        private ProgressBar progressBar1;
        private Label label16;
        private TextBox txtLowPrbCnt;
        private Label label17;
        private Label label18;
        private TextBox txtMidPrbCnt;
        private Label label19;
        private Label label14;
        private TextBox txtLowPrioritySS;
        private Label label15;
        private Label label12;
        private TextBox txtMidPrioritySS;
        private Label label13;
        private Label label10;
        private TextBox txtHighPrioritySS;
        private Label label11;
        private Label label3;
        private TextBox txtInterfeSS;
        private Label label2;
        private Button button2;
        private Button button3;
        private Label label4;

        /// <summary>
        /// The designer's container is disposed only on an explicit dispose. The base Form then
        /// releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default thresholds to -105 dBm for interference and for all three priority
        /// levels, with counts of 20 for medium and 25 for low. It also wires the three buttons to
        /// their click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PRBanalysis));
            this.groupBox1 = new GroupBox();
            this.label16 = new Label();
            this.txtLowPrbCnt = new TextBox();
            this.label17 = new Label();
            this.label18 = new Label();
            this.txtMidPrbCnt = new TextBox();
            this.label19 = new Label();
            this.label14 = new Label();
            this.txtLowPrioritySS = new TextBox();
            this.label15 = new Label();
            this.label12 = new Label();
            this.txtMidPrioritySS = new TextBox();
            this.label13 = new Label();
            this.label10 = new Label();
            this.txtHighPrioritySS = new TextBox();
            this.label11 = new Label();
            this.label3 = new Label();
            this.txtInterfeSS = new TextBox();
            this.label2 = new Label();
            this.groupBox2 = new GroupBox();
            this.button3 = new Button();
            this.button2 = new Button();
            this.button1 = new Button();
            this.textBox1 = new TextBox();
            this.label1 = new Label();
            this.progressBar1 = new ProgressBar();
            this.label4 = new Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.txtLowPrbCnt);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.txtMidPrbCnt);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.txtLowPrioritySS);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtMidPrioritySS);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtHighPrioritySS);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtInterfeSS);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new Point(13, 64);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(542, 173);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "分析参数";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(516, 147);
            this.label16.Name = "label16";
            this.label16.Size = new Size(17, 12);
            this.label16.TabIndex = 26;
            this.label16.Text = "个";
            // 
            // txtLowPrbCnt
            // 
            this.txtLowPrbCnt.Location = new Point(410, 140);
            this.txtLowPrbCnt.Name = "txtLowPrbCnt";
            this.txtLowPrbCnt.Size = new Size(100, 21);
            this.txtLowPrbCnt.TabIndex = 25;
            this.txtLowPrbCnt.Text = "25";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(332, 147);
            this.label17.Name = "label17";
            this.label17.Size = new Size(77, 12);
            this.label17.TabIndex = 24;
            this.label17.Text = "且干扰大于：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(516, 109);
            this.label18.Name = "label18";
            this.label18.Size = new Size(17, 12);
            this.label18.TabIndex = 23;
            this.label18.Text = "个";
            // 
            // txtMidPrbCnt
            // 
            this.txtMidPrbCnt.Location = new Point(410, 102);
            this.txtMidPrbCnt.Name = "txtMidPrbCnt";
            this.txtMidPrbCnt.Size = new Size(100, 21);
            this.txtMidPrbCnt.TabIndex = 22;
            this.txtMidPrbCnt.Text = "20";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(331, 109);
            this.label19.Name = "label19";
            this.label19.Size = new Size(77, 12);
            this.label19.TabIndex = 21;
            this.label19.Text = "且干扰大于：";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(291, 150);
            this.label14.Name = "label14";
            this.label14.Size = new Size(23, 12);
            this.label14.TabIndex = 20;
            this.label14.Text = "dBm";
            // 
            // txtLowPrioritySS
            // 
            this.txtLowPrioritySS.Location = new Point(185, 143);
            this.txtLowPrioritySS.Name = "txtLowPrioritySS";
            this.txtLowPrioritySS.Size = new Size(100, 21);
            this.txtLowPrioritySS.TabIndex = 19;
            this.txtLowPrioritySS.Text = "-105";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(6, 143);
            this.label15.Name = "label15";
            this.label15.Size = new Size(173, 12);
            this.label15.TabIndex = 18;
            this.label15.Text = "低优先级(平均电平大于等于)：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(291, 109);
            this.label12.Name = "label12";
            this.label12.Size = new Size(23, 12);
            this.label12.TabIndex = 17;
            this.label12.Text = "dBm";
            // 
            // txtMidPrioritySS
            // 
            this.txtMidPrioritySS.Location = new Point(185, 102);
            this.txtMidPrioritySS.Name = "txtMidPrioritySS";
            this.txtMidPrioritySS.Size = new Size(100, 21);
            this.txtMidPrioritySS.TabIndex = 16;
            this.txtMidPrioritySS.Text = "-105";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(6, 102);
            this.label13.Name = "label13";
            this.label13.Size = new Size(173, 12);
            this.label13.TabIndex = 15;
            this.label13.Text = "中优先级(平均电平大于等于)：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(291, 67);
            this.label10.Name = "label10";
            this.label10.Size = new Size(23, 12);
            this.label10.TabIndex = 14;
            this.label10.Text = "dBm";
            // 
            // txtHighPrioritySS
            // 
            this.txtHighPrioritySS.Location = new Point(185, 60);
            this.txtHighPrioritySS.Name = "txtHighPrioritySS";
            this.txtHighPrioritySS.Size = new Size(100, 21);
            this.txtHighPrioritySS.TabIndex = 13;
            this.txtHighPrioritySS.Text = "-105";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(6, 65);
            this.label11.Name = "label11";
            this.label11.Size = new Size(173, 12);
            this.label11.TabIndex = 12;
            this.label11.Text = "高优先级(平均电平大于等于)：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(225, 27);
            this.label3.Name = "label3";
            this.label3.Size = new Size(23, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "dBm";
            // 
            // txtInterfeSS
            // 
            this.txtInterfeSS.Location = new Point(119, 20);
            this.txtInterfeSS.Name = "txtInterfeSS";
            this.txtInterfeSS.Size = new Size(100, 21);
            this.txtInterfeSS.TabIndex = 1;
            this.txtInterfeSS.Text = "-105";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(7, 26);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "干扰电平：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button3);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new Point(13, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(542, 46);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "数据选择";
            // 
            // button3
            // 
            this.button3.Location = new Point(445, 16);
            this.button3.Name = "button3";
            this.button3.Size = new Size(70, 23);
            this.button3.TabIndex = 4;
            this.button3.Text = "开始分析";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(369, 16);
            this.button2.Name = "button2";
            this.button2.Size = new Size(70, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "模板";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new Point(293, 16);
            this.button1.Name = "button1";
            this.button1.Size = new Size(70, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "选择文件";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.ImeMode = ImeMode.NoControl;
            this.textBox1.Location = new Point(68, 16);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(217, 21);
            this.textBox1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 21);
            this.label1.Name = "label1";
            this.label1.Size = new Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "数据文件:";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(13, 257);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(541, 10);
            this.progressBar1.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(15, 241);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "开始分析";
            // 
            // PRBanalysis
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(563, 274);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PRBanalysis";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "LTE-干扰分析(PRB)";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
