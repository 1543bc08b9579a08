// Stand-in for the UEditor rich-text editor control (UEditorControl.dll), which no registry serves:
// a plain textarea named by the control's UniqueID, so the page posts its HTML under that name.
using System.Web.UI;

namespace UEditorControl
{
    public class UEditor : Control
    {
        private string text = "";

        /// <summary>The HTML: on a postback what the browser posted, else what the page set.</summary>
        public string Text
        {
            get { return (Page.IsPostBack ? Page.Request.Form[UniqueID] : null) ?? text; }
            set { text = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, "15");
            writer.AddAttribute(HtmlTextWriterAttribute.Cols, "80");
            writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
            writer.WriteEncodedText(Text);
            writer.RenderEndTag();
        }
    }
}
