<%@ Page Language="C#" AutoEventWireup="true" Inherits="test" %>
<html>
<body>
<form id="form1" runat="server">
<asp:CheckBox ID="CheckBox1" runat="server" OnCheckedChanged="CheckBox1_CheckedChanged" />
</form>
</body>
</html>
