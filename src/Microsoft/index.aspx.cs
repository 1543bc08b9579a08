/*
 * Builds the home page's news list. On the first request, Page_Load binds the three newest records
 * of type "00001" and its related type IDs to RPT_news, with titles and tips shortened by Cutstr
 * to length 50. newsBind also fills adpic0–adpic2 with <img> tags for the first three records'
 * pictures. A default image stands in when a record has none. path comes from returnHttpLink on
 * every request, and all values are page fields rebuilt per request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EntityBusiness;
using EntityBusiness.Public;

namespace Microsoft
{
    public partial class index : System.Web.UI.Page
    {
        public string path = "";
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater RPT_news;

        dataAccess sda = new dataAccess();
        CommonFunction comF = new CommonFunction();
        public string imgHtml1;

        public string adpic0 = "";
        public string adpic1 = "";
        public string adpic2 = "";
        protected System.Web.UI.HtmlControls.HtmlGenericControl newsImg1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl newsImg2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl newsImg3;
        protected void Page_Load(object sender, EventArgs e)
        {
            path = comF.returnHttpLink();
            if (!IsPostBack)
            {

                newsBind(RPT_news, "00001", 3, 50);
            }
        }
        /// <summary>将新闻内容绑定到Repeater控件上显示</summary>
        public void newsBind(Repeater rpt, string type, int itemCount, int length)
        {
            // Everything before the last comma of GetTypeID's result is kept, so "a,b," becomes
            // "a,b". GetTypeID is called twice, and a result without a comma gives LastIndexOf -1,
            // which makes Substring throw.
            string typeID = comF.GetTypeID(type).Substring(0, comF.GetTypeID(type).LastIndexOf(","));
            // itemCount goes into TOP and the type list into IN. Title is also selected as Title2,
            // so the bound row keeps an unshortened copy. Style 120 with varchar(10) turns time
            // into yyyy-mm-dd.
            string sql = "select top " + itemCount.ToString() + " Title,Title as Title2,ID,Tips,News,path,convert(varchar(10),time,120) as time from New where Type in (" + typeID.Trim() + ") order by time DESC";
            DataTable dt = sda.getTable1(sql);

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Double quotes become &quot; before Cutstr runs. Only Title and Tips are
                    // rewritten here.
                    dt.Rows[i]["Title"] = comF.Cutstr(dt.Rows[i]["Title"].ToString().Trim().Replace("\"", "&quot;"), length);
                    dt.Rows[i]["Tips"] = comF.Cutstr(dt.Rows[i]["Tips"].ToString().Trim().Replace("\"", "&quot;"), length);


                    //将图片对应的链接添加到地址变量
                    string imgPath = dt.Rows[i]["Path"].ToString();
                    // Only rows 0 to 2 feed the picture fields. A Path of "nopic" (the value
                    // manager.aspx writes when no image is saved) or an empty Path falls back to
                    // Image/index_L/L3.jpg.
                    if (i == 0)
                    {
                        adpic0 = imgPath;
                        if (adpic0.Equals("nopic") || adpic0.Equals(""))
                        {
                            adpic0 = "Image/index_L/L3.jpg";
                        }
                    }
                    if (i == 1)
                    {
                        adpic1 = imgPath;
                        if (adpic1.Equals("nopic") || adpic1.Equals(""))
                        {
                            adpic1 = "Image/index_L/L3.jpg";
                        }
                    }
                    if (i == 2)
                    {
                        adpic2 = imgPath;
                        if (adpic2.Equals("nopic") || adpic2.Equals(""))
                        {
                            adpic2 = "Image/index_L/L3.jpg";
                        }
                    }
                }
                // The wrapping runs once after the loop. With fewer than three rows, the unfilled
                // fields become <img> tags with an empty src. With no rows at all, they stay empty
                // strings.
                adpic0 = "<img src=\"" + adpic0 + "\" width=\"70\" height=\"45\"/>";
                adpic1 = "<img src=\"" + adpic1 + "\" width=\"70\" height=\"45\"/>";
                adpic2 = "<img src=\"" + adpic2 + "\" width=\"70\" height=\"45\"/>";


            }
            // Binding runs even for an empty table, so the repeater then renders no items.
            rpt.DataSource = dt;
            rpt.DataBind();
        }
    }
}
