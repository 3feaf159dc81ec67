/*
 * Shows the session user's friends in one group, named by the Group query value. It also offers
 * deleting friends and moving them to another group. The group name is stored in Session so that
 * paging can rebind the same list. A UserName query value, which the page's own delete links
 * produce, removes one friend row owned by the session user on any request. The button handlers
 * act on the checked rows by their id key and then send the browser to MyFriend.aspx.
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

public partial class user_ViewGroup : System.Web.UI.Page
{
    public string ViewShare(string view)
    {
        // Passes the friend row's value as the id that ViewShare.aspx uses as the owner of the
        // files.
        string str = "<a href='ViewShare.aspx?id=" + view + "' target='_self'>查看共享</a>";
        return str;
    }
    public string Del(string id)
    {
        // The quotes placed around the id in the URL are trimmed off again by SqlText when
        // Page_Load deletes the row.
        string str = "<a href=ViewGroup.aspx?UserName='" + id + "' target='_self'>删除</a>";
        return str;
    }

    private static string SqlText(object value)
    {
        return "'" + Convert.ToString(value).Trim('\'').Replace("'", "''") + "'";
    }

    /// <summary>
    /// Returns the default view of the table named myds, so callers can iterate over the rows as
    /// DataRowView items.
    /// </summary>
    private DataView drv(string query)
    {
        DataSet ds = Socut.Data.ExecuteDataSet(query, "myds");
        return ds.Tables["myds"].DefaultView;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["user_id"] == null)
        {
            Response.Redirect("../login.aspx");
        }
        if (!this.Page.IsPostBack)
        {
            Session["Group"] = Request["Group"];
            ShowData(Convert.ToString(Session["Group"]));

            #region 增加分组
            // Fills the target-group dropdown with every row of FriendGroup, and does so only on
            // the first request.
            DataView dv = drv("select * from FriendGroup");
            foreach (DataRowView drv1 in dv)
            {
                string GroupName = drv1["FriendGroup"].ToString();
                DropDownList1.Items.Add(GroupName);
            }
            #endregion
        }

        // Checked on every request after the first-load binding; the delete must match both the
        // row id and the session user.
        if (Request["UserName"] != null)
        {
            string id = Request["UserName"];
            Socut.Data.ExecuteNonQuery("delete from MyFriend where id=" + SqlText(id) + " and UserID=" + SqlText(Session["user_id"]));
            Response.Write("<script>alert('用户已被删除！');location.href='MyFriend.aspx';</script>");
        }
    }
    private void ShowData(string Group)
    {
        string user_id = Session["user_id"].ToString();
        // Both conditions must hold, so only the session user's friends in that exact group are
        // listed.
        DataSet ds = Socut.Data.ExecuteDataSet("select * from MyFriend where UserID=" + SqlText(user_id) + " and FriendGroup=" + SqlText(Group));
        GridView1.DataSource = ds;
        GridView1.DataKeyNames = new string[] { "id" };
        GridView1.DataBind();
    }

    public CheckBox cbox;
    protected void Button1_Click(object sender, EventArgs e)
    {
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            cbox = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (cbox.Checked == true)
            {
                // Deletes by the row id alone, using the id key that ShowData sets.
                string query = "delete from MyFriend where id=" + SqlText(GridView1.DataKeys[i].Value);
                Socut.Data.ExecuteNonQuery(query);
            }
        }
        Response.Write("<script>alert('好友删除成功！');location.href='MyFriend.aspx';</script>");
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
    protected void Button2_Click(object sender, EventArgs e)
    {
        // The one selected group is applied to every checked row.
        string Group = DropDownList1.SelectedValue;
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            cbox = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (cbox.Checked == true)
            {
                string query = "update MyFriend set FriendGroup=" + SqlText(Group) + " where id=" + SqlText(GridView1.DataKeys[i].Value);
                Socut.Data.ExecuteNonQuery(query);
            }
        }
        Response.Write("<script>location.href='MyFriend.aspx';</script>");
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        ShowData(Session["Group"].ToString());
    }
}
