/*
 * Backs an editor dialog that inserts an image either by upload or by a typed URL. Page_Load needs
 * a type query parameter. It builds the public uploadFile URL and the matching physical folder,
 * and on first load wires BTN_OK to the client check myCheck. On click, uploaded files are saved
 * under new GUID names. Each file, or the typed URL, is passed to the client function OK through a
 * startup script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Util;
using System.IO;
using Bestcomy.Web.Controls.Upload;
namespace website.Public.Editor
{
    public partial class fileUpload : System.Web.UI.Page
    {
        public string path = "";
        public string fileName = "";
        public string type = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // The type parameter is required: without it, Trim is called on null and the request
            // fails.
            type = Request["type"].Trim();
            System.Collections.Specialized.NameValueCollection coll;
            coll = HttpContext.Current.Request.ServerVariables;
            path = path + coll["SERVER_NAME"].Trim();//得到服务器地址
            path = path + ":" + coll["SERVER_PORT"].Trim();//得到端口号

            String CurPth = HttpContext.Current.Request.ApplicationPath;//得到当前目录
            if (CurPth.Trim() != "/")
            {
                CurPth = CurPth + "/";
            }
            path = "http://" + path + CurPth + "uploadFile/";
            String SavePth = Path.Combine(Request.PhysicalApplicationPath, "uploadFile");
            AspnetUpload au = new AspnetUpload();
            au.UploadFolder = SavePth;
            if (!IsPostBack)
            {
                // A false return from myCheck cancels the postback, so the server click runs only
                // after the client check passes.
                BTN_OK.Attributes.Add("onclick", "return myCheck('" + HttpUtility.JavaScriptStringEncode(type) + "')");
            }
            
            
        }

        protected void BTN_OK_Click(object sender, EventArgs e)
        {
            // Radio1 selects upload. Otherwise the URL typed in TB_Intel is passed on with no file
            // handling.
            if (Radio1.Checked)
            {
                string savePath = Path.Combine(Request.PhysicalApplicationPath, "uploadFile");
                UploadFileCollection files;

                int filedot;
                string filetype;

                files = AspnetUpload.GetUploadFiles("imgFile");
                foreach (UploadFile file in files)
                {
                    if (file != null)
                    {
                        // "Photo.PNG" gives filetype "png" and a saved name of a new GUID plus
                        // ".PNG", so different uploads with the same name never overwrite each
                        // other. A name without a dot gives filedot -1, so filetype is the whole
                        // lowercased name and the file is saved with no extension.
                        fileName = Path.GetFileName(file.FileName);
                        filedot = fileName.LastIndexOf(".");
                        filetype = fileName.Substring(filedot + 1).ToLower();
                        fileName = Guid.NewGuid() + (filedot >= 0 ? fileName.Substring(filedot) : "");
                        file.SaveAs(Path.Combine(savePath, fileName));
                        // Each file registers its own script under a fresh GUID key, so several
                        // uploads each call OK. Every argument is encoded for a single-quoted
                        // JavaScript string.
                        ClientScript.RegisterStartupScript(this.GetType(), Guid.NewGuid().ToString(), "<script script=javascript>OK('" + HttpUtility.JavaScriptStringEncode(path + fileName) + "','" + HttpUtility.JavaScriptStringEncode(type) + "','" + HttpUtility.JavaScriptStringEncode(TB_width.Text) + "','" + HttpUtility.JavaScriptStringEncode(TB_height.Text) + "','" + HttpUtility.JavaScriptStringEncode(filetype) + "');</script>");
                    }
                }
            }
            else
            {
                // The URL branch passes four arguments to OK, without a file type.
                this.ClientScript.RegisterStartupScript(this.GetType(), Guid.NewGuid().ToString(), "<script script=javascript>OK('" + HttpUtility.JavaScriptStringEncode(TB_Intel.Value) + "','" + HttpUtility.JavaScriptStringEncode(type) + "','" + HttpUtility.JavaScriptStringEncode(TB_width.Text) + "','" + HttpUtility.JavaScriptStringEncode(TB_height.Text) + "');</script>");
            }
        }
    }
}
