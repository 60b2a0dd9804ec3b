/*
 * Converts data between XML files, DataSets, DataTables and grid contents. The writers emit one
 * element per row with a child element per column, and let exceptions reach the caller. The
 * readers load structure with ReadXmlSchema and then data. They return only the first table and
 * give null on any failure. GetDgvToTable also leaves its result in the shared static dt,
 * replacing it on each call.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace HWWirelessOptimizationTools
{
    /// <summary>
    /// 数据类与XML文件类的相关转换
    /// </summary>
    public class DataToXml
    {
        /// <summary>
        /// 数据表临时存储变量
        /// </summary>
        public static DataTable dt; 


        #region 将传入的DataSet转换成XML

        /// <summary>
        /// 将传入的DataSet转换成XML
        /// </summary>
        /// <param name="xmlDS">mode=1 DataSet转换成XML</param>
        /// <param name="xmlpath">XML文件路径</param>
        public static void ConvertDataSetToXML(DataSet xmlDS, string xmlpath)
        {

            // The file is created at xmlpath, so an existing file there is overwritten even if
            // writing fails part way. Any failure, including an invalid element name from a table
            // or column name, goes on to the caller.
            XmlTextWriter writer = null;
            try
            {
                writer = new XmlTextWriter(xmlpath, System.Text.Encoding.UTF8);
                writer.Formatting = Formatting.Indented;


                writer.WriteStartDocument(false);
                // Rows are written as an element named after their table. For example, a table
                // "Cell" with columns A and B and a row (1, x) gives
                // <Cell><A>1</A><B>x</B></Cell>. DBNull values become empty elements.
                writer.WriteStartElement(xmlDS.DataSetName);

                for (int j = 0; j < xmlDS.Tables.Count; j++)
                {
                    for (int i = 0; i < xmlDS.Tables[j].Rows.Count; i++)
                    {
                        writer.WriteStartElement(xmlDS.Tables[j].TableName);

                        for (int k = 0; k < xmlDS.Tables[j].Columns.Count; k++)
                        {
                            writer.WriteElementString(xmlDS.Tables[j].Columns[k].ToString(), xmlDS.Tables[j].Rows[i][k].ToString());

                        }

                        writer.WriteEndElement();

                    }
                }

                writer.WriteEndElement();

                writer.Flush();
                writer.Close();
            }
            finally
            {
                // Closes the writer when an exception skips the Close in the try block.
                if (writer  != null)
                {
                    writer.Close();
                }
            }
        }
        #endregion

        #region 获取DataGridView内容，并转换为DataTable数据集
        /// <summary>
        /// 获取DataGridView内容，并转换为DataTable数据集
        /// </summary>
        /// <param name="dgv">传入的DataGridView对象</param>
        /// <param name="tablename">返回表名</param>
        /// <returns></returns>
        public static DataTable GetDgvToTable(DataGridView dgv, string tablename)
        {
            //得到列集合
            dt = new DataTable(tablename);
            for (int col = 0; col < dgv.Columns.Count; col++)
            {
                // Uses each column's Name, not its header text, so names must be unique.
                DataColumn dc = new DataColumn(dgv.Columns[col].Name.ToString());
                dt.Columns.Add(dc);
            }

            //得到数据表内容
            for (int row = 0; row < dgv.Rows.Count-1; row++)
            {
                // The loop stops one short of Rows.Count, leaving out the last grid row, which is
                // the blank new-row entry when the grid allows adding rows.
                DataRow dr = dt.NewRow();
                for (int cell = 0; cell < dgv.Columns.Count; cell++)
                {
                    // All columns are string typed, and an empty cell becomes an empty string.
                    dr[cell] = Convert.ToString(dgv.Rows[row].Cells[cell].Value);
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion

        #region 将数据表列名导入XML中，用于配置XML
        /// <summary>
        /// 将数据表列名导入XML中，用于配置XML
        /// </summary>
        /// <param name="dt"></param>
        public static void NeToXML(DataTable dt)
        {
            XmlTextWriter writer = null;
            // Always overwrites NeList.xml in the startup folder. The root is NeList, with one Ne
            // element per row.
            string xmlpath = Application.StartupPath + "\\NeList.xml";
            try
            {
                writer = new XmlTextWriter(xmlpath, System.Text.Encoding.UTF8);
                writer.Formatting = Formatting.Indented;

                writer.WriteStartDocument(false);

                writer.WriteStartElement("NeList");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    writer.WriteStartElement("Ne");

                    for (int k = 0; k < dt.Columns.Count; k++)
                    {
                        writer.WriteElementString(dt.Columns[k].ColumnName, dt.Rows[i][k].ToString());
                    }

                    writer.WriteEndElement();

                }
                writer.WriteEndElement();

                writer.Flush();
                writer.Close();
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }
        #endregion

        #region 将形如*.xml文件（含表名）转换成DataTable数据列

        /// <summary>
        /// 将形如*.xml文件（含表名）转换成DataTable数据列
        /// </summary>
        /// <param name="xmlpath">xml文件路径</param>
        /// <returns>DataTable</returns>
        public static DataTable XmlToDataTable(string xmlpath)
        {
            DataTable xmlDT;
            try
            {

                DataSet xmlDS = new DataSet();
                // Table and column structure comes from the schema, then IgnoreSchema loads only
                // data that fits it.
                xmlDS.ReadXmlSchema(xmlpath);

                foreach (DataTable dt in xmlDS.Tables)
                {
                    // Suspends constraints and index upkeep while loading. EndLoadData reapplies
                    // them, and a violation there throws, so null is returned.
                    dt.BeginLoadData();
                }

                xmlDS.ReadXml(xmlpath, XmlReadMode.IgnoreSchema);

                foreach (DataTable dt in xmlDS.Tables)
                {
                    dt.EndLoadData();
                }

                xmlDT = xmlDS.Tables[0];
            }
            catch
            {
                xmlDT = null;
            }
            return xmlDT;
        }
        #endregion

        #region 将形如*.xml文件（含表名）转换成DataTable数据列

        /// <summary>
        /// 将确定形式XML转换为DataTable数据列（带有NewName表新名称）
        /// 形如*.xml文件（含表名）转换成DataTable数据列
        /// </summary>
        /// <param name="xmlpath">xml文件路径</param>
        /// <param name="NewName">DataTable新名称</param>
        /// <returns>DataTable</returns>
        public static DataTable XmlToDataTable(string xmlpath, string NewName)
        {
            DataTable xmlDT;
            try
            {

                DataSet xml_cap_ds = new DataSet();
                xml_cap_ds.ReadXmlSchema(xmlpath);

                foreach (DataTable dt in xml_cap_ds.Tables)
                {
                    dt.BeginLoadData();
                }

                xml_cap_ds.ReadXml(xmlpath, XmlReadMode.IgnoreSchema);

                foreach (DataTable dt in xml_cap_ds.Tables)
                {
                    dt.EndLoadData();
                }
                // Renames the first table before returning it.
                xml_cap_ds.Tables[0].TableName = NewName;
                xmlDT = xml_cap_ds.Tables[0];
            }
            catch (Exception)
            {
                xmlDT = null;
            }
            return xmlDT;
        }
        #endregion

        #region 从XML中获取列名
        /// <summary>
        /// 从XML中获取DataColumn
        /// </summary>
        /// <param name="xmlpath"></param>
        /// <returns></returns>
        public static System.Data.DataTable XmlToDataTablecol(string xmlpath)
        {
            try
            {
                DataSet xml_cap_ds = new DataSet();
                xml_cap_ds.ReadXmlSchema(xmlpath);
                // Returns structure only, with no rows.
                return xml_cap_ds.Tables[0];
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region  从XML中获取列名
        
        /// <summary>
        /// 从XML中获取列明
        /// </summary>
        /// <param name="xmlpath"></param>
        /// <returns></returns>
        public static ArrayList XmlToColumnName(string xmlpath)
        {
            try
            {
                DataSet df=new DataSet();
                ArrayList strArray = new ArrayList();

                // ".xml" is appended, so callers pass the path without its extension.
                df.ReadXmlSchema(xmlpath + ".xml");
                foreach (DataTable dt_n in df.Tables)
                {
                    dt_n.BeginLoadData();
                }
                foreach (DataColumn dc in df.Tables[0].Columns)
                {
                   strArray.Add(dc.ColumnName);
                }
                df.Dispose();
                System.GC.Collect();
                return strArray;
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}
