/*
 * Exports database tables by forwarding to the SQLite class. A list with exactly one table name
 * goes to SqlToExcel. Any other count, including an empty list, goes to SqlToNExcel with the whole
 * list. Each callee takes its arguments in a different order.
 */
using System.Collections;
using System.Windows.Forms;
using System.Data.SQLite;

namespace HWWirelessOptimizationTools
{
	/// <summary>
	/// EXCEL工具,写入EXCEL 
	/// </summary>
	public class  EXCELTOprint
	{

        /// <summary>
        /// 保存为EXCEL文件
        /// </summary>
        /// <param name="SqlDataPath">数据库位置</param>
        /// <param name="arr">表名</param>
        /// <param name="savafilepath">保存路径</param>
        /// <returns></returns>
        public static bool PrintToExcel(string SqlDataPath, ArrayList arr, string savafilepath)
        {
            if (arr.Count == 1)
            {
                return SQLite.SqlToExcel(arr[0].ToString(), savafilepath, SqlDataPath);
            }
            else
            {
                return SQLite.SqlToNExcel(savafilepath, SqlDataPath, arr);
            }

        }

        public static bool PrintToCsv(string SqlDataPath,ArrayList arr,string savapath)
        {
           return SQLite.SqlToCsv(arr,savapath,SqlDataPath);
        }


	}

}
