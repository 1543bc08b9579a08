namespace Microsoft.root
{
    public partial class main_top
    {
        protected global::System.Web.UI.WebControls.Literal ltScript;
    }
}
