/*
 * Scores and classifies uplink PRB interference for one record at a time. A record's numeric
 * columns are read into a series, and PrbInterDJ buckets the values into five level bands to get a
 * weighted score and a text grade. Helpers compute the average, maximum and count over a
 * threshold, population standard deviations over fixed windows, the lengths of runs above a
 * threshold, and the correlation with a stored reference series. GetInterTypeByStdev then walks an
 * ordered rule chain to name an interference type. It takes most of its inputs from shared static
 * fields, which must be assigned before it is called; each assignment replaces the previous
 * record's values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Microsoft.VisualBasic;


namespace HWWirelessOptimizationTools
{
    //自动诊断类
    public static class PRBanalysisclass
    {
        /// <summary>
        /// Five band counts, replaced by PrbInterDJ on every call: below -116, [-116,-110),
        /// [-110,-100), [-100,-90) and [-90,-50).
        /// </summary>
        public static decimal[] PrbInterLevel = new decimal[5];
        /// <summary>
        /// Series read by GetInterTypeByStdev, where only element 0 is compared against the
        /// interference threshold.
        /// </summary>
        public static double[] PrbArray;
        /// <summary>
        /// Passed to IsSystemInternalIni, which needs at least 4 entries; element 0 also selects
        /// the FDD subtype.
        /// </summary>
        public static double[] Pstdev6Arr;
        public static double[] Pstdev20Arr;
        /// <summary>
        /// PSTDEV, PSTDEV6 and PSTDEV20 are compared against the fixed limits 1, 1.2, 2 and 7 in
        /// GetInterTypeByStdev.
        /// </summary>
        public static double PSTDEV;
        public static double PSTDEV6;
        public static double PSTDEV20;
        /// <summary>
        /// Caps the comparison window at 20 and gates the wideband branch (over 80) and the
        /// spurious branch (over 4).
        /// </summary>
        public static int InterferenceSSCnt;
        /// <summary>
        /// Run lengths in the getContinueSSList format; the TDS, DCS1800 and harmonic branches read
        /// them.
        /// </summary>
        public static List<int> ContinueSSList;
        /// <summary>
        /// A fixed 100-entry reference series; GetInterTypeByStdev correlates a centred slice of it
        /// with the record's series.
        /// </summary>
        public static double[] dblArrType5 = new double[100] { -114.23,-114.33,-114.88,-114.13,-114.03,-114.88,-106.13,-117.17,-117.36,-114.61,-114.48,-116.01,-111.03,-117.04,-117.34,
-117.52,-117.53,-117.5,-117.56,-117.63,-117.72,-117.89,-117.92,-117.96,-117.9,-117.91,
-117.8,-117.89,-117.98,-118.04,-118,-117.96,-117.98,-118.12,-118.21,-118.26,-118.22,
-118.17,-118.11,-118.16,-118.23,-118.3,-118.33,-118.3,-118.23,-118.22,-118.31,-96.39,
-97.44,-112.44,-113.4,-118.32,-118.18,-118.25,-118.38,-118.42,-118.41,-118.34,-118.28,
-118.31,-118.37,-118.45,-118.49,-118.44,-118.38,-118.42,-118.45,-118.54,-118.62,-118.61,
-118.56,-118.48,-118.51,-118.58,-118.66,-118.71,-118.67,-118.61,-118.57,-118.59,-118.69,
-118.76,-118.75,-118.7,-118.63,-118.59,-118.68,-118.78,-118.72,-118.82,-118.74,-106.68,
-118.68,-118.78,-118.87,-118.43,-118.41,-118.27,-118.33,-118.21 };

        /// <summary>
        /// 每条记录PRB序列
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static double[] array(DataRow dr)
        {
            List<double> arr = new List<double>();
            try
            {
                // Columns 2 to 101 supply at most 100 values; blank or non-numeric cells are
                // skipped, so the result can be shorter and its positions no longer line up with
                // the columns.
                for (int i = 2; i < 102; i++)
                {
                    double ss = 0;
                    if (!string.IsNullOrEmpty(dr[i].ToString()) && double.TryParse(dr[i].ToString(), out ss))
                    {
                        arr.Add(double.Parse(dr[i].ToString()));
                    }
                }
            }
            catch
            {
                // Any exception, such as the row having fewer than 102 columns, returns the values
                // parsed so far instead of propagating.
                return arr.ToArray();
            }
            
            if (arr.Count > 0)
            {
                return arr.ToArray();
            }
            else
            {
                // Null rather than an empty array when nothing parsed, so callers must check
                // before using the result.
                return null;
            }
        }
        /// <summary>
        /// Grade text written by PrbInterDJ; a score outside every range leaves the previous
        /// record's grade in place.
        /// </summary>
        public static string PrbInterLev;
        /// <summary>
        /// 底噪平均电平
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public static decimal PrbInterDJ(double[] arr)
        {
            
            decimal ret = new decimal(0);
            // A new array each call, so the band counts never carry over between records.
            PrbInterLevel = new Decimal[5];
            foreach (double xx in arr)
            {
                double ss = (double)xx;//转为double
                // The band tests are independent ifs over disjoint ranges; values at or above -50
                // fall in no band and add nothing.
                if (ss < -116)
                {
                    PrbInterLevel[0]++;
                }
                if (ss >= -116 && ss < -110)
                {
                    PrbInterLevel[1]++;
                }
                if (ss >= -110 && ss < -100)
                {
                    PrbInterLevel[2]++;
                }
                if (ss >= -100 && ss < -90)
                {
                    PrbInterLevel[3]++;
                }
                if (ss >= -90 && ss < -50)
                {
                    PrbInterLevel[4]++;
                }
            }
            // Weights bands 1 to 4 by 1 to 4 and divides by a fixed 100, not by arr.Length. For
            // example, 10 values in [-110,-100) and 5 in [-100,-90) give (20+15)/100 = 0.35, which
            // grades as 弱干扰.
            ret = (PrbInterLevel[1] * 1 + PrbInterLevel[2] * 2 + PrbInterLevel[3] * 3 + PrbInterLevel[4] * 4) / 100;
            double wild100 = Convert.ToDouble(ret);
            // 4.0 is reached only when all 100 PRBs are at level 4.
            if (wild100 == 0)
            {
                PrbInterLev = "无干扰";
            }
            if (wild100 > 0 && wild100 < 0.5)
            {
                PrbInterLev = "弱干扰";
            }
            if (wild100 >= 0.5 && wild100 < 1.2)
            {
                PrbInterLev = "一般干扰";
            }
            if (wild100 >= 1.2 && wild100 < 2)
            {
                PrbInterLev = "强干扰";
            }
            if (wild100 >= 2 && wild100 < 3)
            {
                PrbInterLev = "超强干扰";
            }
            if (wild100 >= 3 && wild100 <= 4)
            {
                PrbInterLev = "特强干扰";
            }

            return ret;
        }

        /// <summary>
        /// 平均PRB
        /// </summary>
        /// <param name="arr">干扰PRB</param>
        /// <returns></returns>
        public static double AVGPRB(double[] arr)
        {
            // Enumerable.Average throws InvalidOperationException on an empty array.
            return arr.Select(mm => mm).Average();
        }

        /// <summary>
        /// 小区干扰PRB数
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public static int CountPRB(double[] arr, double thresholdSS)
        {
            // The threshold is inclusive: a value equal to thresholdSS counts.
            return arr.Where(ss => ss >= thresholdSS).Count();
        }

        /// <summary>
        /// 小区最大PRB干扰
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public static double MaxPRB(double[] arr)
        {
            // DefaultIfEmpty makes an empty array return 0 instead of throwing.
            return arr.Select(ss => ss).DefaultIfEmpty().Max();
        }

        /// <summary>
        /// 创建PRB干扰分析结果表
        /// </summary>
        /// <returns></returns>
        public static DataTable DTAnalysisInit()
        {
            // Eighteen columns are created and no rows are added. The five CNT columns come last,
            // in order of rising threshold.
            DataTable dtAnalysis = new DataTable()
            {
                Columns = {
                new DataColumn("时间",typeof(string)),
                new DataColumn("网元名称",typeof(string)),
                new DataColumn("平均干扰电平",typeof(double)),
                new DataColumn("最大干扰电平",typeof(double)),
                new DataColumn("干扰RB数",typeof(int)),
                new DataColumn("干扰系数",typeof(double)),
                new DataColumn("是否干扰小区",typeof(string)),
                new DataColumn("干扰等级",typeof(string)),
                new DataColumn("优先级",typeof(string)),
                new DataColumn("干扰类型",typeof(string)),
                new DataColumn("干扰原因",typeof(string)),
                new DataColumn("排查方法",typeof(string)),
                new DataColumn("解决措施",typeof(string)),
                new DataColumn("CNT(>-105dBm)",typeof(int)),
                new DataColumn("CNT(>-100dBm)",typeof(int)),
                new DataColumn("CNT(>-95dBm)",typeof(int)),
                new DataColumn("CNT(>-90dBm)",typeof(int)),
                new DataColumn("CNT(>-85dBm)",typeof(int)),
                }
            };
            return dtAnalysis;
        }

        /// <summary>
        /// 系统内干扰判断
        /// </summary>
        /// <param name="stdevArr6">3阶</param>
        /// <param name="stdevArr20">10阶</param>
        /// <returns></returns>
        public static bool IsSystemInternalIni(double[] stdevArr6, double[] stdevArr20)
        {
            bool ret = false;
            // The threshold is the mean of the two middle entries. For 100 entries these are
            // indexes 49 and 50, and runs are measured above that level.
            List<int> ln = getContinueSSList(stdevArr6, new double[] { stdevArr6[stdevArr6.Length / 2], stdevArr6[stdevArr6.Length / 2 - 1] }.Average());//干扰连续性
            // With n entries and h = n/2, this covers indexes 0 to h-2; for n = 100 that is 0 to
            // 48, 49 values.
            double ss1 = Stdev((double[])SubArray(stdevArr6, 0, (stdevArr6.Length / 2 - 1)));//1-50
            // Covers indexes h+1 to the end, because SubArray truncates; for n = 100 that is 51 to
            // 99, 49 values.
            double ss2 = Stdev((double[])SubArray(stdevArr6, stdevArr6.Length / 2 + 1, stdevArr6.Length / 2));//51-100
            // The population deviation of two numbers is half their gap; for example, halves with
            // deviations 3 and 6 give 1.5.
            double ss = Stdev(new double[] { ss1, ss2 });//两个标准差均值
            // Indexes h-2 to h+1 form the central four, for example 48 to 51 when n = 100; fewer
            // than 4 entries throws IndexOutOfRangeException.
            double stdevmid = Stdev(new double[] { stdevArr6[stdevArr6.Length / 2 - 2], stdevArr6[stdevArr6.Length / 2 - 1], stdevArr6[stdevArr6.Length / 2], stdevArr6[stdevArr6.Length / 2 + 1] });
            // Requires both halves to vary about equally, the centre to vary strongly, and exactly
            // one run above the centre level, at most 2 long.
            if (ss < 2 && stdevmid > 2 && ln.Count() == 1 && ln[0] < 3)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 截取数组
        /// </summary>
        /// <param name="source">数组</param>
        /// <param name="startIndex">截取起始位置</param>
        /// <param name="length">截取长度</param>
        /// <returns></returns>
        public static Array SubArray(this Array source, int startIndex, int length)
        {
            // A startIndex equal to source.Length passes and yields an empty array.
            if (startIndex < 0 || startIndex > source.Length || length < 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            try
            {
                Array newArray;
                // For example, source length 100, start 90 and length 20 take the else branch and
                // copy the 10 values at indexes 90 to 99.
                if (startIndex + length <= source.Length)
                {
                    // The result is always a Double[], which is what lets callers cast it to
                    // double[].
                    newArray = new Double[length];
                    Array.Copy(source, startIndex, newArray, 0, length);
                }
                else
                {
                    newArray = new Double[source.Length - startIndex];//截取到最后
                    Array.Copy(source, startIndex, newArray, 0, source.Length - startIndex);
                }
                return newArray;
            }
            catch
            {
                
            }
            return Array.CreateInstance(source.GetType(), length);
            
        }


        /// <summary>
        /// 连续数组
        /// </summary>
        /// <param name="dblArr"></param>
        /// <returns></returns>
        public static List<int> getContinueSSList(double[] dblArr, double threshold)
        {
            List<int> ret = new List<int>();//连续干扰
            int cnt = 0;
            // Example: with threshold 4, the values [5,6,1,7] give runs [2,1]; an empty array
            // gives an empty list.
            for (int i = 0; i < dblArr.Length; i++)
            {
                double ss = dblArr[i];
                // A run counts consecutive values strictly above threshold. A run still open at
                // the end of the array is added after the loop.
                if (ss > threshold)
                    cnt++;
                else
                {
                    if (cnt > 0)
                        ret.Add(cnt);
                    cnt = 0;
                }
            }
            if (cnt > 0)
                ret.Add(cnt);
            return ret;
        }

        /// <summary>
        /// 判断数组中是否starInterval-endInterval之间
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="starInterval"></param>
        /// <param name="endInterval"></param>
        /// <returns></returns>
        public static bool getContinueSSInterval(int[] arr, int starInterval, int endInterval)
        {

            // Both bounds are inclusive; an empty array returns true because the loop never runs.
            bool ret = true;
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i] < starInterval || arr[i] > endInterval)
                {
                    ret = false;
                    break;
                }
                else
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// 相关系数 两个序列对应的值越接近，相关系数就越趋近于1 计算干扰PRB与0干扰PRB波形关系 如果为0底噪抬升较大情况，干扰PRB与-121波形
        /// </summary>
        /// <param name="x">序列A</param>
        /// <param name="y">序列B</param>
        /// <returns></returns>
        public static double GetCorrelation(double[] x, double[] y)
        {
            // The series are paired element by element, so unequal lengths throw before any sums
            // are formed.
            if (x.Length != y.Length)
            {
                throw new Exception("Length of sources is different");
            }
            double datax = 0;
            double datay = 0;
            double multxy = 0;
            double square_x = 0;
            double square_y = 0;

            int num = x.Length;

            for (int i = 0; i < num; ++i)
            {
                datax += x[i];
                datay += y[i];
                multxy += x[i] * y[i];
                square_x += x[i] * x[i];
                square_y += y[i] * y[i];
            }

            double aver_x = datax / num;
            double aver_y = datay / num;
            double aver_xy = multxy / num;
            double aver_croxy = aver_x * aver_y;
            double aver_squarex = square_x / num;
            double aver_pfx = aver_x * aver_x;
            double aver_squarey = square_y / num;
            double aver_pfy = aver_y * aver_y;
            // Each population deviation is the square root of E[v²] minus E[v]², built from the
            // running sums above.
            double sqrx = Math.Sqrt(aver_squarex - aver_pfx);
            double sqry = Math.Sqrt(aver_squarey - aver_pfy);

            // This is the Pearson coefficient (E[xy] − E[x]E[y]) / (σx·σy), ranging from -1 to 1.
            // A constant series gives a zero deviation in the denominator.
            double xx = (aver_xy - aver_croxy) / (sqrx * sqry);
            return xx;
        }


        /**求标准差
        *参数1：要求标准差的数组
        *返回值：根据数组通过方差公式计算出来的标准差
        */
        public static double Stdev(double[] arr)
        {
            //调用求平均数方法
            double average = arr.Average();
            double devSum = 0;
            //进行标准差计算
            for (int i = 0; i < arr.Length; i++)
            {
                double num = arr[i];
                // Accumulates squared distances from the mean; an empty array has already thrown
                // in Average.
                devSum += (num - average) * (num - average);
            }
            // The population standard deviation: the mean squared deviation over n.
            var standard = Math.Sqrt(devSum / arr.Length);//保留三位小数之后返回
            // Rounding to 3 places happens here, so callers that stack Stdev calls round at each
            // level. Example: {1,3} has mean 2 and devSum 2, giving √(2/2) = 1.
            return Math.Round(standard, 3);
        }

        /// <summary>
        /// 滑窗标注差连续下降类型干扰
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public static double GetStepArrStdev(double[] arr, int step)
        {
            int movingWindowFirst = 0;
            List<double> stdevList = new List<double>();
            // Uses floor(len/step) non-overlapping windows of width step; step 0 throws
            // DivideByZeroException. Example: 100 values with step 6 give 16 windows over indexes
            // 0 to 95, and indexes 96 to 99 are left out.
            for (int i = 1; i <= arr.Length / step; i++)//测试数据采用窗口50 100/50结果为2
            {
                int movingWindowLast = step * i;
                // Inside this loop step*i ≤ len holds, so at least step values remain and this
                // branch does not change step.
                if (arr.Length - movingWindowFirst < step)//窗口大小小于50时尾部选取方式
                {
                    step = arr.Length - movingWindowFirst;
                }
                stdevList.Add(Stdev((double[])SubArray(arr, movingWindowFirst, step)));
                movingWindowFirst = movingWindowLast;
            }
            // Returns the deviation of the window deviations. A step larger than arr leaves the
            // list empty, and Stdev then throws.
            return Stdev(stdevList.ToArray());
        }

        /// <summary>
        /// 滑窗标注差连续下降类型干扰
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public static double[] GetStepArrStdevResult(double[] arr, int step)
        {
            int movingWindowFirst = 0;
            List<double> stdevList = new List<double>();
            for (int i = 1; i <= arr.Length / step; i++)//测试数据采用窗口50 100/50结果为2
            {
                int movingWindowLast = step * i;
                if (arr.Length - movingWindowFirst < step)//窗口大小小于50时尾部选取方式
                {
                    step = arr.Length - movingWindowFirst;
                }
                // Same windowing as GetStepArrStdev, but each window's rounded deviation is kept
                // instead of being reduced to one value.
                stdevList.Add(Stdev((double[])SubArray(arr, movingWindowFirst, step)));
                movingWindowFirst = movingWindowLast;
            }
            // Window order follows position in arr, so entry 0 is the leftmost window.
            return stdevList.ToArray();
        }
        /// <summary>
        /// 根据干扰RB判断干扰类型
        /// </summary>
        /// <param name="arr">100PRB</param>
        /// <param name="interferenceSS">干扰门限</param>
        /// <returns></returns>
        public static ArrayList GetInterTypeByStdev(double[] arr, double interferenceSS)
        {
            //修正波形
            int x = 0;
            if (arr.Length < 100)
            {
                int dt = 100 - arr.Length;
                // Centres the reference slice on the 100 entries. For example, 90 values give x =
                // 5, so indexes 5 to 94 are compared; arr must have at most 100 values, or the
                // slice comes back shorter and GetCorrelation throws.
                x = dt / 2;
            }

            // The first matching branch decides. The list holds a type name and, in most branches,
            // cause, check and remedy texts, so its length varies from 1 to 5.
            ArrayList alist = new ArrayList();
            // Checked first, so a system-internal shape overrides every later rule.
            if (IsSystemInternalIni(Pstdev6Arr, Pstdev20Arr))
            {
                //系统内干扰
                alist.Add("系统内干扰");
                alist.Add("远距离同频干扰、GPS告警或者数据配置错误");
                alist.Add("观察干扰出现时段和范围，若23-8时期间出现为远距离同频干扰，24小时均存在为GPS告警或数据配置错误，检查帧头偏移参数配置等");
                alist.Add("处理GPS告警、硬件故障或者修改参数");
            }
            else if (InterferenceSSCnt > 80 || (PSTDEV<1 && PSTDEV6<1 && PSTDEV20<1))
            {
                /*宽频干扰*/
                alist.Add("宽频干扰");
                // Reached when more than 80 PRBs are over the threshold, or all three deviations
                // are below 1.
                alist.Add("FDD阻塞干扰或者教育公安系统干扰器");
                alist.Add("PRB波形呈前高后低多为FDD阻塞干扰，不规则整体抬升波形考虑近端干扰器，其他需现场扫频");
                alist.Add("结合现场情况协调解决");
            }
            else if (PSTDEV > 2 && PSTDEV6 < 1.2 & InterferenceSSCnt> 4)
            {
                // Compares the mean of the first x1 PRBs, capped at 20, with the last x1 PRBs.
                int x1 = InterferenceSSCnt;
                // The branch needs PSTDEV above 2, PSTDEV6 below 1.2 and more than 4 interfered
                // PRBs, so x1 ends up between 5 and 20.
                if (x1 > 20) x1 = 20;
                // A drop of more than 10 from the mean of the first x1 values to the mean of the
                // last x1 values counts as spurious interference.
                if (SubArray(arr, 0, x1).Cast<double>().Average()-SubArray(arr, arr.Length - x1, x1).Cast<double>().Average() > 10)
                {
                    //杂散干扰 关注
                    alist.Add("杂散干扰");
                    // This is a subtype inside 杂散干扰, so these branches add five entries instead of
                    // four.
                    if (PSTDEV6 > 7 && Pstdev6Arr[0] < 1.2)
                    {
                        //FDD干扰 点频
                        alist.Add("FDD干扰");
                        alist.Add("关闭共站DCS1800后干扰改善不明显，需检查是否共站电信/联通FDD或者移动1800WLAN");
                        alist.Add("移动1800WLAN应尽量增加垂直隔离，电信/联通FDD需协调友商增加滤波器或者天线隔离");
                    }
                    else
                    {
                        //DCS1800 阶系：3阶 排查：关闭大量共站的DCS1800
                        alist.Add("DCS1800干扰");
                        alist.Add("后台关闭共站DCS1800小区，卡特需关闭腔体，观察干扰指标是否下降，如明显下降为DCS1800干扰");
                        alist.Add("结合现场情况可增加水平/垂直隔离度、调整方位角、增加DCS1800滤波器、更换D频段天线等");
                    }
                }
                else if(SubArray(arr, 0, x1).Cast<double>().Average() - SubArray(arr, arr.Length - x1, x1).Cast<double>().Average() < 10)
                {
                    // A front-to-back gap below 10 yields only the type name, with no cause or
                    // remedy texts.
                    alist.Add("其他干扰");
                }
            }
            else if (ContinueSSList.Count()==1 && ContinueSSList[0] > 4 && PrbArray[0] > interferenceSS)
            {
                // Reached when a single run longer than 4 exists and the first PRB exceeds the
                // interference threshold.
                alist.Add("杂散干扰");
                alist.Add("DCS1800干扰");
                alist.Add("后台关闭共站DCS1800小区，卡特需关闭腔体，观察干扰指标是否下降，如明显下降为DCS1800干扰");
                alist.Add("结合现场情况可增加水平/垂直隔离度、调整方位角、增加DCS1800滤波器、更换D频段天线等");
            }
            else if (PSTDEV > 2 && PSTDEV6 > 1.2)
            {
                // An empty run list passes both tests and returns TDS here, so Max below never
                // sees an empty list and cannot throw.
                if (ContinueSSList.Count() < 4 && getContinueSSInterval(ContinueSSList.ToArray(), 7, 16))
                {
                    alist.Add("其他干扰(TDS)");
                }
                else if (ContinueSSList.Max() > 16)
                {
                    //杂散干扰
                    alist.Add("杂散干扰");
                    alist.Add("DCS1800干扰");
                    alist.Add("后台关闭共站DCS1800小区，卡特需关闭腔体，观察干扰指标是否下降，如明显下降为DCS1800干扰");
                    alist.Add("结合现场情况可增加水平/垂直隔离度、调整方位角、增加DCS1800滤波器、更换D频段天线等");
                }
                else
                {
                    //GSM900或者DCS1800谐波、互调干扰
                    //FDD或者TDS阻塞、互调干扰
                    alist.Add("谐波/互调干扰");
                    // Reached when the runs are neither a few of length 7 to 16 nor include one
                    // longer than 16.
                    alist.Add("GSM900二次谐波、二阶互调或者DCS1800三阶互调");
                    alist.Add("关闭GSM900或者DCS1800后观察干扰是否消除");
                    alist.Add("计算GSM900的2f1或f1+f2，或者DCS1800的2f1-f2是否与干扰PRB对应的频率相同，更换频点或者检查2G设备互调性能。");
                }

            }
            else if (GetCorrelation(arr, (double[])SubArray(dblArrType5, x, arr.Length)) >= 0.8)
            {
                /*GPS故障 0干扰 或者干扰很强*/
                alist.Add("GPS故障");
                // Reached only when none of the deviation rules matched and the series correlates
                // with the reference slice at 0.8 or more.
                alist.Add("GPS未工作，且24小时存在");
                alist.Add("检查告警，无告警利用UL Combine工具或者JDSU扫频仪解析");
                alist.Add("更换GPS或者处理告警。");
            }
            else
            {
                // The fallback adds only the type name.
                alist.Add("其他干扰");
            }

            // The caller receives an untyped ArrayList whose entries are all strings.
            return alist;
        }
    }

}
