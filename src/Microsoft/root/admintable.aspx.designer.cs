namespace Microsoft.root
{
    public partial class admintable
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Labeladd;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox2;
        protected global::System.Web.UI.WebControls.Button btnAllDelete;
        protected global::System.Web.UI.WebControls.Button btnQX;
        protected global::System.Web.UI.WebControls.Button ShowAll;
    }
}
