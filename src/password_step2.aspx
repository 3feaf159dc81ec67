<%@ Page Language="C#" AutoEventWireup="true" Inherits="password_step2" %>
<html>
<head><title>修改密码</title></head>
<body>
<form id="form1" runat="server">
原始密码：<asp:TextBox ID="TextBox1" runat="server" TextMode="Password" /><br />
新密码：<asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /><br />
确认新密码：<asp:TextBox ID="TextBox3" runat="server" TextMode="Password" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBox3" ControlToCompare="TextBox2" ErrorMessage="两次密码不一致" /><br />
<asp:Button ID="Button1" runat="server" Text="修改密码" OnClick="Button1_Click" />
</form>
</body>
</html>
