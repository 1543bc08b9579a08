namespace Microsoft.news
{
    public partial class newsdetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater RPT_news;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl NewsContent;
    }
}
