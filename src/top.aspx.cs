/*
 * Greets the signed-in user: when Session["user_id"] is set, Label1 shows the id in bold inside a
 * welcome line; otherwise the label keeps its markup text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

    public partial class top : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user_id"] != null)
            {
                Label1.Text = "Hi <B>" + Session["user_id"].ToString() + "</B> 欢迎您的到来:)";
            }
        }
    }
