// Stand-in for the AspnetUpload module (Bestcomy.Web.Controls.Upload), which no registry serves:
// it hands on to the files that ASP.NET itself parsed from the request (Request.Files).
using System.Collections.ObjectModel;
using System.Web;

namespace Bestcomy.Web.Controls.Upload
{
    public class AspnetUpload
    {
        public string UploadFolder { get; set; }

        /// <summary>The files posted under the form field name; a field left empty yields none.</summary>
        public static UploadFileCollection GetUploadFiles(string name)
        {
            UploadFileCollection files = new UploadFileCollection();
            HttpFileCollection posted = HttpContext.Current.Request.Files;
            for (int i = 0; i < posted.Count; i++)
            {
                if (posted.AllKeys[i] == name && posted[i].FileName != "")
                {
                    files.Add(new UploadFile(posted[i]));
                }
            }
            return files;
        }
    }

    public class UploadFileCollection : Collection<UploadFile>
    {
    }

    public class UploadFile
    {
        private HttpPostedFile file;

        public UploadFile(HttpPostedFile file)
        {
            this.file = file;
        }

        public string FileName
        {
            get { return file.FileName; }
        }

        public void SaveAs(string path)
        {
            file.SaveAs(path);
        }
    }
}
