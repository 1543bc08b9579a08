namespace website.Public.Editor
{
    public partial class fileUpload
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TB_Intel;
        protected global::System.Web.UI.WebControls.TextBox TB_width;
        protected global::System.Web.UI.WebControls.TextBox TB_height;
        protected global::System.Web.UI.HtmlControls.HtmlSelect d_filter;
        protected global::System.Web.UI.HtmlControls.HtmlSelect d_align;
        protected global::System.Web.UI.HtmlControls.HtmlInputText d_vspace;
        protected global::System.Web.UI.HtmlControls.HtmlInputText d_hspace;
        protected global::System.Web.UI.WebControls.Button BTN_OK;
    }
}
