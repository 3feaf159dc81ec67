<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_Default" %>
<html>
<head><title>后台管理</title></head>
<body>
<form id="form1" runat="server">
管理员：<asp:TextBox ID="TextBox1" runat="server" /><br />
密码：<asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /><br />
<asp:Button ID="Button1" runat="server" Text="登陆" OnClick="Button1_Click" />
</form>
</body>
</html>
