using System.Data;
using System.Windows.Forms;

namespace HWWirelessOptimizationTools
{
    /// <summary>
    /// 通过DataTable装入DataGridView
    /// </summary>
    public class DateGVExt
    {   
        /// <summary>
        /// 通过DataTable装入DataGridView
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="dt"></param>
        public static void DataGridViewLoad(DataGridView dgv, DataTable dt)
        {
            // Binds directly, so later edits in the grid change this same table.
            dgv.DataSource = dt;
        }

        
        /// <summary>
        /// 从DataGridView中返回DataTable数据
        /// </summary>
        /// <param name="dgv">DataGridView</param>
        /// <returns>返回当前DataGridView的数据</returns>
        public static DataTable GET_DataGridViewToDataTable(DataGridView dgv)
        {
            // Returns null when the grid is bound to something other than a DataTable, such as a
            // DataView.
            return dgv.DataSource as DataTable;
        }
    }
}
