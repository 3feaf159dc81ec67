<%@ Page Language="C#" AutoEventWireup="true" Inherits="user_FileInfo" %>
<html>
<head><title>文件信息</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" /> <asp:Label ID="Label7" runat="server" /><br />
提取码：<asp:Label ID="Label2" runat="server" /><br />
类型：<asp:Label ID="Label3" runat="server" /><br />
大小(M)：<asp:Label ID="Label4" runat="server" /><br />
上传者：<asp:Label ID="Label5" runat="server" /><br />
上传时间：<asp:Label ID="Label6" runat="server" /><br />
<asp:HyperLink ID="HyperLink1" runat="server">下载</asp:HyperLink><br />
下载地址：<input type="text" id="Text1" runat="server" size="80" />
</form>
</body>
</html>
