namespace Microsoft
{
    public partial class recruit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
