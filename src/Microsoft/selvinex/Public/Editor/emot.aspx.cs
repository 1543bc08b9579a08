/*
 * Builds the absolute URL of the editor's face image folder from the request's server name, port
 * and application path, and stores it in path for the page to use.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Util;

namespace Editor
{
    public partial class emot : System.Web.UI.Page
    {
        public string path = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            System.Collections.Specialized.NameValueCollection coll;
            coll = HttpContext.Current.Request.ServerVariables;
            path = path + coll["SERVER_NAME"].Trim();//得到服务器地址
            path = path + ":" + coll["SERVER_PORT"].Trim();//得到端口号


            String CurPth = HttpContext.Current.Request.ApplicationPath;//得到当前目录
            // A virtual directory gains a trailing slash so the folder name joins cleanly. An
            // application path of "/cms" gives ".../cms/selvinex/Public/Editor/face/", and a root
            // path "/" is used unchanged.
            if (CurPth.Trim() != "/")
            {
                CurPth = CurPth + "/";
            }
            path = "http://" + path + CurPth + "selvinex/Public/Editor/face/";
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so designer wiring exists before the Init
        /// event fires.
        /// </summary>
        override protected void OnInit(EventArgs e)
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
        #endregion
    }
}
