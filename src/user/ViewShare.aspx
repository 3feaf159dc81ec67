<%@ Page Language="C#" AutoEventWireup="true" Inherits="user_ViewShare" %>
<html>
<head><title>查看共享</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="FileName" HeaderText="文件名" />
<asp:BoundField DataField="FileSize" HeaderText="大小(M)" />
<asp:TemplateField HeaderText="说明"><ItemTemplate><%# Abort(Eval("FileAbort").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><%# Down(Eval("FileISN").ToString()) %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</form>
</body>
</html>
