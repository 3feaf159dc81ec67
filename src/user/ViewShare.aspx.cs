/*
 * Lists the shared files of the user whose id arrives in the id query value, binding once on the
 * first request. Down builds a download link to FileInfo.aspx for each row, and Abort puts a
 * placeholder in place of an empty description.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Socut;

public partial class user_ViewShare : System.Web.UI.Page
{
    public string Down(string ISN)
    {
        string str = "<a href=FileInfo.aspx?file_key='" + ISN + "' target='_self'>点击下载</a>";
        return str;
    }
    public string Abort(string File)
    {
        if ((File == null) || (File == ""))
        {
            return "暂无说明";
        }
        else
        {
            return File;
        }
    }
    private static string SqlText(object value)
    {
        // Quotes a value for the SQL text: trims single quotes from both ends, doubles the inner
        // ones and wraps the result.
        return "'" + Convert.ToString(value).Trim('\'').Replace("'", "''") + "'";
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            ShowData();
        }
    }
    private void ShowData()
    {
        string user_id = Request["id"];
        // A missing id becomes '' through SqlText, which matches only files whose owner value is
        // empty.
        DataSet ds = Socut.Data.ExecuteDataSet("select * from FileUpload where FileUser=" + SqlText(user_id) + " and FileShare='1'");
        GridView1.DataSource = ds;
        GridView1.DataBind();
    }
}
