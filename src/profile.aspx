<%@ Page Language="C#" AutoEventWireup="true" Inherits="profile" %>
<%@ Register Src="~/user/UserInfo.ascx" TagName="UserInfo" TagPrefix="uc1" %>
<html>
<head><title>个人资料</title></head>
<body>
<form id="form1" runat="server">
<uc1:UserInfo ID="User1" runat="server" />
姓名：<asp:TextBox ID="TextBox2" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请输入姓名" /><br />
邮箱：<asp:TextBox ID="TextBox5" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox5" ErrorMessage="请输入邮箱" /><br />
QQ：<asp:TextBox ID="TextBox6" runat="server" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="TextBox6" Type="Double" MinimumValue="10000" MaximumValue="9999999999" ErrorMessage="QQ号码不正确" /><br />
签名：<asp:TextBox ID="TextBox7" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
