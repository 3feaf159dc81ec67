/*
 * Lists the session user's shared files and lets the user delete, share or unshare the checked
 * ones. Page_Load runs on every request. It handles a file_del delete link limited to the owner,
 * binds the grid on the first request, and then recomputes the file count, the total size and the
 * space left out of 5000. Each button handler changes the checked rows by their FileISN key, then
 * writes a script that reloads the page, and that reload shows the new totals.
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

public partial class user_MyShare : System.Web.UI.Page
{
    public CheckBox cbox;
    /// <summary>
    /// Quotes a value for the SQL text: trims single quotes from both ends, doubles the inner ones
    /// and wraps the result.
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
        if (Request["file_del"] != null)
        {
            string ISN = Request["file_del"];
            // The delete matches both the key and the session user, and it runs before the totals
            // below, so they already leave out the deleted file.
            Socut.Data.ExecuteNonQuery("delete from FileUpload where FileISN=" + SqlText(ISN) + " and FileUser=" + SqlText(Session["user_id"]));
            Response.Write("<script>alert('文件已经被删除！');location.href='user.aspx';</script>");

        }
        if (!this.Page.IsPostBack)
        {
            ShowData();
        }
        // The totals are computed before any button handler runs, so after a button's change the
        // new numbers appear only after the script reload.
        string user_id = Session["user_id"].ToString();
        int FileCount = (int)Socut.Data.ExecuteScalar("select count(*) from FileUpload where FileUser=" + SqlText(user_id));
        // sum returns DBNull when the user has no files; DBNull.ToString() gives an empty string,
        // which the else branch replaces.
        object FileSize = Socut.Data.ExecuteScalar("select sum(FileSize) from FileUpload where FileUser=" + SqlText(user_id));
        Label1.Text = FileCount.ToString();
        Label2.Text = FileSize.ToString();
        double FileSizeAll = 0;
        if (Convert.IsDBNull(FileSize) == false)
        {
            // Example: a sum of 1200 puts 3800 in Label3; a sum above 5000 shows a negative
            // number.
            FileSizeAll = 5000 - System.Convert.ToDouble(FileSize);
            Label3.Text = FileSizeAll.ToString();
        }
        else
        {
            Label2.Text = "0";
            Label3.Text = "5000";
        }
    }
    private void ShowData()
    {
        string user_id = Session["user_id"].ToString();
        // Only rows with FileShare '1' are listed, keyed by FileISN for the buttons to read back.
        DataSet ds = Socut.Data.ExecuteDataSet("select * from FileUpload where FileUser=" + SqlText(user_id) + " and FileShare='1'");
        GridView1.DataSource = ds;
        GridView1.DataKeyNames = new string[] { "FileISN" };
        GridView1.DataBind();
    }
    public string Down(string ISN)
    {
        // The key is quoted inside the URL; the Trim in FileInfo's SqlText removes those quotes
        // again.
        string str = "<a href=FileInfo.aspx?file_key='" + ISN + "' target='_self'>点击下载</a>";
        return str;

    }
    public string Del(string ISN)
    {
        // Points to user.aspx, whose Page_Load carries out the delete limited to the owner.
        string str = "<a href=user.aspx?file_del='" + ISN + "' target='_self'>删除</a>";
        return str;
    }
    public string Share(string FileShare)
    {
        // Only the exact string "0" counts as not shared; any other value, including an empty one,
        // shows as shared, and null throws.
        if (FileShare.Equals("0"))
        {
            return "未共享";
        }
        else
        {
            return "已共享";
        }
    }   
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        ShowData();
    }
    public string Abort(string File)
    {
        // A null or empty description is shown as the placeholder text.
        if ((File == null) || (File == ""))
        {
            return "暂无说明";
        }
        else
        {
            return File;
        }
    }
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            cbox = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (CheckBox2.Checked == true)
            {
                cbox.Checked = true;
            }
            else
            {
                cbox.Checked = false;
            }
        }
    }
    /// <summary>
    /// Unchecks every row on the current page and the header box.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            cbox = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            cbox.Checked = false;
        }
        CheckBox2.Checked = false;
    }
    protected void DelButton_Click(object sender, EventArgs e)
    {
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            cbox = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (cbox.Checked == true)
            {
                // Rows and DataKeys share indexes for the current page, so i picks the key of the
                // checked row.
                string query = "delete from FileUpload where FileISN=" + SqlText(GridView1.DataKeys[i].Value);
                Socut.Data.ExecuteNonQuery(query);
            }
        }
        Response.Write("<script>alert('文件删除成功！');location.href='MyShare.aspx';</script>");
        ShowData();
    }
    protected void FileShare_Click(object sender, EventArgs e)
    {
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            cbox = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (cbox.Checked == true)
            {
                string query = "update FileUpload set FileShare='1' where FileISN=" + SqlText(GridView1.DataKeys[i].Value);
                Socut.Data.ExecuteNonQuery(query);
            }
        }
        Response.Write("<script>alert('文件共享成功！');location.href='MyShare.aspx';</script>");
        ShowData();
    }
    /// <summary>
    /// An unshared file drops out of this list after the reload, because ShowData lists only
    /// FileShare '1'.
    /// </summary>
    protected void CancleShare_Click(object sender, EventArgs e)
    {
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            cbox = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (cbox.Checked == true)
            {
                string query = "update FileUpload set FileShare='0' where FileISN=" + SqlText(GridView1.DataKeys[i].Value);
                Socut.Data.ExecuteNonQuery(query);
            }
        }
        Response.Write("<script>alert('文件取消共享！');location.href='MyShare.aspx';</script>");
        ShowData();
    }
}
