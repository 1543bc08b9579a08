/*
 * Lists, pages and deletes user accounts. Page_Load checks the session, shows the one-time message
 * from the add page and restores flag from the ShowAll caption. It binds only on first load. Each
 * handler that changes the data or page index calls bind again, because the grid data is not kept
 * between requests. A header checkbox and a clear button set the per-row CheckBox1 boxes, and the
 * bulk delete reads them.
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
    public partial class admintable : System.Web.UI.Page
    {
        /// <summary>
        /// 0 lists only rows whose Permission is 管理员. 1 lists all users.
        /// </summary>
        int flag = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["UserName"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时，请重新登陆！');window.self.close();top.location.href='login.aspx';</script>");
                Response.End();
            }
            else
            {
                // The message left by adduser is shown once and then blanked, so later loads show
                // an empty label.
                Labeladd.Text = Session["add"].ToString();
                Session["add"] = "";
                // Fields reset on every request, so flag is rebuilt from the button caption, which
                // view state keeps. The caption 显示所有用户 means 0, and any other caption means 1.
                flag = ShowAll.Text == "显示所有用户" ? 0 : 1;
                if (!IsPostBack)
                {
                    bind();
                }
            }
        }

        public SqlConnection GetConnection()
        {
            string strcon = System.Configuration.ConfigurationManager.AppSettings["CONN2"].ToString();
            SqlConnection conn = new SqlConnection(strcon);
            return conn;
        }
        public void bind()
        {
            string sqlString;
            if (flag == 1)
            {
                sqlString = "select * from TC_User";
            }
            else
            {
                sqlString = "select * from TC_User where Permission='管理员'";
            }
            SqlConnection conn = GetConnection();
            SqlDataAdapter adapter = new SqlDataAdapter(sqlString, conn);
            DataSet ds = new DataSet();
            conn.Open();
            adapter.Fill(ds, "TC_User");
            GridView1.DataSource = ds;
            // ID is the data key, so both delete handlers find a record's ID by row index.
            GridView1.DataKeyNames = new string[] { "ID" };
            GridView1.DataBind();
            adapter.Dispose();
            ds.Dispose();
            conn.Close();

        }

        /// <summary>
        /// Copies the header box state to each row's CheckBox1 on the current page.
        /// </summary>
        protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
            {
                CheckBox mybox = (CheckBox)(GridView1.Rows[i].FindControl("CheckBox1"));
                if (CheckBox2.Checked)
                {
                    mybox.Checked = true;
                }
                else
                {
                    mybox.Checked = false;
                }
            }
        }

        protected void btnQX_Click(object sender, EventArgs e)
        {
            CheckBox2.Checked = false;

            for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
            {
                CheckBox mybox = (CheckBox)(GridView1.Rows[i].FindControl("CheckBox1"));
                mybox.Checked = false;
            }
        }

        protected void btnAllDelete_Click(object sender, EventArgs e)
        {
            // Rows holds only the current page, so checked rows elsewhere are not deleted. Each
            // deletion uses its own connection, so one that fails leaves the earlier ones applied.
            for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
            {
                CheckBox mybox = (CheckBox)(GridView1.Rows[i].FindControl("CheckBox1"));
                if (mybox.Checked)
                {
                    string sqlstring = "delete from TC_User where ID=@ID";
                    SqlConnection conn = GetConnection();
                    SqlCommand comm = new SqlCommand(sqlstring, conn);
                    comm.Parameters.AddWithValue("@ID", GridView1.DataKeys[i].Value);
                    conn.Open();
                    comm.ExecuteNonQuery();
                    conn.Close();
                    CheckBox2.Checked = false;
                }
            }
            bind();
        }

        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            CheckBox2.Checked = false;
            // The key at the clicked row's index is converted to an int first. A non-numeric key
            // makes Convert throw before any SQL runs.
            string sqlstring = "delete from TC_User where ID=" + Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value.ToString());
            
            SqlConnection conn = GetConnection();
            SqlCommand comm = new SqlCommand(sqlstring, conn);
            conn.Open();
            comm.ExecuteNonQuery();
            conn.Close();
            bind();
        }

        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index only takes effect once bind reloads the data.
            GridView1.PageIndex = e.NewPageIndex;
            CheckBox2.Checked = false;

            bind();
        }

        

        /// <summary>
        /// Flips the caption and flag together and rebinds. The next Page_Load reads the new
        /// caption to restore flag.
        /// </summary>
        protected void ShowAll_Click(object sender, EventArgs e)
        {
            if (ShowAll.Text == "显示所有用户")
            {
                ShowAll.Text = "不显示所有用户";
                flag = 1;
                bind();
            }
            else
            {
                ShowAll.Text = "显示所有用户";
                flag = 0;
                bind();
            }
        }
    }
}
