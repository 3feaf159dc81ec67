/*
 * Holds a page with one checkbox; its CheckedChanged handler and Page_Load are both empty, so
 * requests produce only the markup's output.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

    public partial class test : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
