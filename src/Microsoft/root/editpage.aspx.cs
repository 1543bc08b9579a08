/*
 * Edits one record of the New table, chosen by the ID held in Session["id"]. Page_Load reads the
 * record on every request, postbacks included, and fills the title, date, type, picture path and
 * summary controls. The UEditor body is set only on the first request. ButtonXG_Click optionally
 * saves an uploaded image under ../Image/, writes every field back with a parameterized UPDATE,
 * and reports through an alert that closes the window.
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
using EntityBusiness;
using UEditorControl;
namespace Microsoft.root
{
    public partial class editpage : System.Web.UI.Page
    {
        /// <summary>
        /// Carries the record's Path from Page_Load to ButtonXG_Click within the same postback,
        /// since page fields do not persist between requests. It stays null when the stored Path is
        /// empty.
        /// </summary>
        string storedPath;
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

            // Session["id"] must be set before this page is requested; if it is absent, ToString
            // throws.
            string id = Session["id"].ToString();

            string sql = "select * from New where ID=@ID";
            SqlConnection conn = GetConnection();
            SqlCommand comm = new SqlCommand(sql, conn);
            comm.Parameters.AddWithValue("@ID", id);
            conn.Open();
            SqlDataReader sdr = comm.ExecuteReader();

            if (sdr.Read())
            {
                
                string title = sdr["Title"].ToString();
                Title = title;
                txtEditTitle.Text = title;
                string time;
                // Time, body and path are read by position (ordinals 3, 4 and 5 of select *), so
                // they depend on the table's column order. A NULL reads as "" here, so a missing
                // time shows the placeholder 0000-00-00.
                if (sdr[3].ToString().Equals(""))
                {
                    time = "0000-00-00";
                    txtEditTime.Text = time;
                }
                else
                {
                    time = Convert.ToDateTime(sdr[3]).ToString("yyyy-MM-dd");
                    txtEditTime.Text = time;
                
                }
                string news;
                // An empty body puts placeholder text into the editor on the first load.
                if (sdr[4].ToString().Equals(""))
                {
                    news = "无";
                    if (!IsPostBack) UEditor1.Text = news;
                }
                else
                {
                    news = sdr.GetString(sdr.GetOrdinal("News"));
                    if (!IsPostBack) UEditor1.Text = news;
                }
                // GetString throws on a NULL Type, and later on a NULL Tips, because neither has
                // an empty check. Spaces are removed so that, for example, "00001 " becomes
                // "00001" and can match a list item value.
                string type = sdr.GetString(sdr.GetOrdinal("Type"));
                type = type.Replace(" ", "");
                EditTypeList.SelectedValue = type;


                // An empty Path shows "nopic" in the text box but leaves storedPath null.
                if (sdr[5].ToString().Equals(""))
                {
                    txtPath.Text = "nopic";
                }
                else
                {
                    storedPath = sdr.GetString(sdr.GetOrdinal("Path"));
                    txtPath.Text = storedPath;
                }

                string tips = sdr.GetString(sdr.GetOrdinal("Tips"));
                tips = tips.Replace(" ", "");
                txtEditZY.Text = tips;
            }
            else
            {

                Response.Write("<script>alert('无此信息！')</script>");
            }
            conn.Close();
        }

        public SqlConnection GetConnection()
        {
            // The connection string comes from the CONN2 app setting; a missing key throws on
            // ToString. The connection is returned unopened, and each caller opens and closes it.
            string constr = System.Configuration.ConfigurationManager.AppSettings["CONN2"].ToString();
            SqlConnection conn = new SqlConnection(constr);
            return conn;

        }
        protected void ButtonXG_Click(object sender, EventArgs e)
        {

            // Starting from the stored path keeps the current picture unless a permitted image is
            // uploaded.
            string path = storedPath;

            bool fileOK = false;
            if (FileUpload1.HasFile)
            {
                // ToLower makes the check case-insensitive, so PHOTO.JPG passes. Any other
                // extension leaves fileOK false, and the upload is ignored without a message.
                String fileExtension = System.IO.Path.GetExtension(FileUpload1.FileName).ToLower();
                String[] allowedExtensions ={ ".gif",".png",".jpg",".bmp" };
                for (int i = 0; i < allowedExtensions.Length; i++)
                {
                    if (fileExtension == allowedExtensions[i])
                    {
                        fileOK = true;
                    }

                }


            }
            if (fileOK)
            {
                try
                {
                   
                        {
                            // The file is saved under its client name in ../Image/ and replaces a
                            // same-named file. The stored path uses the same page-relative form.
                            FileUpload1.SaveAs(Server.MapPath("../Image/") + FileUpload1.FileName);
                            path = "../Image/" + FileUpload1.FileName;

                        }
                    

                }
                catch (Exception ee)
                {
                    // A failed save returns before the UPDATE, so the record keeps its old values.
                    Response.Write("<script language=javascript>alert('修改失败');window.self.close();</script>");
                    return;
                }


            }

            string id = Session["id"].ToString();

            // Values are read from Request.Form rather than the controls, because Page_Load has
            // already reset txtEditTitle, txtEditTime and EditTypeList from the database on this
            // postback.
            string title = Request.Form["txtEditTitle"].ToString();
            string time = Request.Form["txtEditTime"].ToString();
            string type = Request.Form["EditTypeList"].ToString();
           

            string tips = Request.Form["txtEditZY"].ToString();


            // All seven values are bound as parameters; Time is passed as the posted string, not
            // as a DateTime.
            string sql = "update New set Title=@Title,News=@News,Type=@Type,Time=@Time,Path=@Path,Tips=@Tips where ID=@ID";
            SqlConnection conn = GetConnection();
            try
            {
                conn.Open();
                SqlCommand comm = new SqlCommand(sql, conn);
                comm.Parameters.AddWithValue("@Title", title);
                comm.Parameters.AddWithValue("@News", UEditor1.Text ?? "");
                comm.Parameters.AddWithValue("@Type", type);
                comm.Parameters.AddWithValue("@Time", time);
                // A null path (empty stored Path and no accepted upload) is written as an empty
                // string, not the "nopic" shown in the text box.
                comm.Parameters.AddWithValue("@Path", path ?? "");
                comm.Parameters.AddWithValue("@Tips", tips);
                comm.Parameters.AddWithValue("@ID", id);
                comm.ExecuteNonQuery();
                comm.Dispose();
                conn.Close();
                Response.Write("<script language=javascript>alert('修改成功');window.self.close();</script>");
            }
            catch (Exception ee)
            {
                conn.Close();
                // Any exception from opening, binding or executing ends here; the connection is
                // closed and the same closing alert path is used as for success.
                Response.Write("<script language=javascript>alert('修改失败');window.self.close();</script>");
            }

        }

    }
}
