/*
 * Shows one record of type '00003' from the New table as HTML inside the NewsContent element,
 * chosen by the id query-string value. Page_Load sets path from CommonFunction.returnHttpLink on
 * every request. On the first request only, when an id is present, it calls setShow, which queries
 * through dataAccess.getTable1 and builds the markup as a string.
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
    public partial class about : System.Web.UI.Page
    {
        dataAccess sda = new dataAccess();
         CommonFunction comF = new CommonFunction();
         public string path = "";
         protected System.Web.UI.HtmlControls.HtmlForm form1;
         protected System.Web.UI.HtmlControls.HtmlGenericControl NewsContent;
        protected void Page_Load(object sender, EventArgs e)
        {
            path = comF.returnHttpLink();
            if (!IsPostBack)
            {
                if (Request["id"] != null)
                {
                    setShow(Request["id"].ToString().Trim());
                }


            }

        }
        private void setShow(string id)
        {
            string str = "";

            // The query reads Request["id"] again, untrimmed, with each single quote doubled. Only
            // a row of type '00003' with that id matches.
            string sql = "select ID,title,News,type from New where  type='00003'"
               + "and id='" + Request["id"].ToString().Replace("'", "''") + "' ";
            DataTable dt = sda.getTable1(sql);
            if (dt.Rows.Count > 0)
            {
                
                // The page title takes the trimmed title, while the visible title div gets it
                // untrimmed. Line breaks in the body become <br> tags.
                Title = dt.Rows[0]["title"].ToString().Trim();

                str = str + "<div id=\"newsTitle\" class='newsTitle'>" + dt.Rows[0]["title"].ToString() + "</div>";

                str = str + "<div id=\"newsContent\" class='newsContent'><div style='font-size:12pt;font-type:宋体'>" + dt.Rows[0]["News"].ToString().Replace("\r\n", "<br>") + "</div>";
                str = str + "<div class=\"kong\"></div>";
            }
            // This closing div is appended even when no row is found, so an empty result renders a
            // lone </div>.
            str = str + "</div>";

            NewsContent.InnerHtml = str;
        }
    }
}
