/*
 * Builds the DataSet that print preview binds to, with three tables added in a fixed order: an
 * unused placeholder, then T_Case16PE, then T_Case16. The report reaches them by position, so that
 * order must not change. Both case tables get the same 35 string columns from AddCaseColumns, and
 * T_Case16PE gets three more after them.
 */
using System.Data;

namespace RALTAVEL
{
    /// <summary>
    /// 打印预览的数据：Tables[0] 占位，Tables[1] 为 T_Case16PE，Tables[2] 为 T_Case16（报表按序号绑定）
    /// </summary>
    public class dstData : DataSet
    {
        private DataTable tableCase16PE;
        private DataTable tableCase16;

        public dstData()
        {
            Tables.Add(new DataTable("DataTable1"));
            // Tables.Add(string) creates the table and returns it, so the field refers to the
            // instance the DataSet holds at index 1.
            tableCase16PE = Tables.Add("T_Case16PE");
            AddCaseColumns(tableCase16PE);
            tableCase16PE.Columns.Add("MotorSpeed", typeof(string));
            tableCase16PE.Columns.Add("AngleResolution", typeof(string));
            tableCase16PE.Columns.Add("EchoData", typeof(string));
            tableCase16 = Tables.Add("T_Case16");
            AddCaseColumns(tableCase16);
        }

        /// <summary>
        /// 16场景报表（0427BP/0827BP/1227BP/1627BP）
        /// </summary>
        public DataTable T_Case16
        {
            get { return tableCase16; }
        }

        /// <summary>
        /// 其余型号的报表，另有电机转速、角分辨率和回波
        /// </summary>
        public DataTable T_Case16PE
        {
            get { return tableCase16PE; }
        }

        /// <summary>
        /// 两表共有的列：扫描次数、重启、EDM、16个区域组图片路径、16个场景
        /// </summary>
        private static void AddCaseColumns(DataTable t)
        {
            t.Columns.Add("Scan", typeof(string));
            t.Columns.Add("Reset", typeof(string));
            t.Columns.Add("EDM", typeof(string));
            // The names carry a suffix from 0 to 15, e.g. Image0 to Image15 and case0 to case15,
            // so with Scan, Reset and EDM each table has 35 columns.
            for (int i = 0; i < 16; i++)
                t.Columns.Add("Image" + i, typeof(string));
            for (int i = 0; i < 16; i++)
                t.Columns.Add("case" + i, typeof(string));
        }
    }
}
