/*
 * Adds a new record to the New table. Page_Load ends the response with a re-login script when no
 * user is in session. Button1_Click optionally saves an uploaded gif, png, jpg or bmp under
 * ../Image/ and takes the editor's posted body through divHtml. It inserts title, body, type,
 * time, picture path and summary with a parameterized INSERT. Then it sets Session["bs"] and
 * redirects to newstable.aspx, or shows an alert when something fails.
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
    public partial class manager : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.TextBox txtTime;
        protected System.Web.UI.WebControls.DropDownList TypeList;
        protected System.Web.UI.WebControls.FileUpload FileUpload1;
        protected System.Web.UI.WebControls.TextBox txtZY;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divHtml;
        protected UEditorControl.UEditor UEditor1;
        protected System.Web.UI.WebControls.Button Button1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["UserName"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时，请重新登陆！');window.self.close();top.location.href='login.aspx';</script>");
                // Response.End stops the request here, so neither the page content nor
                // Button1_Click runs without a session user.
                Response.End();
            }
        }

        public SqlConnection GetConnection()
        {
            string constr = System.Configuration.ConfigurationManager.AppSettings["CONN2"].ToString();
            SqlConnection conn = new SqlConnection(constr);
            return conn;

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // "nopic" marks a record without an image; index.aspx replaces it with a default
            // picture.
            string path = "nopic";

            bool fileOK = false;
            
            if (FileUpload1.HasFile)
            {
                
                // ToLower makes the check case-insensitive, so PHOTO.JPG passes.
                String fileExtension = System.IO.Path.GetExtension(FileUpload1.FileName).ToLower();
                String[] allowedExtensions ={ ".gif",".png",".jpg",".bmp" };
                for (int i = 0; i < allowedExtensions.Length; i++)
                {
                    if (fileExtension == allowedExtensions[i])
                    {
                        fileOK = true;
                    }
                }
                if (fileOK)
                {
                    try
                    {
                   
                                // The file is saved under its client name in ../Image/ relative to
                                // this page and replaces any file of that name. The stored path
                                // uses the same relative form.
                                FileUpload1.SaveAs(Server.MapPath("../Image/") + FileUpload1.FileName);
                                path = "../Image/" + FileUpload1.FileName;

                         
                    }
                    catch (Exception ee)
                    {
                        // A failed save returns before the INSERT, so no record is added.
                        Response.Write("<script language=javascript>alert('添加失败');</script>");
                        return;
                    }

                }
                else
                {
                    // A rejected extension only sets Session["bs1"]; the record is still inserted
                    // with path "nopic".
                    Session["bs1"] = "1";
                }
            }
            // The body is taken from the raw posted UEditor1 field via divHtml.InnerHtml, so the
            // same HTML is shown in divHtml if the page renders again after a failure.
            divHtml.InnerHtml = Request.Form["UEditor1"];


            string sql = "insert into New(Title,News,Type,Time,Path,Tips) values(@Title,@News,@Type,@Time,@Path,@Tips)";
          
                SqlConnection conn = GetConnection();
                try
                {
                    conn.Open();
                    SqlCommand comm = new SqlCommand(sql, conn);
                    comm.Parameters.AddWithValue("@Title", txtTitle.Text.Trim());
                    // A missing body is written as an empty string.
                    comm.Parameters.AddWithValue("@News", divHtml.InnerHtml ?? "");
                    comm.Parameters.AddWithValue("@Type", TypeList.SelectedItem.Value.Trim());
                    comm.Parameters.AddWithValue("@Time", txtTime.Text.Trim());
                    comm.Parameters.AddWithValue("@Path", path);
                    comm.Parameters.AddWithValue("@Tips", txtZY.Text.Trim());
                    comm.ExecuteNonQuery();
                    comm.Dispose();
                    conn.Close();
                    // Session["bs"] is set only after ExecuteNonQuery succeeds, just before
                    // redirecting to the list page.
                    Session["bs"] = "1";
                    Response.Redirect("newstable.aspx");
                }
                catch (Exception ee)
                {
                    conn.Close();
                    Response.Write("<script language=javascript>alert('添加失败');</script>");

                }
            
        }
    }
}
