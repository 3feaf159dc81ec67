// Stand-in for the NeatUpload library's InputFile control, which is not available: a plain file
// input over the file that ASP.NET itself receives with the postback.
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Brettle.Web.NeatUpload
{
    /// <summary>
    /// Serves a plain file input whose upload is read from Request.Files under the control's
    /// UniqueID; MoveTo saves it there and refuses an existing path unless Overwrite is given.
    /// </summary>
    public enum MoveToOptions
    {
        None,
        Overwrite
    }

    public class InputFile : WebControl
    {
        private HttpPostedFile PostedFile
        {
            get { return Page.Request.Files[UniqueID]; }
        }

        public bool HasFile
        {
            get { return PostedFile != null && PostedFile.FileName != ""; }
        }

        public string FileName
        {
            get { return PostedFile.FileName; }
        }

        public int ContentLength
        {
            get { return PostedFile.ContentLength; }
        }

        public void MoveTo(string path, MoveToOptions options)
        {
            if (options != MoveToOptions.Overwrite && File.Exists(path))
            {
                throw new IOException(path + " already exists");
            }
            PostedFile.SaveAs(path);
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            Page.Form.Enctype = "multipart/form-data";
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<input type=\"file\" name=\"" + UniqueID + "\" id=\"" + ClientID + "\" />");
        }
    }
}
