<%@ Page Language="C#" AutoEventWireup="true" Inherits="password_step1" %>
<html>
<head><title>找回密码</title></head>
<body>
<form id="form1" runat="server">
用户名：<asp:TextBox ID="TextBox1" runat="server" /><br />
注册邮箱：<asp:TextBox ID="TextBox2" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="找回密码" OnClick="Button1_Click" />
</form>
</body>
</html>
