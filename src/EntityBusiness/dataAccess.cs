/*
 * Runs a SQL text against the database named by the CONN2 app setting and returns every row as a
 * DataTable; Fill opens and closes the connection itself.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace EntityBusiness
{
    public class dataAccess
    {
        /// <summary>执行查询，返回结果表（连接字符串取自 appSettings 的 CONN2）</summary>
        public DataTable getTable1(string sql)
        {
            DataTable dt = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(sql, ConfigurationManager.AppSettings["CONN2"]);
            adapter.Fill(dt);
            return dt;
        }
    }
}
