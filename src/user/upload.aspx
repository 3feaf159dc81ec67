<%@ Page Language="C#" AutoEventWireup="true" Inherits="user_upload" %>
<%@ Register TagPrefix="Upload" Namespace="Brettle.Web.NeatUpload" Assembly="Brettle.Web.NeatUpload" %>
<html>
<head><title>上传文件</title></head>
<body>
<form id="form1" runat="server">
<a href="user.aspx">我的空间</a><br />
文件：<Upload:InputFile ID="AttachFile" runat="server" /><br />
说明：<asp:TextBox ID="TextBox1" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="上传" OnClick="Upload_Click" />
<asp:Label ID="Label1" runat="server" />
</form>
</body>
</html>
