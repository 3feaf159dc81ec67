<%@ Page Language="C#" AutoEventWireup="true" Inherits="login" %>
<html>
<head><title>登陆</title></head>
<body>
<form id="form1" runat="server">
用户名：<asp:TextBox ID="TextBox1" runat="server" /><br />
密码：<asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /><br />
<asp:Button ID="Button1" runat="server" Text="登陆" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="注册" OnClick="Button2_Click" />
<asp:LinkButton ID="LinkButton1" runat="server" PostBackUrl="password_step1.aspx">忘记密码</asp:LinkButton>
</form>
</body>
</html>
