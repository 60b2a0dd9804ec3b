/*
 * Builds column-title lists for display tables: each public method replaces LST_a with a new
 * ArrayList holding one fixed title array, so LST_a reflects only the most recent call.
 */
using System.Collections;
namespace HWWirelessOptimizationTools
{
    class List1_Class
    {
        /// <summary>
        /// 1、测试参数表名标题列
        /// </summary>
        private string[] DSPCELL_column_a = { "小区标识", "小区名称", "操作状态", "管理状态", "NODEB的最大下行功率", "NODEB的最小下行功率", "小区MCJD功能状态", "状态说明" };
        /// <summary>
        /// 测试参数表名标题列
        /// </summary>
        private string[] LSTALMAF_column_a = { "基站名称", "告警同步号", "告警名称", "告警发生时间", "定位信息", "断链基站" };
        /// <summary>
        /// 二级界面基站设备信息列
        /// </summary>
        private string[] DSPTDRRU_column_a = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13" };

        /// <summary>
        /// Null until one of the column methods runs, and each call discards the previous list
        /// rather than appending to it.
        /// </summary>
        public System.Collections.ArrayList LST_a;
        public void DSPCELL_column()
        {
            LST_a = new System.Collections.ArrayList();
            for (int i = 0; i < DSPCELL_column_a.Length; i++)
            {
                LST_a.Add(DSPCELL_column_a[i]);
            }
        }
        public void LSTALMAF_column()
        {
            LST_a = new System.Collections.ArrayList();
            for (int i = 0; i < LSTALMAF_column_a.Length; i++)
            {
                LST_a.Add(LSTALMAF_column_a[i]);
            }
        }
        /// <summary>
        /// Fills LST_a with the thirteen numbered titles "1" to "13" of the device-info columns.
        /// </summary>
        public void DSPTDRRU_column()
        {
            LST_a = new System.Collections.ArrayList();
            for (int i = 0; i < DSPTDRRU_column_a.Length; i++)
            {
                LST_a.Add(DSPTDRRU_column_a[i]);
            }
        }

    }
}
