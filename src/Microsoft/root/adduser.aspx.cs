/*
 * Adds an administrator account. Page_Load turns away requests without Session["UserName"]. When
 * the validators pass, btnAdd_Click checks for an existing name. If the name is new it calls
 * Insert, leaves a message in Session["add"] and redirects to admintable.aspx, which shows that
 * message.
 */
using System;
using System.Data;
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
    public partial class adduser : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing UserName ends the response after a script alerts, closes the window and
            // sends the top frame to login.aspx.
            if (Session["UserName"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时，请重新登陆！');window.self.close();top.location.href='login.aspx';</script>");
                Response.End();
            }
        }

        protected void Insert()
        {
            // LastTime is embedded as DateTime.Now's string form, so its format follows the server
            // culture. Name, Pass and Permission are parameters.
            string sqlstring = "insert into TC_User(Name,Pass,Permission,LastTime) values(@Name,@Pass,@Permission,'" + DateTime.Now + "')";
            SqlConnection conn = GetConnection();
            conn.Open();
            SqlCommand comm = new SqlCommand(sqlstring, conn);
            comm.Parameters.AddWithValue("@Name", txtName.Text.Trim());
            comm.Parameters.AddWithValue("@Pass", txtPass.Text.Trim());
            // Permission stores the display text of the chosen item, not its value.
            comm.Parameters.AddWithValue("@Permission", PList.SelectedItem.Text.Trim());
            comm.ExecuteNonQuery();
            comm.Dispose();
            conn.Close();
        }
        /// <summary>
        /// Returns an unopened connection built from the CONN2 setting. The caller opens and closes
        /// it.
        /// </summary>
        public SqlConnection GetConnection()
        {
            string strcon = System.Configuration.ConfigurationManager.AppSettings["CONN2"].ToString();
            SqlConnection conn = new SqlConnection(strcon);
            return conn;
        }
         
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // IsValid reflects the required-field and compare validators, so empty fields or
            // mismatched passwords stop here.
            if (this.Page.IsValid)
            {
                string strName = txtName.Text.Trim();

                string sql = "select * from TC_User where Name=@Name";
                SqlConnection conn = GetConnection();
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
                adapter.SelectCommand.Parameters.AddWithValue("@Name", strName);
                DataSet ds = new DataSet();
                // Fill opens and closes the connection itself when it is closed.
                adapter.Fill(ds);
                // The name lookup is exact and runs before the insert, so a duplicate only
                // triggers an alert and the form stays.
                if (ds.Tables[0].Rows.Count != 0)
                {
                    Response.Write("<script>alert('用户已存在！')</script>");
                }
                else
                {
                    Insert();
                    Session["add"] = "添加成功";
                    Response.Redirect("admintable.aspx");

                }
            }
        } 

    }
}
