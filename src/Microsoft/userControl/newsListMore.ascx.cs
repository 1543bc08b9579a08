/*
 * User control that lists news of type 00001, newest first, through the paging grid helpers of its
 * base class. OnInit hands GridView1 to DataGrid_Init before the base init runs. On first load,
 * newsBind stores the query in the HID_SQL hidden field and binds it with Grid_BindData.
 * RowDataBound then replaces each data row's title cell with a link to newsdetail.aspx and the
 * date, and hides the other cells.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Microsoft.userControl
{
    public partial class  newsListMore : EntityBusiness.Public.newsAllowPage1
    {
        EntityBusiness.Public.CommonFunction comF = new EntityBusiness.Public.CommonFunction();
        EntityBusiness.dataAccess sda = new EntityBusiness.dataAccess();
        int cutStringLength = 0;
        /// <summary>
        /// menuID is static, so setting MenuID on one instance changes the value seen by every
        /// instance in the application.
        /// </summary>
        private static string menuID = "";
        private bool isSearch = false;
        private string type = "";
        private string searchFiled = "";

        public bool IsSearch
        {
            get { return isSearch; }
            set { isSearch = value; }
        }

        public string MenuID
        {
            get { return menuID; }
            set { menuID = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        public string SearchFiled
        {
            get { return searchFiled; }
            set { searchFiled = value; }
        }

        public int CutStringLength
        {
            get { return cutStringLength; }
            set { cutStringLength = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                newsBind();
            }
        }

        override protected void OnInit(EventArgs e)
        {
            // The grid is registered with the base class before base.OnInit, so its setup is in
            // place before the Init event.
            base.DataGrid_Init(GridView1);
            base.OnInit(e);
        }

        private void newsBind()
        {
            string sql = "select Title,Title as Title2,id,path,convert(varchar(10),time,120) as time from New where Type='00001' order by time DESC";
            // The query text is kept in HID_SQL, which travels with the page, before Grid_BindData
            // runs it.
            this.HID_SQL.Value = sql;
            base.Grid_BindData(sql);
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have RowIndex -1, so only data rows are rebuilt.
            if (e.Row.RowIndex != -1)
            {
                string txt = "<div style=\" width:95%;float:left;\">";
                txt += "<table cellpadding=\"0\" cellspacing=\"0\" border=\"0\" width=\"100%\"><tr>";
                txt += "<td align=\"left\" valign=\"top\">";
                txt += "<div style=\"float:left; width:100%; left:16px; position:relative;\"><div>";
                txt += "<table cellpadding=\"0\" cellspacing=\"0\" border=\"0\" style=\"width:100%\">";
                txt += "<tr style=\"height:30px;line-height:30px;\">";
                // Cell 2 supplies the title and cell 0 the id for the newsdetail.aspx link. The
                // full title goes into the tooltip and the text shown passes through Cutstr with a
                // limit of 70.
                txt += "<td align=\"left\"><img src=\"" + comF.returnHttpLink() + "IMG/31.gif \" width=\"3px\" height=\"3px\" />&nbsp;<a title=\"" + e.Row.Cells[2].Text.Trim() + "\" href=\"" + comF.returnHttpLink() + "newsdetail.aspx?id=" + e.Row.Cells[0].Text.Trim() + "\" style=\"font-size:9pt; text-decoration:none;color:#000;\" target=\"_blank\" onmouseover=\"this.style.color='red'\" onmouseout=\"this.style.color='black'\" >" + comF.Cutstr(e.Row.Cells[2].Text.Trim(), 70) + "</a></td>";
                txt += "<td align=\"right\" style=\"font-size:9pt; text-decoration:none;color:#000; padding-right:30px;\">【" + comF.CutDateTime(e.Row.Cells[3].Text.Trim()) + "】</td></tr></table> ";
                txt += "</div></div> </td></tr></table></div>";
                e.Row.Cells[2].Text = txt;
                // Only the rebuilt title cell stays visible. The date now appears inside it, so
                // cells 0, 1 and 3 are hidden.
                e.Row.Cells[3].Attributes.Add("style", "display:none;");//时间
                e.Row.Cells[1].Attributes.Add("style", "display:none;");
                e.Row.Cells[0].Attributes.Add("style", "display:none;");
            }
        }

        private bool isMenu(string memuID)
        {
            bool flag = false;
            // Returns true when any TB_Type row's fid contains the given id as a substring, with
            // single quotes doubled to keep it inside the literal.
            string sql = "select id from TB_Type where fid like'%" + memuID.Replace("'", "''") + "%'";
            DataTable dt = sda.getTable1(sql);
            if (dt.Rows.Count > 0)
            {
                flag = true;
            }
            return flag;
        }
    }
}
