/*
 * Helpers for pages: the address of the current request's folder, a list of a category's id
 * followed by the ids of categories whose fid contains it, and shortening of long text and of
 * date-time text.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace EntityBusiness.Public
{
    public class CommonFunction
    {
        /// <summary>当前请求所在目录的完整地址，以“/”结尾</summary>
        public string returnHttpLink()
        {
            HttpRequest request = HttpContext.Current.Request;
            // Keeps the path up to and including its last slash, so /news/list.aspx gives /news/.
            string folder = request.Path.Substring(0, request.Path.LastIndexOf('/') + 1);
            return "http://" + request.ServerVariables["SERVER_NAME"] + ":" + request.ServerVariables["SERVER_PORT"] + folder;
        }

        /// <summary>类别及其所含类别的编号，形如 'type','id',</summary>
        public string GetTypeID(string type)
        {
            SqlDataAdapter adapter = new SqlDataAdapter("select id from TB_Type where fid like @type", ConfigurationManager.AppSettings["CONN2"]);
            // LIKE with % on both sides matches anywhere in fid, so type 0001 also picks a
            // category whose fid is 00011.
            adapter.SelectCommand.Parameters.AddWithValue("@type", "%" + type + "%");
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            // The type itself always comes first, and every entry ends in a comma, the last one
            // too; for 00001 with one child 00004 the result is '00001','00004',.
            string ids = "'" + type + "',";
            foreach (DataRow row in dt.Rows)
            {
                ids += "'" + row["id"].ToString().Trim() + "',";
            }
            return ids;
        }

        /// <summary>超过 length 个字符时截断并加“...”</summary>
        public string Cutstr(string s, int length)
        {
            // For length 3, abcdef gives abc... while abc comes back unchanged.
            return s.Length <= length ? s : s.Substring(0, length) + "...";
        }

        /// <summary>日期时间文本的日期部分</summary>
        public string CutDateTime(string s)
        {
            int space = s.IndexOf(' ');
            // For 2020-01-02 10:00 this gives 2020-01-02; text with no space comes back whole.
            return space < 0 ? s : s.Substring(0, space);
        }
    }
}
