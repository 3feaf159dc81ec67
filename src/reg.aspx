<%@ Page Language="C#" AutoEventWireup="true" Inherits="reg" %>
<html>
<head><title>注册</title></head>
<body>
<form id="form1" runat="server">
用户名：<asp:TextBox ID="TextBox1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入用户名" /><br />
姓名：<asp:TextBox ID="TextBox2" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请输入姓名" /><br />
密码：<asp:TextBox ID="TextBox3" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox3" ErrorMessage="请输入密码" /><br />
确认密码：<asp:TextBox ID="TextBox4" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox4" ErrorMessage="请再次输入密码" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBox4" ControlToCompare="TextBox3" ErrorMessage="两次密码不一致" /><br />
邮箱：<asp:TextBox ID="TextBox5" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox5" ErrorMessage="请输入邮箱" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox5" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮箱格式不正确" /><br />
QQ：<asp:TextBox ID="TextBox6" runat="server" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="TextBox6" Type="Double" MinimumValue="10000" MaximumValue="9999999999" ErrorMessage="QQ号码不正确" /><br />
签名：<asp:TextBox ID="TextBox7" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="注册" OnClick="Button1_Click" />
</form>
</body>
</html>
