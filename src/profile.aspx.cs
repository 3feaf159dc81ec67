/*
 * Lets the signed-in user edit their profile. The user's row is loaded on each request, copied
 * into the text boxes only on the first request, and written back by the button with an update
 * keyed on Session["user_id"].
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using Socut;

public partial class profile : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["user_id"] == null)
        {
            Response.Redirect("login.aspx");
        }
        string user_id = Session["user_id"].ToString();
        DataSet ds = Data.ExecuteDataSet("select * from users where user_id='"+NcUser.SqlText(user_id)+"'","myds");
        // Filling only on the first request keeps the user's edits on postback; otherwise the
        // stored values would overwrite them before Button1_Click reads the boxes.
        if (!Page.IsPostBack)
        {
            // Columns are read by position 3 to 6, so a change in the table's column order shifts
            // which values appear; Rows[0] requires the user's row to exist.
            TextBox2.Text = ds.Tables["myds"].Rows[0][3].ToString();
            TextBox5.Text = ds.Tables["myds"].Rows[0][4].ToString();
            TextBox6.Text = ds.Tables["myds"].Rows[0][5].ToString();
            TextBox7.Text = ds.Tables["myds"].Rows[0][6].ToString();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string user_id = Session["user_id"].ToString();
        Data.ExecuteNonQuery("update users set user_name='" + NcUser.SqlText(TextBox2.Text) + "',user_mail='" + NcUser.SqlText(TextBox5.Text) + "',user_qq='" + NcUser.SqlText(TextBox6.Text) + "',user_flag='" + NcUser.SqlText(TextBox7.Text) + "' where user_id='" + NcUser.SqlText(user_id) + "'");
        Response.Write("<script>alert('修改成功！');location.href='user/user.aspx';</script>");
    }
}
