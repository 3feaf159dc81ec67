/*
 * Signs a user in: an existing Session["user_id"] skips straight to the user area, and Button2
 * goes to registration. Button1 checks the entered id and password with NcUser.User_Login and, on
 * success, stores the id in Session["user_id"] for the other pages to read.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Socut;

    public partial class login : System.Web.UI.Page
    {
        private NcUser nu;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user_id"] != null)
            {
                Response.Redirect("user/user.aspx");
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("reg.aspx");
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            nu = new NcUser();
            // Login is blocked only when users holds more than 3 rows, so with exactly 3 rows it
            // still proceeds; the cast needs ExecuteScalar to return a boxed int.
            if ((int)Data.ExecuteScalar("select count(*) from users") > 3)
            {
                Response.Write("<script>alert('此版本为演示版，您只能注册3个用户，如想获得正式版请与示例软件联系！www.zenlalio.cn');location.href='login.aspx';</script>");
            }
            else
            {
                if (nu.User_Login(TextBox1.Text, TextBox2.Text))
                {
                    Session["user_id"] = TextBox1.Text;
                    Response.Write("<script>parent.location.reload();</script>");
                }
                else
                {
                    Response.Write("<script>alert('对不起，登陆失败！')</script>");
                }
            }
        }
    }
