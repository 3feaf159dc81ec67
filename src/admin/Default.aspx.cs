/*
 * Admin sign-in page: the button handler passes the two text boxes to NcUser.AdminLogin. On
 * success it records the admin name in session and opens the user list; on failure it shows an
 * alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Socut;
public partial class admin_Default : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        NcUser NcUser1 = new NcUser();
        if (NcUser1.AdminLogin(TextBox1.Text, TextBox2.Text))
        {
            // user_list.aspx only checks that Session["admin"] is non-null, so storing the login
            // name here is what grants access to that page.
            Session["admin"] = TextBox1.Text;
            Response.Redirect("user_list.aspx");
        }
        else
        {
            Response.Write("<script>alert('对不起，登陆失败！')</script>");
        }
    }
}
