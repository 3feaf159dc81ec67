<%@ Page Language="C#" AutoEventWireup="true" Inherits="user_EditOffice" %>
<html>
<head><title>在线编辑</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" /> 在线编辑<br />
程序：<asp:Label ID="Label2" runat="server" /><br />
文档：<a href="<%= FileUrl %>"><%= FileUrl %></a><br />
浏览器中的 <asp:Label ID="Label3" runat="server" /> 编辑控件在本站无法运行，请下载后用 <asp:Label ID="Label4" runat="server" /> 打开。
</form>
</body>
</html>
