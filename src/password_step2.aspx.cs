/*
 * Changes the signed-in user's password. Visitors without Session["user_id"] are sent to
 * login.aspx, and the button calls NcUser.ChangePwd with the old password from TextBox1 and the
 * new one from TextBox2.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

public partial class password_step2 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["user_id"] == null)
        {
            Response.Redirect("login.aspx");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // No null check is needed here, because when the session is empty, the Redirect in
        // Page_Load ends the request before any click handler runs.
        string user_id = Session["user_id"].ToString();
        NcUser nu = new NcUser();
        if (nu.ChangePwd(user_id, TextBox1.Text, TextBox2.Text))
        {
            Response.Write("<script>alert('恭喜您，修改密码成功！');location.href='user/user.aspx';</script>");
        }
        else
        {
            Response.Write("<script>alert('对不起，您的原始密码有误！');</script>");
        }
    }
}
