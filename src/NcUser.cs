/*
 * Keeps one user's account fields and runs the account operations on the users and admin tables
 * through Data and Reader: registration, login and id-availability checks, password recovery by
 * mail, password change and admin login. Each query is built as a string, with every argument
 * value first passed through SqlText. Only User_Reg reads the properties; the other methods take
 * their inputs as arguments. Each check reads at most one row and closes its Reader before it
 * returns a result.
 */
using System;
using System.Web;
using System.Web.Profile;
using Socut;
using System.Net.Mail;

public class NcUser
{

    private string _user_id;
    private string _user_name;
    private string _user_pwd;
    private string _user_mail;
    private string _user_qq;
    private string _user_flag;

    public string user_id
    {
        get
        {
            return _user_id;
        }
        set
        {
            this._user_id = value;
        }

    }

    public string user_name
    {
        get
        {
            return _user_name;
        }
        set
        {
            this._user_name = value;
        }

    }

    public string user_pwd
    {
        get
        {
            return _user_pwd;
        }
        set
        {
            this._user_pwd = value;
        }
    }

    public string user_mail
    {
        get
        {
            return _user_mail;
        }
        set
        {
            this._user_mail = value;
        }
    }

    public string user_qq
    {
        get
        {
            return _user_qq;
        }
        set
        {
            this._user_qq = value;
        }
    }

    public string user_flag
    {
        get
        {
            return _user_flag;
        }
        set
        {
            this._user_flag = value;
        }
    }

    public NcUser()
    { 
        
    }

    /// <summary>
    /// 转义SQL字符串中的单引号
    /// </summary>
    internal static string SqlText(string value)
    {
        // Doubling each quote keeps a value inside its quoted SQL literal, so O'Neil becomes
        // O''Neil; null stays null, which the callers' string concatenation then turns into an
        // empty literal ''.
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// 注册用户
    /// </summary>
    public void User_Reg()
    {

        //开始调用数据库
        Data.ExecuteNonQuery("insert into users (user_id,user_name,user_pwd,user_mail,user_qq,user_flag,user_lock) values ('" + SqlText(this._user_id) + "','" + SqlText(this._user_name) + "','" + SqlText(this._user_pwd) + "','" + SqlText(this._user_mail) + "','" + SqlText(this._user_qq) + "','" + SqlText(this._user_flag) + "','1')");
    }

    /// <summary>
    /// 用户登陆检测
    /// </summary>
    public bool User_Login(string user_id,string user_pwd)
    { 
        // Only rows with user_lock=1 match; User_Reg writes '1' there, so a new account can log in
        // at once, while a row holding any other value is refused even with the right password.
        Reader r = new Reader("select * from users where user_id='" + SqlText(user_id) + "' and user_pwd='" + SqlText(user_pwd) + "' and user_lock=1");
        if (r.Read())
        {
            r.Close();
            return true;
        }
        else
        {
            r.Close();
            return false;
        }
    }

    /// <summary>
    /// 用户注册检测
    /// </summary>
    public bool User_Check(string user_id)
    {
        // Returns true when no row has this user_id, meaning the id is still free to register.
        Reader r = new Reader("select * from users where user_id='" + SqlText(user_id) + "'");
        if (r.Read())
        {
            r.Close();
            return false;
        }
        else
        {
            r.Close();
            return true;
        }
    }

    /// <summary>
    /// 发送邮件
    /// </summary>
    public void SendMail(string MailAdd,string user_id)
    {
        MailMessage msgMail = new MailMessage();
        MailAddress maFrom = new MailAddress("renvelia@163.com");
        // To.Add parses MailAdd and throws if it is empty or not a valid address.
        msgMail.To.Add(MailAdd);
        msgMail.From = maFrom;
        msgMail.Subject = "网络空间站--您身边免费的网络硬盘！";
        msgMail.Body = "当您看到这封信的时候，非常荣幸的告诉您，您已经是我们中的一员了，并且您也已经拥有了无限的网络空间，请您记住网络空间站属于您的唯一编号：" + user_id + "，我们将期待您的再次到来！";
        msgMail.IsBodyHtml = true;

        // With no host set here, the parameterless SmtpClient takes its host and port from the
        // application's mail configuration.
        SmtpClient smtcSmtp = new SmtpClient();
        smtcSmtp.DeliveryMethod = SmtpDeliveryMethod.Network;
        smtcSmtp.Credentials = new System.Net.NetworkCredential("renvelia","SMTP_PASSWORD");

        // Send throws on failure; reg.aspx calls this before User_Reg, so a failed send leaves the
        // account unregistered.
        smtcSmtp.Send(msgMail);
    }

    /// <summary>
    /// 发送丢失密码邮件
    /// </summary>
    public bool FindPwd(string user_id, string MailAdd)
    {
        // The id and the mail address must both match the same row; unlike User_Login, user_lock
        // is not part of the condition.
        Reader r = new Reader("select * from users where user_id='" + SqlText(user_id) + "' and user_mail='" + SqlText(MailAdd) + "'");
        if (r.Read())
        {
            string pwd = r["user_pwd"].ToString();
 #region 开始发送邮件
            MailMessage msgMail = new MailMessage();
            MailAddress maFrom = new MailAddress("renvelia@163.com");
            msgMail.To.Add(MailAdd);
            msgMail.From = maFrom;
            msgMail.Subject = "密码找回--网络空间站--您身边免费的网络硬盘！";
            msgMail.Body = "当您看到这封信的时候，非常荣幸的告诉您，您已经又重新回到了我们身边，请您记住网络空间站属于您的唯一编号：" + user_id + "，您的丢失密码：" + pwd + "，我们将期待您的再次到来！";
            msgMail.IsBodyHtml = true;

            SmtpClient smtcSmtp = new SmtpClient();
            smtcSmtp.DeliveryMethod = SmtpDeliveryMethod.Network;
            smtcSmtp.Credentials = new System.Net.NetworkCredential("renvelia", "SMTP_PASSWORD");

            smtcSmtp.Send(msgMail);
#endregion
            r.Close();
            return true;
        }
        else
        {
            r.Close();
            return false;
        }
    }

    /// <summary>
    /// 修改会员密码
    /// </summary>
    public bool ChangePwd(string user_id, string OldPwd, string NewPwd)
    {
        Reader r=new Reader("select * from users where user_id='"+SqlText(user_id)+"' and user_pwd='"+SqlText(OldPwd)+"'");
        if (r.Read())
        {
            // Runs while the Reader is still open and is keyed by user_id alone, since that row
            // was just matched together with OldPwd.
            Data.ExecuteNonQuery("update users set user_pwd='" + SqlText(NewPwd) + "' where user_id='"+SqlText(user_id)+"'");
            r.Close();
            return true;
        }
        else
        {
            r.Close();
            return false;
        }
    }

    #region 管理系统类
    /// <summary>
    /// 后台管理员登陆检测
    /// </summary>
    public bool AdminLogin(string user_id,string user_pwd)
    {
        // Uses the admin table, whose login column is user_name; the user_id argument is compared
        // against that column.
        Reader r = new Reader("select * from admin where user_name='"+SqlText(user_id)+"' and user_pwd='"+SqlText(user_pwd)+"'");
        if (r.Read())
        {
            r.Close();
            return true;
        }
        else
        {
            r.Close();
            return false;
        }
    }
    #endregion
}
