public partial class user_upload
{
    protected global::Brettle.Web.NeatUpload.InputFile AttachFile;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
