/*
 * Shows details for one uploaded file, looked up by the extraction key passed in the "key" request
 * value, and fills labels and a download link from the matching FileUpload row.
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
public partial class user_FileDown : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing key becomes an empty string, so the query simply finds no row.
        string key=(Request["key"] ?? "").Trim();
        
        try
        {
            // The query runs on every request, but the labels are filled only on the first load.
            DataSet ds = Data.ExecuteDataSet("select * from FileUpload where FileISN='" + key.Replace("'", "''") + "'", "myds");
            if(!Page.IsPostBack)
            {
                Label1.Text = "文件名："+Server.HtmlEncode(ds.Tables["myds"].Rows[0][1].ToString());
                Label2.Text = ds.Tables["myds"].Rows[0][0].ToString();
                Label3.Text = Server.HtmlEncode(ds.Tables["myds"].Rows[0][2].ToString());
                Label4.Text = ds.Tables["myds"].Rows[0][3].ToString();
                // Columns are read by position and follow the order of the insert in
                // upload.aspx.cs. Column 0 is the key, 1 the name, 2 the type, 3 the size, 4 the
                // stored path used as the link, 5 the description, and 6 the literal '0' written
                // at upload.
                Label5.Text = ds.Tables["myds"].Rows[0][6].ToString();
                Label6.Text = ds.Tables["myds"].Rows[0][5].ToString();
                HyperLink1.NavigateUrl = ds.Tables["myds"].Rows[0][4].ToString();            
            }

        }
        catch
        {
            // When no row matches, Rows[0] throws. That failure, like any other, lands here, and
            // the user is sent back to FileKey.aspx.
            Response.Write("<script>alert('对不起，您所输入的文件提取码有误，请查证后重新输入！');location.href='FileKey.aspx';</script>");
        }
    
    }
}
