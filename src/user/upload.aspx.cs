/*
 * Handles file uploads for a signed-in user. Page_Load redirects anonymous visitors and blocks the
 * page once the stored FileSize total exceeds 10. Upload_Click generates a key, rejects listed
 * script and page extensions, and moves the posted file into a folder named after the user. It
 * then inserts a FileUpload row whose column order FileDown.aspx reads by position.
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
public partial class user_upload : System.Web.UI.Page
{   
    /// <summary>
    /// These fields carry values between steps of Upload_Click within a single request.
    /// </summary>
    public string strFileName, strFileType, strFileISN;
    public  float iFileSize;
    public  string strSql,strUpPath,strUrl,strUploadPath,strFileAbort;
    public DateTime dt;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["user_id"]==null)
        {
            Response.Redirect("../login.aspx");
        }
        // The sum covers every user's files, not just the current user's. An empty table returns
        // DBNull, which counts as 0.
        object a = Data.ExecuteScalar("select sum(FileSize) from FileUpload");
        double b = 0;
        b = Convert.IsDBNull(a) ? 0 : System.Convert.ToDouble(a);
        if (b > 10)
        {
            Response.Write("<script>alert('您是演示版用户，只能上传小于10M的文件，请与示例软件联系获取正式版！http://www.filespace.example');location.href='../login.aspx';</script>");
        }
            
        
    }
    protected void Upload_Click(object sender, EventArgs e)
    {
        string UserDir = Session["user_id"].ToString();  
        byte[] rnd = new byte[4];
        new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(rnd);
        // The key is a 14-digit timestamp followed by a random remainder from 0 to 998. It serves
        // as both the stored file name and the download key, and MoveToOptions.None makes a
        // collision fail instead of overwriting.
        strFileISN = DateTime.Now.ToString("yyyyMMddHHmmss") + (BitConverter.ToUInt32(rnd, 0) % 999);
        if (this.AttachFile.HasFile)
        {
            strFileName = AttachFile.FileName;
            // The type is the text after the last dot. A name with no dot gives -1 + 1 = 0, so the
            // whole name becomes the type. The name is then cut after the last backslash to drop
            // any client path.
            strFileType = strFileName.Substring(strFileName.LastIndexOf(".") + 1);
            strFileName = strFileName.Substring(strFileName.LastIndexOf("\\") + 1);    
            // The size is stored in units of 1,024,000 bytes rounded to one decimal; for example,
            // 2,560,000 bytes gives 2.5. Page_Load's limit of 10 uses the same units.
            iFileSize = (float)Math.Round(AttachFile.ContentLength / 1024000f, 1);
            string strCheckType = strFileType.ToLower();
            // The comparison is on the lowercased type, so "ASPX" and "aspx" are both rejected.
            if (strCheckType == "aspx" || strCheckType == "html" || strCheckType == "htm" || strCheckType == "asp" || strCheckType == "js" || strCheckType == "jsp" || strCheckType == "php" || strCheckType == "cgi" || strCheckType == "asa" || strCheckType == "hta"
                || strCheckType == "ashx" || strCheckType == "asmx" || strCheckType == "ascx" || strCheckType == "axd" || strCheckType == "svc" || strCheckType == "cshtml" || strCheckType == "vbhtml" || strCheckType == "shtml" || strCheckType == "shtm" || strCheckType == "stm")
            {
                Label1.Text = "对不起，您所上传的文件类型属于禁止上传类型！";
            }
            else
            {
                try
                {
                    if (!System.IO.Directory.Exists(Server.MapPath(UserDir)))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath(UserDir));
                    }
                    //取完整文件路径
                    string strDir = System.Web.HttpContext.Current.Request.MapPath(UserDir);
                    //文件命名方式自己定，不要使用原文件名（避免重复：文件名一样就覆盖）
                    //System.IO.Path.Combine将多个字符串构造一个路径字符串
                    string file = System.IO.Path.Combine(strDir, strFileISN + "." + strFileType);
                    //文件上传，指定路径（“None”指定文件存在就报错，不覆盖）  
                    AttachFile.MoveTo(file, Brettle.Web.NeatUpload.MoveToOptions.None);
                    //数据的更新操作
                    strUploadPath = UserDir + "/" + System.IO.Path.GetFileName(file);
                    dt = System.DateTime.Now;
                    strFileAbort = TextBox1.Text;
                
                
                    // Values follow the FileUpload column order: key, name, type, size, path,
                    // description, a literal '0', time, and user.
                    Data.ExecuteNonQuery("insert into FileUpload values ('" + strFileISN + "','" + strFileName.Replace("'", "''") + "','" + strFileType.Replace("'", "''") + "','" + iFileSize + "','" + strUploadPath.Replace("'", "''") + "','" + strFileAbort.Replace("'", "''") + "','0','" + dt + "','" + UserDir.Replace("'", "''") + "')");
                    Label1.Text = "文件上传成功！";
                }
                catch (Exception ee)
                {
                    Label1.Text = "文件上传失败，文件可能超过1G或者请修改您的文件名后再次尝试！"+ee.Message;
                }
            }
        }
        else
        {
            Label1.Text = "请选择您要上传的文件！";            
        }
    }
}
