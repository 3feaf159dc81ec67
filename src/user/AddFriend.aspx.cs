/*
 * Lets a signed-in user add other users as friends. Page_Load redirects anonymous visitors, binds
 * all users on the first load, and shows the total user count on every request. Button1_Click
 * walks the checked grid rows. It skips pairs already in MyFriend and inserts the rest under the
 * default group. Button2_Click hands the search box text to FindFriend.aspx.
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
public partial class user_AddFriend : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["user_id"]==null)
        {
            Response.Redirect("../login.aspx");
        }        
        if (!this.Page.IsPostBack)
        {
            ShowData();
        }
        // Clears the search box client-side when it is clicked, so the user can replace the
        // placeholder text.
        TextBox1.Attributes.Add("onclick", "value=''");
        // COUNT(*) comes back as an int from the data layer, so the direct cast works. The count
        // runs on every request, including postbacks.
        int UserCount = (int)Data.ExecuteScalar("select count(*) from users");
        Label1.Text = UserCount.ToString();
    }
    private void ShowData()
    {
        DataSet ds = Data.ExecuteDataSet("select * from users"); 
        GridView1.DataSource = ds;
        GridView1.DataKeyNames = new string[] { "user_id" };
        GridView1.DataBind();

    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        this.ShowData();
    }
    public CheckBox cbox;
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
    /// For each checked row, the handler reads the target user_id from DataKeys by row index. It
    /// then probes MyFriend for the (UserID, FriendID) pair before inserting, so repeated adds only
    /// trigger an alert.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            cbox = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (cbox.Checked == true)
            {
                string user_id = Session["user_id"].ToString();
                string AddID = (string)GridView1.DataKeys[i].Value;            
                // The reader is opened separately for each checked row and closed at the end of
                // that iteration.
                Reader reader=new Reader("select * from MyFriend where UserID='"+user_id.Replace("'", "''")+"' and FriendID='"+(AddID ?? "").Replace("'", "''")+"'");
                if (reader.Read())
                {
                    Response.Write("<script>alert('对不起，"+AddID+"该用户您已经是您的好友！');</script>");                
                }
                else
                {
                    // New friends always start in the literal default group name. Users can move
                    // them later in MyFriend.aspx.
                    string strSQL = "insert into MyFriend (FriendID,FriendGroup,UserID) values ('" + (AddID ?? "").Replace("'", "''") + "','默认分组','" + user_id.Replace("'", "''") + "')";
                    Data.ExecuteNonQuery(strSQL);
                }
                reader.Close();
            }
        }
        Response.Write("<script>alert('添加完毕！');location.href='AddFriend.aspx';</script>");
        ShowData();     
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // The URL-encoded search text is wrapped in single quote characters inside the UserName
        // query value.
        Response.Redirect("FindFriend.aspx?UserName='"+Server.UrlEncode(TextBox1.Text)+"'");
    }
}
