<%@ Page Language="C#" AutoEventWireup="true" Inherits="user_FileDown" %>
<html>
<head><title>文件下载</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" /><br />
提取码：<asp:Label ID="Label2" runat="server" /><br />
类型：<asp:Label ID="Label3" runat="server" /><br />
大小(M)：<asp:Label ID="Label4" runat="server" /><br />
共享：<asp:Label ID="Label5" runat="server" /><br />
说明：<asp:Label ID="Label6" runat="server" /><br />
<asp:HyperLink ID="HyperLink1" runat="server">下载</asp:HyperLink>
</form>
</body>
</html>
