/*
 * Administers news items. Page_Load checks the session, shows a one-time status message from
 * session flags and binds the full list on first load. Handlers delete single or checked rows,
 * search titles and bodies, and page the grid. Paging, deleting and the return button reload the
 * full list through bind. Editing stores the row key in session and opens editpage.aspx in a new
 * window.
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
    public partial class newstable : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["UserName"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时，请重新登陆！');window.self.close();top.location.href='login.aspx';</script>");
                Response.End();
            }
            else
            {
                // Session["bs1"] takes precedence: when present, the format message shows and both
                // flags are removed. Otherwise the success text shows when Session["bs"] == "1"
                // holds, and bs is then removed.
                if (Session["bs1"] == null)
                {
                    if (Session["bs"] == "1")
                    {
                        Labelb.Text = "添加成功！";
                        Session.Remove("bs");
                    }
                }
                else
                {
                    Labelb.Text = "图片格式只能为jpg png gif bmp";
                    Session.Remove("bs1");
                    Session.Remove("bs");
                }
                if (!IsPostBack)
                {
                    bind();
                }


            }
        }
        /// <summary>
        /// Returns an unopened connection from the CONN2 setting. Callers open and close it.
        /// </summary>
        public SqlConnection GetConnection()
        {
            string strcon = System.Configuration.ConfigurationManager.AppSettings["CONN2"].ToString();
            SqlConnection conn = new SqlConnection(strcon);
            return conn;
        }

        public void bind()
        {
            // CASE maps the codes 00001 and 00002 to display labels, and any other code gives NULL
            // in Type. The newest items come first.
            string sqlString = "select ID,Title, case Type   when '00001' then '公司新闻' when '00002' then '最新信息' end as Type,Time,News,Path from New order by time DESC";
            SqlConnection conn = GetConnection();
            SqlDataAdapter adapter = new SqlDataAdapter(sqlString, conn);
            DataSet ds = new DataSet();
            conn.Open();
            adapter.Fill(ds, "New");
            GridView1.DataSource = ds;
            // ID is the data key the delete and edit handlers read by row index.
            GridView1.DataKeyNames = new string[] { "ID" };
            GridView1.DataBind();
            adapter.Dispose();
            ds.Dispose();
            conn.Close();

        }

        /// <summary>
        /// Sets each row's CheckBox1 on the current page to match the header box.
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
            // Only rows of the page being shown are checked and deleted. Each row uses its own
            // connection and command.
            for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
            {
                CheckBox mybox = (CheckBox)(GridView1.Rows[i].FindControl("CheckBox1"));
                if (mybox.Checked)
                {
                    string sqlstring = "delete from New where ID=@ID";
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
            // The row key is converted to an int before being placed in the statement. A
            // non-numeric key throws before any SQL runs.
            string sqlstring = "delete from New where ID=" + Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value.ToString());
            
            SqlConnection conn = GetConnection();
            SqlCommand comm = new SqlCommand(sqlstring, conn);
            conn.Open();
            comm.ExecuteNonQuery();
            conn.Close();
            bind();
        }

         
        protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // The record key goes into Session["id"], and a startup script opens editpage.aspx in
            // a 950×750 window. EditIndex is not set, so the grid stays in read mode.
            Session["id"] = GridView1.DataKeys[e.NewEditIndex].Value.ToString();
            this.Page.RegisterStartupScript("", "<script language=javascript>window.open('editpage.aspx','','width=950,height=750')</script>");
        }
         
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // bind reloads the full list, so paging after a search leaves the search results.
            GridView1.PageIndex = e.NewPageIndex;
            CheckBox2.Checked = false;

            bind();
        }

         

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The placeholder text counts as an empty search, so clicking does nothing then.
            if (txtSearch.Text != "请输入关键字")
            {
            if (this.Page.IsValid)
            {
                string str;
                // Wrapping the input in % makes LIKE match it anywhere in Title or News: "abc"
                // becomes "%abc%".
                str = "%" + txtSearch.Text + "%";
                string sql = "select * from New where Title like @str or News like @str";
                SqlConnection conn = GetConnection();
                conn.Open();
                SqlCommand comm = new SqlCommand(sql, conn);
                comm.Parameters.AddWithValue("@str", str);
                SqlDataAdapter myda = new SqlDataAdapter(comm);
                DataSet ds = new DataSet();
                myda.Fill(ds);
                // Results bind straight to the grid with all columns of New, not the mapped Type
                // labels that bind produces.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    GridView1.DataSource = ds;
                    GridView1.DataBind();
                }
                else
                {
                    // With no match, an alert is written and the full list is restored.
                    Response.Write("<script>alert('查无信息！')</script>");
                    bind();
                }
                myda.Dispose();
                ds.Dispose();
                conn.Close();
            }
            }
        }

        /// <summary>
        /// Returns from search results to the full list.
        /// </summary>
        protected void reMain_Click(object sender, EventArgs e)
        {
            bind();
        }
        
    }
}
