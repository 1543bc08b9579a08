/*
 * Authenticates an administrator against the TC_User table. Every request stamps
 * Session["LoginTime"]. On a valid postback, btnLogin_Click looks for a row matching the trimmed
 * name and password. On a match it stores the user name, previous LastTime and Permission in
 * session and redirects to main.aspx; otherwise an alert reloads login.aspx. main_left reads these
 * session values later.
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
    public partial class login : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected System.Web.UI.WebControls.TextBox txtUserName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtPassWord;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.Button btnLogin;
      
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs on every request, postbacks included, so LoginTime ends up as the moment
            // the login button was pressed.
            Session["LoginTime"] =DateTime.Now;
        }

        public SqlConnection GetConnection()
        {
            string constr = System.Configuration.ConfigurationManager.AppSettings["CONN2"].ToString();
            SqlConnection conn = new SqlConnection(constr);
            return conn;

        }
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            // Stops when the RequiredFieldValidators for name or password fail.
            if (!this.Page.IsValid) return;
            //判断是否合法
           
                //检测帐号密码
                string sql;
                string userName = txtUserName.Text.Trim();
                string passWord = txtPassWord.Text.Trim();
               
                 
                // Name and password are bound as parameters and compared with the stored Pass
                // value exactly as typed after trimming.
                sql = "select * from TC_User where Name=@Name and Pass=@Pass ";
                System.Data.SqlClient.SqlConnection conn = GetConnection();
                System.Data.SqlClient.SqlDataAdapter sda = new  System.Data.SqlClient.SqlDataAdapter(sql, conn);
                sda.SelectCommand.Parameters.AddWithValue("@Name", userName);
                sda.SelectCommand.Parameters.AddWithValue("@Pass", passWord);
               
                System.Data.DataSet ds = new System.Data.DataSet();

                sda.Fill(ds);
                // Any matching row counts as success; if several match, only the first supplies
                // LastTime and Permission.
                if (ds.Tables[0].Rows.Count!=0)
                    
                {

                    // The untrimmed text box value is stored here, although the query used the
                    // trimmed one.
                    Session["UserName"] = txtUserName.Text;
                    // LastTime is captured before main_left overwrites it with this login's time,
                    // so it still shows the previous visit.
                    Session["LastTime"] = ds.Tables[0].Rows[0]["LastTime"].ToString();
                    Session["Permission"] = ds.Tables[0].Rows[0]["Permission"].ToString();
                    Response.Redirect("main.aspx");
                }
                else
                {
                    // The startup script alerts and then sets location to login.aspx, which
                    // discards the entered values.
                    this.Page.RegisterStartupScript("starup", "<script>alert('用户名或密码错误！');location='login.aspx';</script>");
                   
                }


            
        }
    }
}
