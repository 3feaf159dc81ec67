<%@ Control Language="C#" AutoEventWireup="true" Inherits="user_UserInfo" %>
用户名：<asp:Label ID="Label1" runat="server" /><br />
姓名：<asp:Label ID="Label2" runat="server" /><br />
邮箱：<asp:Label ID="Label3" runat="server" /><br />
QQ：<asp:Label ID="Label4" runat="server" /><br />
签名：<asp:Label ID="Label5" runat="server" /><br />
用户数：<asp:Label ID="Label6" runat="server" />
文件数：<asp:Label ID="Label7" runat="server" />
已用空间(M)：<asp:Label ID="Label8" runat="server" /><br />
<asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click" CausesValidation="false">退出</asp:LinkButton>
<asp:Button ID="Button1" runat="server" Text="修改资料" OnClick="Button1_Click" CausesValidation="false" />
<asp:Button ID="Button2" runat="server" Text="修改密码" OnClick="Button2_Click" CausesValidation="false" /><br />
