namespace EntityBusiness.Public
{
    /// <summary>新闻页面的基类</summary>
    public class newsAllowPage : System.Web.UI.Page
    {
    }
}
