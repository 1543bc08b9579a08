/*
 * A user control for an HTML editor held on the client, whose content travels in the hidden field
 * Hidden1. Page_Load builds path, the absolute http URL of the selvinex/Public/Editor/ folder on
 * the current host and port, and copies the control's ID into myID. Setting EditInfo stores HTML
 * in Hidden1 and registers a startup call to myLoad; reading it reverses some entity escaping.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using EntityBusiness;
using UEditorControl;
namespace website.Public.Editor
{	
	public partial class Editor : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlTextArea tEditor;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			NameValueCollection nvcServerVariables = System.Web.HttpContext.Current.Request.ServerVariables; 
			
			path += nvcServerVariables["SERVER_NAME"].Trim();
			path += ":" + nvcServerVariables["SERVER_PORT"].Trim();
			string ApplicationPath = System.Web.HttpContext.Current.Request.ApplicationPath;//获取虚拟顶层目录（“/”）
			if(ApplicationPath.Trim() !="/")	//添加“/”				 
			{
				ApplicationPath += "/" ;
			}
			path = "http://" + path + ApplicationPath + "selvinex/Public/Editor/";
			myID = this.ID;
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    

		}
		public string EditInfo
		{
			get
			{
				// Only &lt;, &gt;, &quot; (as a single quote) and &amp; are decoded, in that
				// order, and CRLF pairs are dropped. For example, "&amp;lt;" becomes "&lt;", not
				// "<".
				return Hidden1.Value.Replace("&lt;","<").Replace("&gt;",">").Replace("&quot;","'").Replace("&amp;","&").Replace("\r\n","");
			}
			set
			{
				Hidden1.Value = value;
				//调用客户端函数初始化
				//myLoad没有定义在web容器里面,所以必须使用Page.RegisterStartupScript,因为RegisterStartupScript在.aspx页上下文中运行代码,而RegisterClientScriptBlock是在web容器上下文中运行代码.
				this.Page.ClientScript.RegisterStartupScript(this.GetType(), System.Guid.NewGuid().ToString(), "<script>myLoad();</script>");
				
			}
		}
		
		public string myID  = "";
		public string path="";
		
	}
}
