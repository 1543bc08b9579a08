namespace Microsoft.userControl
{
    public partial class newsListMore
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HID_SQL;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
