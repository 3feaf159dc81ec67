/*
 * Admin user management. Page_Load first requires Session["admin"]. It then handles lock and
 * unlock links that come back as query strings, and binds the users grid on the first load. Links
 * built by LockUser feed the state/user_id query handled in Page_Load. The checkbox handlers share
 * the cbox field while they walk grid rows. Button1_Click deletes the checked users and their
 * FileUpload rows. Button2_Click overwrites the password of the admin row named 'admin'.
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

public partial class admin_user_list : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["admin"] == null)
        {
            // Response.Redirect without the second argument ends the response, so nothing below
            // runs for a visitor who is not signed in.
            Response.Redirect("../login.aspx");        
        }
        if (Request["state"] != null)
        {
            if (Request["state"].Equals("lock"))
            {
                string id;
                id = Request["user_id"];
                // Any state value other than "lock" falls into the unlock branch. A lock sets
                // user_lock to '0', and an unlock sets it to '1'.
                Data.ExecuteNonQuery("update users set user_lock='0' where user_id='" + (id ?? "").Replace("'", "''") + "'");
                Response.Write("<script>alert('成功停用！');location.href='user_list.aspx';</script>");
            }
            else
            {
                string id;
                id = Request["user_id"];
                Data.ExecuteNonQuery("update users set user_lock='1' where user_id='" + (id ?? "").Replace("'", "''") + "'");
                Response.Write("<script>alert('成功启用！');location.href='user_list.aspx';</script>");
            }
        }
        if (!IsPostBack)
        {
            ShowData();
        }
    }

    
    /// <summary>
    /// Reloads the whole users table on every call. The grid pages through it in memory, and
    /// DataKeyNames lets handlers read user_id by row index.
    /// </summary>
    public void ShowData()
    {
        DataSet ds = Data.ExecuteDataSet("select * from users");
        GridView1.DataSource = ds;
        GridView1.DataKeyNames = new string[] { "user_id" };
        GridView1.DataBind();
    }
    
    /// <summary>
    /// Returns anchor markup for a grid cell. A flag of "1", an enabled user, gives a stop link
    /// with state=lock. Any other flag gives an enable link with state=unlock.
    /// </summary>
    public string LockUser(string flag, string user_id)
    {
        string ss;
        if (flag.Equals("1"))
        {
            ss = "<a href='user_list.aspx?state=lock&user_id="+ user_id +"'>停用</a>";
            return ss;
        }
        else
        {
            ss = "<a href='user_list.aspx?state=unlock&user_id=" + user_id + "'>启用</a>";
            return ss;
        }
    }
    public CheckBox cbox;

    /// <summary>
    /// Sets every visible row's CheckBox1 to match the CheckBox2 select-all box. Only rows on the
    /// current grid page are affected.
    /// </summary>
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
    /// For each checked row on the current page, the user_id comes from DataKeys by the same index.
    /// The handler deletes the users row and then every FileUpload row whose FileUser equals that
    /// id.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            cbox = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (cbox.Checked == true)
            {
                string key = Convert.ToString(GridView1.DataKeys[i].Value).Replace("'", "''");
                string strSQL = "delete from users  where user_id='" + key + "'";
                string strSQL1 = "delete from FileUpload where FileUser='" + key + "'";
                Data.ExecuteNonQuery(strSQL);
                Data.ExecuteNonQuery(strSQL1);

            }
        }
        // The written script alerts and then reloads user_list.aspx in the browser, so the
        // following ShowData only affects the response that is being replaced.
        Response.Write("<script>alert('删除成功！');location.href='user_list.aspx';</script>");
        ShowData();
    }  
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        this.ShowData();    
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Saves the text box value as the new password with no confirmation field. Only the row
        // with user_name 'admin' is updated.
        Data.ExecuteNonQuery("update admin set user_pwd='" + TextBox1.Text.Replace("'", "''") + "' where user_name='admin'");
        Response.Write("<script>alert('修改成功！');location.href='user_list.aspx';</script>");
   
    
    }
}
