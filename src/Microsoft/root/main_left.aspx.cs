/*
 * Renders the admin side panel. It shows the user name, this login's time and the previous login
 * time from session. Panel1 appears only for one particular permission value. It then stores the
 * current login time as LastTime in TC_User. It relies on login.aspx having set UserName,
 * Permission, LoginTime and LastTime.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace Microsoft.root
{
    public partial class main_left : System.Web.UI.Page
    {
        protected  System.Web.UI.WebControls.Label yh;
        protected  System.Web.UI.WebControls.Label power;
        protected System.Web.UI.WebControls.Label sj;
        protected System.Web.UI.WebControls.Label lsj;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected void Page_Load(object sender, EventArgs e)
        {
           
            // Without a session user, it writes a script that alerts and sends the top window to
            // login.aspx. The response is not ended, so the remaining markup still renders.
            if (Session["UserName"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时，请重新登陆！');window.self.close();top.location.href='login.aspx';</script>");
            }
            else
            {

                Session["add"] = " ";
                Panel1.Visible = false;
                // Spaces are stripped before the comparison below, and power gets text only in the
                // matching case.
                string permission = Session["Permission"].ToString();//用户权限
                permission = permission.Replace(" ", "");
                yh.Text = Session["UserName"].ToString();
                sj.Text = Session["LoginTime"].ToString();
                lsj.Text = Session["LastTime"].ToString();

                if (permission.Equals("超级管理员"))
                {
                    power.Text = "超级管理员";
                    Panel1.Visible = true;
                }

                // This runs on every load, so after the first load LastTime in the table already
                // equals this session's LoginTime. The earlier value survives only in
                // Session["LastTime"]. The time is written as its ToString text.
                string sql = "update TC_User set LastTime=@LastTime where Name=@Name";
                SqlConnection conn = GetConnection();
                SqlCommand comm = new SqlCommand(sql, conn);
                comm.Parameters.AddWithValue("@LastTime", Session["LoginTime"].ToString());
                comm.Parameters.AddWithValue("@Name", Session["UserName"].ToString());
                conn.Open();
                comm.ExecuteNonQuery();
                comm.Dispose();
                conn.Close();


                



            }
        }

        public SqlConnection GetConnection()
        {
            string constr = System.Configuration.ConfigurationManager.AppSettings["CONN2"].ToString();
            SqlConnection conn = new SqlConnection(constr);
            return conn;

        }
    }
}
