/*
 * Base for user controls that show a paged GridView. DataGrid_Init must run first, to hold the
 * grid and hook its paging event. Grid_BindData fills the grid from a SQL query, and a page change
 * binds it again with the query read from the control's HID_SQL hidden field.
 */
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace EntityBusiness.Public
{
    /// <summary>分页新闻列表用户控件的基类：绑定 SQL 保存在控件的 HID_SQL 隐藏域中</summary>
    public class newsAllowPage1 : System.Web.UI.UserControl
    {
        private GridView grid;
        private dataAccess sda = new dataAccess();

        public void DataGrid_Init(GridView grid)
        {
            this.grid = grid;
            grid.AllowPaging = true;
            grid.PageIndexChanging += Grid_PageIndexChanging;
        }

        public void Grid_BindData(string sql)
        {
            grid.DataSource = sda.getTable1(sql);
            grid.DataBind();
        }

        private void Grid_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            grid.PageIndex = e.NewPageIndex;
            // This expects an HtmlInputHidden named HID_SQL inside the control.
            Grid_BindData(((HtmlInputHidden)FindControl("HID_SQL")).Value);
        }
    }
}
