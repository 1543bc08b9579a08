/*
 * Uploads files through the Bestcomy AspnetUpload component into the application's uploadFile
 * folder and passes each file's URL and title to the client. Page_Load builds path as the absolute
 * http URL of that folder and points the component at the physical folder. BTN_Insert_Click saves
 * every file posted in "file1" under a GUID name and registers a call to the client function OK.
 */
using System;
using System.ComponentModel;
using System.IO;
using EntityBusiness;

namespace website.Public.Editor
{
	public partial class uploadFile : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox TB_title;
		protected System.Web.UI.WebControls.Button BTN_Insert;
		protected System.Web.UI.HtmlControls.HtmlInputHidden HID_File;
        

		protected void Page_Load(object sender, System.EventArgs e)
		{
			System.Collections.Specialized.NameValueCollection nvcServerVariables = System.Web.HttpContext.Current.Request.ServerVariables; 
			
			path += nvcServerVariables["SERVER_NAME"].Trim();
			path += ":" + nvcServerVariables["SERVER_PORT"].Trim();
			string ApplicationPath = System.Web.HttpContext.Current.Request.ApplicationPath;//获取虚拟顶层目录（“/”）
			if(ApplicationPath.Trim() !="/")	//添加“/”				 
			{
				ApplicationPath += "/" ;
			}
			
			path = "http://" + path + ApplicationPath + "uploadFile/";
			string YourSaveDir = Path.Combine(Request.PhysicalApplicationPath, "uploadFile");

			//获得上传代理实例
			Bestcomy.Web.Controls.Upload.AspnetUpload upload = new Bestcomy.Web.Controls.Upload.AspnetUpload(); 
			//设置上传目录
			upload.UploadFolder = YourSaveDir;
			if(!IsPostBack)
			{
				// Attached only on the first request. The browser copies File1's value into
				// HID_File and submits only if checkInfo, given TB_title, returns true.
				BTN_Insert.Attributes.Add("onclick","document.getElementById('HID_File').value=document.getElementById('File1').value;return checkInfo('TB_title|','标题|','0|')");
			}
		}


		protected void BTN_Insert_Click(object sender, System.EventArgs e)
		{
			//保存上传来的文件
			string savePath = Path.Combine(Request.PhysicalApplicationPath, "uploadFile");
			//获取上传文件集合
			Bestcomy.Web.Controls.Upload.UploadFileCollection targetCollection = Bestcomy.Web.Controls.Upload.AspnetUpload.GetUploadFiles("file1"); 
		 
			foreach(Bestcomy.Web.Controls.Upload.UploadFile ufile in targetCollection)
			{
				if(ufile != null)
				{
					string fileName = Path.GetFileName(ufile.FileName);
					int filedot = fileName.LastIndexOf(".");            
					// Only the extension of the client name is kept, so "a.b.png" is saved as
					// "<guid>.png" and a name without a dot gets no extension. Uploads with the
					// same name therefore do not overwrite each other.
					string saveFileName = Guid.NewGuid() + (filedot >= 0 ? fileName.Substring(filedot) : "");
					ufile.SaveAs(Path.Combine(savePath,saveFileName));

				
					// Both arguments are JavaScript-string-encoded for the single-quoted call.
					// Each file gets its own script key, so several files produce several OK
					// calls.
					ClientScript.RegisterStartupScript(this.GetType(), System.Guid.NewGuid().ToString(), "<script script=javascript>OK('" + System.Web.HttpUtility.JavaScriptStringEncode(path + saveFileName) + "','" + System.Web.HttpUtility.JavaScriptStringEncode(TB_title.Text) + "');</script>");
				}
			}
          
           
		}

		public string path = "";
	}
}
