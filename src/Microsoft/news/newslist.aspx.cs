/*
 * Lists the five newest records of type "00001" and its related type IDs in RPT_news, with titles
 * shortened by Cutstr to length 30. The page derives from newsAllowPage rather than Page. It sets
 * path from returnHttpLink on every request and binds only on the first.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.userControl;

using EntityBusiness;
using EntityBusiness.Public;
namespace Microsoft.news
{
    public partial class newslist : newsAllowPage
    {
        dataAccess sda = new dataAccess();
        CommonFunction comF = new CommonFunction();
        public string imgHtml1;
        public string path = "";
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater RPT_news;
        protected newsListMore listmore;
        protected void Page_Load(object sender, EventArgs e)
        {
            path = comF.returnHttpLink();
            if (!IsPostBack)
            {

              
        
                newsBind(RPT_news, "00001", 5, 30);
            }
        }
        /// <summary>将新闻内容绑定到Repeater控件上显示</summary>
        public void newsBind(Repeater rpt, string type, int itemCount, int length)
        {
            // Same derivation as the home page: everything before the last comma of GetTypeID's
            // result forms the IN list, and a result without a comma throws.
            string typeID = comF.GetTypeID(type).Substring(0, comF.GetTypeID(type).LastIndexOf(","));
            string sql = "select top " + itemCount.ToString() + " Title,Title as Title2,ID,News,path,convert(varchar(10),time,120) as time from New where Type in (" + typeID.Trim() + ") order by time DESC";
            DataTable dt = sda.getTable1(sql);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Only Title is shortened and no picture fields are set. Title2 keeps the full
                    // title for the repeater.
                    dt.Rows[i]["Title"] = comF.Cutstr(dt.Rows[i]["Title"].ToString().Trim().Replace("\"", "&quot;"), length);

                }

            }
            rpt.DataSource = dt;
            rpt.DataBind();
        }
    }
}
