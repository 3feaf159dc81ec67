/*
 * User control that shows the signed-in user's profile fields and site-wide totals of users, files
 * and upload size. It also offers sign-out and links to the profile and password pages. It reads
 * Session["user_id"] directly, so the host page must have a signed-in user.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Socut;
public partial class user_UserInfo : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string UserName = Session["user_id"].ToString();
        DataSet dsUser = Data.ExecuteDataSet("select * from users where user_id='" + UserName.Replace("'", "''") + "'", "myds");
        // Profile columns are read by position from the single matching users row, and only on the
        // first load.
        if(!Page.IsPostBack)
         {
             Label1.Text = dsUser.Tables["myds"].Rows[0][1].ToString();
             Label2.Text = dsUser.Tables["myds"].Rows[0][3].ToString();
             Label3.Text = dsUser.Tables["myds"].Rows[0][4].ToString();
             Label4.Text = dsUser.Tables["myds"].Rows[0][5].ToString();
             Label5.Text  = dsUser.Tables["myds"].Rows[0][6].ToString();         
         }
        //用户数量 文件数 上传空间
        int UserCount = (int)Data.ExecuteScalar("select count(*) from users");
        int FileCount = (int)Data.ExecuteScalar("select count(*) from FileUpload");
        // SUM over an empty table yields DBNull, whose ToString gives an empty string, so Label8
        // shows nothing when no files exist.
        object FileSize=Data.ExecuteScalar("select sum(FileSize) from FileUpload");
        Label6.Text = UserCount.ToString();
        Label7.Text = FileCount.ToString();
        Label8.Text = FileSize.ToString();         
	}
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // Clearing the whole session also drops any admin flag. Reloading the parent frame then
        // lets the hosting page's session check react.
        Session.RemoveAll();
        Response.Write("<script>parent.location.reload();</script>");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("../password_step2.aspx");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("../profile.aspx");
    }
}
