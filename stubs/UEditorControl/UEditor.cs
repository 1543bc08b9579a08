// Stand-in for the UEditor rich-text editor control (UEditorControl.dll), which no registry serves:
// a plain textarea named by the control's UniqueID, so the page posts its HTML under that name.
using System.Collections.Specialized;
using System.Web.UI;

namespace UEditorControl
{
    public class UEditor : Control, IPostBackDataHandler
    {
        /// <summary>The HTML: what the browser posted, loaded before Page_Load as input controls do, or what the page set since.</summary>
        public string Text { get; set; } = "";

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            Text = postCollection[postDataKey];
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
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
