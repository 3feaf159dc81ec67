/*
 * Manages the signed-in user's friend list and the shared friend groups. Page_Load redirects
 * anonymous visitors and deletes a friend when a UserName query value is present. On the first
 * load it binds the grid and fills both group dropdowns; on every request it hides the three edit
 * tables and refreshes the friend count. The LinkButton handlers reveal one table and prefill its
 * text box from DropDownList1; the matching Add, Edit or Del button then acts on that text. The
 * grid handlers share the cbox field while walking the current page's rows.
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
public partial class user_MyFriend : System.Web.UI.Page
{   
    /// <summary>
    /// Returns anchor markup that opens ViewShare.aspx for the given value.
    /// </summary>
    public string ViewShare(string view)
    {
        string ss = "<a href='ViewShare.aspx?id=" + view + "' target='_self'>查看共享</a>";
        return ss;
    
    }
    /// <summary>
    /// Wraps the id in single quotes in the UserName query value. Page_Load strips those quotes
    /// before deleting; for example, 'abc' becomes abc.
    /// </summary>
    public string Del(string id)
    {
        string ss = "<a href=MyFriend.aspx?UserName='" + id + "' target='_self'>删除</a>";
        return ss;
    }
    
    /// <summary>
    /// Loads the query into a table named "myds" and returns its default view for row enumeration.
    /// </summary>
    private DataView drv(string query)
    {
        DataSet ds = Data.ExecuteDataSet(query, "myds");
        return ds.Tables["myds"].DefaultView;
    }
    
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["user_id"]==null)
        {
            Response.Redirect("../login.aspx");
        }
        
        
        
        if (Request["UserName"] != null)
        {
           string id;
           // Trim removes quote characters only at the ends. The delete also matches UserID, so
           // only a row owned by the current user is removed.
           id = Request["UserName"].Trim('\'');
           string owner = Session["user_id"].ToString();
           Data.ExecuteNonQuery("delete from MyFriend where id='" + id.Replace("'", "''") + "' and UserID='" + owner.Replace("'", "''") + "'");
           Response.Write("<script>alert('用户已被删除！');location.href='MyFriend.aspx';</script>");
        
        }

        if (!this.Page.IsPostBack)
        {
            ShowData();

            // Groups are read from FriendGroup with no owner filter, and each name goes into both
            // dropdowns. Because this runs only on the first load, the lists keep their items and
            // selection through postback view state.
            DataView dv = drv("select * from FriendGroup");
            foreach (DataRowView row in dv)           
            {
                string group = row["FriendGroup"].ToString();
                DropDownList1.Items.Add(group);
                DropDownList2.Items.Add(group);
            
            }
            
    
        
        
        }
        // These tables are hidden again on every request. A LinkButton handler runs after
        // Page_Load, so it can reveal one table for that response only.
        TABLE1.Visible = false;
        TABLE2.Visible = false;
        TABLE3.Visible = false;
        TextBox4.Attributes.Add("onclick", "value=''");
        string user_id=Session["user_id"].ToString();
        // The count covers only the current user's rows and is recomputed on postbacks as well.
        int FriendCount = (int)Data.ExecuteScalar("select count(*) from MyFriend where UserID='" + user_id.Replace("'", "''") + "'");
        Label1.Text = FriendCount.ToString();
        
        
        
    }
    private void ShowData()
    {
        
        string UserName = Session["user_id"].ToString();
        // Ordering by FriendGroup descending keeps members of each group together in the grid.
        DataSet ds = Data.ExecuteDataSet("select * from MyFriend where UserID='" + UserName.Replace("'", "''") + "' order by FriendGroup desc");
        GridView1.DataSource = ds;
        GridView1.DataKeyNames = new string[] { "id" };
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
    /// Deletes each checked row by its MyFriend id taken from DataKeys at the same index.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            cbox = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (cbox.Checked == true)
            {
                string strSQL = "delete from MyFriend where id='" + GridView1.DataKeys[i].Value + "'";
                Data.ExecuteNonQuery(strSQL);

            }
        }
        Response.Write("<script>alert('好友删除成功！');location.href='MyFriend.aspx';</script>");
        ShowData();
    }
    /// <summary>
    /// Looks for an existing group with the exact name first. Only when the reader finds no row is
    /// the new name inserted. The reader is closed after the alert in both branches.
    /// </summary>
    protected void AddGroup_Click(object sender, EventArgs e)
    {
        Reader reader=new Reader("select * from FriendGroup where FriendGroup='"+TextBox1.Text.Replace("'", "''")+"'");
        if (reader.Read())
        {
            Response.Write("<script>alert('对不起，该组已存在！');location.href='MyFriend.aspx';</script>");
        }
        else
        {
            Data.ExecuteNonQuery("insert into FriendGroup (FriendGroup) values ('" + TextBox1.Text.Replace("'", "''") + "')");
            Response.Write("<script>alert('添加成功！');location.href='MyFriend.aspx';</script>");
        }
        reader.Close();
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        TABLE1.Visible = true;
    }
    /// <summary>
    /// Moves every checked friend on the current page into the group selected in DropDownList1,
    /// then rebinds the grid.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        string GroupC=DropDownList1.SelectedValue;
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            cbox = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (cbox.Checked == true)
            {
                string strSQL = "update MyFriend set FriendGroup='" + GroupC.Replace("'", "''") + "' where id='" + GridView1.DataKeys[i].Value + "'";
                Data.ExecuteNonQuery(strSQL);

            }
        }
        ShowData();
    }
    protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The selected group name is wrapped in single quotes in the Group query value.
        Response.Redirect("ViewGroup.aspx?Group='" + DropDownList2.SelectedValue + "'");    
    }
    /// <summary>
    /// Renames the group in FriendGroup and then in every MyFriend row carrying the old name.
    /// TextBox2 holds the old name, prefilled by LinkButton2_Click, and TextBox4 holds the new one.
    /// </summary>
    protected void EditGroup_Click(object sender, EventArgs e)
    {
       string update="update FriendGroup set FriendGroup='"+TextBox4.Text.Replace("'", "''")+"' where FriendGroup='"+TextBox2.Text.Replace("'", "''")+"'";
       Data.ExecuteNonQuery(update);
       string update2 = "update MyFriend set FriendGroup='" + TextBox4.Text.Replace("'", "''") + "' where FriendGroup='" + TextBox2.Text.Replace("'", "''") + "'";
       Data.ExecuteNonQuery(update2);
       Response.Write("<script>alert('修改成功！');location.href='MyFriend.aspx';</script>");
    }
    /// <summary>
    /// Removes the group row, then deletes the current user's friends in that group. Other users'
    /// rows with the same group name are left alone.
    /// </summary>
    protected void DelGroup_Click(object sender, EventArgs e)
    {
        Data.ExecuteNonQuery("delete from FriendGroup where FriendGroup='"+TextBox3.Text.Replace("'", "''")+"'");
        Data.ExecuteNonQuery("delete from MyFriend where FriendGroup='"+TextBox3.Text.Replace("'", "''")+"' and UserID='" + Session["user_id"].ToString().Replace("'", "''") + "'");
        Response.Write("<script>alert('删除成功！');location.href='MyFriend.aspx';</script>");     
    }
    /// <summary>
    /// Prefills the old-name box so EditGroup_Click knows which group to rename.
    /// </summary>
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        TABLE2.Visible = true;
        TextBox2.Text = DropDownList1.SelectedValue;
        Label3.Text = "请注意：修改分组后，该组下的所有好友均属于新的分组";
    }
    /// <summary>
    /// Prefills TextBox3 with the group that DelGroup_Click will remove.
    /// </summary>
    protected void LinkButton3_Click(object sender, EventArgs e)
    {
        TABLE3.Visible = true;
        TextBox3.Text = DropDownList1.SelectedValue;
        Label2.Text = "请注意：删除该组后，该组下的所有的好友均被删除！建议删除该组前将好友转移其他分组！";
    }
}
