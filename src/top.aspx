<%@ Page Language="C#" AutoEventWireup="true" Inherits="top" %>
<html>
<body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" Text="欢迎来到网络空间站" />
</form>
</body>
</html>
