/*
 * Searches users by the UserName query value and adds the checked results to the current user's
 * friend list. The search term is kept in Session so that paging and the add button, which run on
 * postbacks without the query value, can rerun the same search. Each checked row is first looked
 * up in MyFriend. It is inserted into the default group only when it is not already there.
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

public partial class user_FindFriend : System.Web.UI.Page
{
    public CheckBox cbox;
    /// <summary>
    /// Quotes a value for the SQL text: trims single quotes from both ends, doubles the inner ones
    /// and wraps the result, so null becomes ''.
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
        if (!this.Page.IsPostBack)
        {
            Session["UserName"] = Request["UserName"];
            ShowData(Convert.ToString(Session["UserName"]));
        }
    }

    private void ShowData(string UserName)
    {
        // This is an exact match on user_id, so the grid shows only the user whose id equals the
        // search term.
        DataSet ds = Socut.Data.ExecuteDataSet("select * from users where user_id = " + SqlText(UserName));
        GridView1.DataSource = ds;
        GridView1.DataKeyNames = new string[] { "user_id" };
        GridView1.DataBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // GridView.Rows holds only the rows of the current page, so checks on other pages are not
        // seen.
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            cbox = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (cbox.Checked == true)
            {
                string user_id = Session["user_id"].ToString();
                // The cast needs the user_id key to be a string; a key of another type throws
                // here.
                string AddID = (string)GridView1.DataKeys[i].Value;
                #region 先检测要添加的用户是否已是好友
                Reader rd = new Reader("select * from MyFriend where UserID=" + SqlText(user_id) + " and FriendID=" + SqlText(AddID));
                // A row found means the pair already exists. In that case only an alert is
                // written, so the friend is not inserted a second time.
                if (rd.Read() == true)
                {
                    Response.Write("<script>alert('对不起，" + AddID + "该用户您已经是您的好友！');</script>");
                }
                else
                {
                    //当前不是好友，则可以添加
                    string query = "insert into MyFriend (FriendID,FriendGroup,UserID) values (" + SqlText(AddID) + ",'默认分组'," + SqlText(user_id) + ")";
                    // A new friend goes into the default group literal, with the session user as
                    // the owner.
                    Socut.Data.ExecuteNonQuery(query);

                }
                // Closing inside the loop releases each reader before the next checked row opens
                // another one.
                rd.Close();
                #endregion
            }
        }
        // The script navigates to AddFriend.aspx once the browser runs it, so the rebind below
        // only shapes the HTML sent along with the script.
        Response.Write("<script>alert('添加完毕！');location.href='AddFriend.aspx';</script>");
        ShowData(Convert.ToString(Session["UserName"]));
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        ShowData(Convert.ToString(Session["UserName"]));
    }
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        // Copies the header box's state onto every row checkbox on the current page.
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
}
