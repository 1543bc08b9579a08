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
using EntityBusiness;
using UEditorControl;
namespace Microsoft.root
{
    public partial class editpage : System.Web.UI.Page
    {
        string sTemp5;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtEditTitle;
        protected System.Web.UI.WebControls.TextBox txtEditTime;
        protected System.Web.UI.WebControls.DropDownList EditTypeList;
        protected System.Web.UI.WebControls.TextBox txtPath;
        protected System.Web.UI.WebControls.FileUpload FileUpload1;
        protected System.Web.UI.WebControls.TextBox txtEditZY;
        protected UEditor UEditor1;
        protected System.Web.UI.WebControls.Button ButtonXG;

        protected void Page_Load(object sender, EventArgs e)
        {

            string a = Session["id"].ToString();

            string sql = "select * from New where ID=@ID";
            SqlConnection conn = GetConnection();
            SqlCommand comm = new SqlCommand(sql, conn);
            comm.Parameters.AddWithValue("@ID", a);
            conn.Open();
            SqlDataReader sdr = comm.ExecuteReader();

            if (sdr.Read())
            {
                
                string sTemp1 = sdr["Title"].ToString();
                Title = sTemp1;
                txtEditTitle.Text = sTemp1;
                string sTemp2;
                if (sdr[3].ToString().Equals(""))
                {
                    sTemp2 = "0000-00-00";
                    txtEditTime.Text = sTemp2;
                }
                else
                {
                    sTemp2 = Convert.ToDateTime(sdr[3]).ToString("yyyy-MM-dd");
                    txtEditTime.Text = sTemp2;
                
                }
                string sTemp3;
                if (sdr[4].ToString().Equals(""))
                {
                    sTemp3 = "无";
                    if (!IsPostBack) UEditor1.Text = sTemp3;
                }
                else
                {
                    sTemp3 = sdr.GetString(sdr.GetOrdinal("News"));
                    if (!IsPostBack) UEditor1.Text = sTemp3;
                }
                string sTemp4 = sdr.GetString(sdr.GetOrdinal("Type"));
                sTemp4 = sTemp4.Replace(" ", "");
                EditTypeList.SelectedValue = sTemp4;


                if (sdr[5].ToString().Equals(""))
                {
                    txtPath.Text = "nopic";
                }
                else
                {
                    sTemp5 = sdr.GetString(sdr.GetOrdinal("Path"));
                    txtPath.Text = sTemp5;
                }

                string sTemp6 = sdr.GetString(sdr.GetOrdinal("Tips"));
                sTemp6 = sTemp6.Replace(" ", "");
                txtEditZY.Text = sTemp6;
            }
            else
            {

                Response.Write("<script>alert('无此信息！')</script>");
            }
            conn.Close();
        }

        public SqlConnection GetConnection()
        {
            string constr = System.Configuration.ConfigurationManager.AppSettings["CONN2"].ToString();
            SqlConnection conn = new SqlConnection(constr);
            return conn;

        }
        protected void ButtonXG_Click(object sender, EventArgs e)
        {

            string path = sTemp5;

            bool fileOK2 = false;
            if (FileUpload1.HasFile)
            {
                String fileExtension1 = System.IO.Path.GetExtension(FileUpload1.FileName).ToLower();
                String[] allowedExtensions1 ={ ".gif",".png",".jpg",".bmp" };
                for (int i = 0; i < allowedExtensions1.Length; i++)
                {
                    if (fileExtension1 == allowedExtensions1[i])
                    {
                        fileOK2 = true;
                    }

                }


            }
            if (fileOK2)
            {
                try
                {
                   
                        {
                            FileUpload1.SaveAs(Server.MapPath("../Image/") + FileUpload1.FileName);
                            path = "../Image/" + FileUpload1.FileName;

                        }
                    

                }
                catch (Exception ee)
                {
                    Response.Write("<script language=javascript>alert('修改失败');window.self.close();</script>");
                    return;
                }


            }

            string a = Session["id"].ToString();

            string sTemp1 = Request.Form["txtEditTitle"].ToString();
            string sTemp2 = Request.Form["txtEditTime"].ToString();
            string sTemp4 = Request.Form["EditTypeList"].ToString();
           

            string sTemp6 = Request.Form["txtEditZY"].ToString();


            string sql = "update New set Title=@Title,News=@News,Type=@Type,Time=@Time,Path=@Path,Tips=@Tips where ID=@ID";
            SqlConnection conn = GetConnection();
            try
            {
                conn.Open();
                SqlCommand comm = new SqlCommand(sql, conn);
                comm.Parameters.AddWithValue("@Title", sTemp1);
                comm.Parameters.AddWithValue("@News", UEditor1.Text ?? "");
                comm.Parameters.AddWithValue("@Type", sTemp4);
                comm.Parameters.AddWithValue("@Time", sTemp2);
                comm.Parameters.AddWithValue("@Path", path ?? "");
                comm.Parameters.AddWithValue("@Tips", sTemp6);
                comm.Parameters.AddWithValue("@ID", a);
                comm.ExecuteNonQuery();
                comm.Dispose();
                conn.Close();
                Response.Write("<script language=javascript>alert('修改成功');window.self.close();</script>");
            }
            catch (Exception ee)
            {
                conn.Close();
                Response.Write("<script language=javascript>alert('修改失败');window.self.close();</script>");
            }

        }

    }
}
