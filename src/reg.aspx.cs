/*
 * Registers a new account from the form. The fields are copied into an NcUser and the id is
 * checked for availability; then a welcome mail is sent and the row is inserted.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

    public partial class reg : System.Web.UI.Page
    {
        private NcUser nu;
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            nu = new NcUser();
            nu.user_id = TextBox1.Text;
            nu.user_name = TextBox2.Text;
            nu.user_pwd = TextBox3.Text;
            nu.user_mail = TextBox5.Text;
            nu.user_qq = TextBox6.Text;
            nu.user_flag = TextBox7.Text;
            if (nu.User_Check(TextBox1.Text))
            {
                // The mail goes out before the insert, so a send failure throws before User_Reg
                // and no account is created; the availability check and the insert are separate
                // queries.
                nu.SendMail(TextBox5.Text, TextBox1.Text);
                nu.User_Reg();
                Response.Write("<script>alert('恭喜您，注册成功！');location.href='login.aspx';</script>");
            }
            else
            {
                Response.Write("<script>alert('很遗憾哦，您的用户名已经被人抢注了，再换一个吧！')</script>");
            }
        }
    }
