/*
 * Prepares a page for editing an Office file picked from the user's file list. On the first
 * request it copies the path and type query values into Session and builds an absolute address for
 * the file under the application's user folder. It then sets four labels to the program name that
 * matches the type. Postbacks skip all of this.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Socut;

public partial class user_EditOffice : System.Web.UI.Page
{
    /// <summary>
    /// Assigned only on the first request, and page fields do not survive between requests, so this
    /// is null on postbacks.
    /// </summary>
    public string FileUrl;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            Session["path"] = Request["path"] ?? "";
            FileUrl = "http://" + Request.ServerVariables["server_name"].ToString() + Request.ApplicationPath + "/user/" + Session["path"].ToString();
            Session["type"] = Request["type"] ?? "";
            // Only the exact lowercase values doc, xls and ppt are matched; any other type leaves
            // the labels as they are.
            if (Session["type"].ToString().Equals("doc") == true)
            {
                Label1.Text = "Word";
                Label2.Text = "Word";
                Label3.Text = "Word";
                Label4.Text = "Word";
            }
            else if (Session["type"].ToString().Equals("xls") == true)
            {
                Label1.Text = "Excel";
                Label2.Text = "Excel";
                Label3.Text = "Excel";
                Label4.Text = "Excel";
            }
            else if (Session["type"].ToString().Equals("ppt") == true)
            {
                Label1.Text = "PowerPoint";
                Label2.Text = "PowerPoint";
                Label3.Text = "PowerPoint";
                Label4.Text = "PowerPoint";
            }
        }
    }
}
