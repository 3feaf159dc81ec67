/*
 * Handles password recovery: the button passes the entered id and mail address to NcUser.FindPwd,
 * which mails the stored password only when both match one row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

    public partial class password_step1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            NcUser nu=new NcUser();
            // False only means that no row matched; an exception from the mail send inside FindPwd
            // propagates from here.
            if (nu.FindPwd(TextBox1.Text, TextBox2.Text))
            {
                Response.Write("<script>alert('恭喜您，您的密码已经发送至您的注册邮箱！');location.href='login.aspx';</script>");
            }
            else
            {
                Response.Write("<script>alert('对不起，您的用户名或者注册邮箱不一致，请重新再次尝试！');</script>");
            }
        }
    }
