public partial class test
{
    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
