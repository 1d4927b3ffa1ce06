/*
 * Reads and maintains customer production-line records in sys_cust_pdline by building SQL and
 * handing it, with optional parameters, to a remoting proxy that runs it. The main query joins in
 * customer and tray-type names. Other methods return full customer and tray-type lists, report
 * whether a line name already exists, and change the enabled flag of a single line or delete it by
 * its cust_pdline_id. No state is kept besides the table and key names set at construction.
 */
using System.Data;
using System.Collections;
using System.Text;
using ApServerProvider;


namespace Com.Garravik.MES.App
{
    /// <summary>
    /// 生产线定义(CFN)
    /// </summary>
    public class CustPdlineDefineApp : BaseApp
    {
        public CustPdlineDefineApp(RemotingProxy remotingProxy)
            : base(remotingProxy)
        {
            // Table and key column names go into inherited members, tying this instance to
            // sys_cust_pdline keyed by cust_pdline_id.
            TABLE_NAME = "sys_cust_pdline";
            PK_NAME = "cust_pdline_id";
        }
        /// <summary>
        /// 获取生产线定义信息
        /// </summary>
        /// <param name="aWhere"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public DataTable GetQuery(string aWhere, RemotingProxy.RecordStatus status)
        {
            StringBuilder aSql = new StringBuilder(1024);
            aSql.Append("SELECT  a.customer_id ,a.cust_pdline_id, ");
            aSql.Append("        a.tray_type_id ,a.guid, ");
            aSql.Append("        b.customer_name ,a.cust_pdline_name,a.cust_pdline_desc, ");
            aSql.Append("        c.type_name ");
            aSql.Append("FROM    dbo.sys_cust_pdline a ");
            // LEFT JOINs keep lines whose customer or tray type has no match; customer_name or
            // type_name then come back as DBNull.
            aSql.Append("        LEFT JOIN dbo.sys_customer b ON a.customer_id = b.customer_id ");
            aSql.Append("        LEFT JOIN dbo.g_tray_type c ON a.tray_type_id = c.type_id ");
            // The status text from the proxy is prefixed with the a. alias, so the filter applies
            // to the line table rather than the joined tables.
            aSql.Append("   where a." + _remotingProxy.GetStatusString(status));
            if (!string.IsNullOrEmpty(aWhere))
            {
                // The extra condition is appended with no separator, so callers must start it with
                // their own connector, for example " and a.customer_id = 5".
                aSql.Append(aWhere);
            }
            return _remotingProxy.GetDataTable(aSql.ToString());
        }

        /// <summary>
        /// 客户生产线别定义中判断名称是否存在于数据库（存在返回为True，反之为False）
        /// </summary>
        /// <param name="aPDLineName"></param>
        /// <returns></returns>
        public bool GetCustPDLineName(string aPDLineName)
        {
            StringBuilder aSql = new StringBuilder(1024);
            aSql.Append("select * from sys_cust_pdline where cust_pdline_name=@cust_pdline_name ");
            Hashtable aHTable = new Hashtable();
            aHTable.Add("@cust_pdline_name", aPDLineName);
            // Only a null scalar counts as absent; any row with the same name makes the result
            // true.
            if (_remotingProxy.GetScalar(aSql.ToString(), aHTable) == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 获取系统客户
        /// </summary>
        /// <returns></returns>
        public DataTable GetCustomerID()
        {
            StringBuilder aSql = new StringBuilder(1024);
            aSql.Append("select * from sys_customer");
            return _remotingProxy.GetDataTable(aSql.ToString());
        }

        /// <summary>
        /// 获取客户托盘
        /// </summary>
        /// <returns></returns>
        public DataTable GetTrayID()
        {
            StringBuilder aSql = new StringBuilder(1024);
            aSql.Append(" select * from g_tray_type ");
            return _remotingProxy.GetDataTable(aSql.ToString());
        }

        /// <summary>
        /// 改变客户生产线别状态
        /// </summary>
        /// <param name="status"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        public bool ChangeDetailStatus(bool status, DataRow dr)
        {
            string aCustPdlineId = dr["cust_pdline_id"].ToString();
            string aStatus = string.Empty;
            string aSql = "update dbo.sys_cust_pdline set enabled=@status where cust_pdline_id=@cust_pdline_id";
            // true maps to "Y" and false to "N" in the enabled column.
            if (status)
            {
                aStatus = "Y";
            }
            else
            {
                aStatus = "N";
            }
            Hashtable aHTable = new Hashtable();
            aHTable.Add("@status", aStatus);
            aHTable.Add("@cust_pdline_id", aCustPdlineId);
            // Returns false when no row has this id, because the affected count is then zero.
            return _remotingProxy.ExecuteNonQuery(aSql, aHTable) > 0;
        }

        /// <summary>
        /// 删除客户生产线别
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public bool DeleteDetail(DataRow dr)
        {
            // The id is read as text from the row's cust_pdline_id column and bound as a
            // parameter.
            string aCustPdlineId = dr["cust_pdline_id"].ToString();
            string aSql = "delete from sys_cust_pdline where cust_pdline_id = @cust_pdline_id";
            Hashtable aHTable = new Hashtable();
            aHTable.Add("@cust_pdline_id", aCustPdlineId);
            // True when at least one row was removed; an id with no row gives false.
            return _remotingProxy.ExecuteNonQuery(aSql, aHTable) > 0;
        }
    }
}
