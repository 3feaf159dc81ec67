/*
 * Shows the details of one uploaded file, looked up by the file_key query value, and sends
 * visitors without a session user to the login page. The FileUpload row is fetched on every
 * request. If no row matches, a script alert sends the browser back to the key-entry page. On the
 * first request the row's columns fill the labels, a link, and a text box that holds a download
 * address built from the row's first column.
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

public partial class user_FileInfo : System.Web.UI.Page
{
    /// <summary>
    /// Strips single quotes from both ends, doubles the inner ones and wraps the result in quotes.
    /// Links that send file_key='ABC' and a plain ABC both become 'ABC', O'K becomes 'O''K', and
    /// null becomes ''.
    /// </summary>
    private static string SqlText(object value)
    {
        return "'" + Convert.ToString(value).Trim('\'').Replace("'", "''") + "'";
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["user_id"] == null)
        {
            Response.Redirect("../login.aspx");
        }

        string ISN = Request["file_key"];
        // The column positions used below depend on the column order that select * returns from
        // FileUpload.
        DataSet ds = Socut.Data.ExecuteDataSet("select * from FileUpload where FileISN=" + SqlText(ISN), "myds");
        if (ds.Tables["myds"].Rows.Count == 0)
        {
            Response.Write("<script>alert('对不起，您所输入的文件提取码有误，请查证后重新输入！');location.href='FileKey.aspx';</script>");
            // Returning stops the labels from being filled, but the page still renders after the
            // alert script.
            return;
        }
        if (!this.Page.IsPostBack)
        {
            #region 上面的文件信息
            Label1.Text = "文件名：" + Server.HtmlEncode(ds.Tables["myds"].Rows[0][1].ToString());
            Label7.Text = "【文件说明：" + Server.HtmlEncode(ds.Tables["myds"].Rows[0][5].ToString()) + "】";
            // Column 0 is kept unencoded in Label2 because the download address below reuses it as
            // the key.
            Label2.Text = ds.Tables["myds"].Rows[0][0].ToString();
            Label3.Text = Server.HtmlEncode(ds.Tables["myds"].Rows[0][2].ToString());
            Label4.Text = ds.Tables["myds"].Rows[0][3].ToString();
            Label5.Text = ds.Tables["myds"].Rows[0][8].ToString();
            Label6.Text = ds.Tables["myds"].Rows[0][7].ToString();
            #endregion 
            HyperLink1.NavigateUrl = ds.Tables["myds"].Rows[0][4].ToString();
            #region 文件下载网址
            string FileUrl = "http://" + Request.ServerVariables["server_name"].ToString() + Request.ApplicationPath + "/user/FileDown.aspx?key=" + Label2.Text;
            Text1.Value = FileUrl;
            #endregion 
        }

    }
}
