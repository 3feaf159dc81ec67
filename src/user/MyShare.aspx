<%@ Page Language="C#" AutoEventWireup="true" Inherits="user_MyShare" %>
<html>
<head><title>我的共享</title></head>
<body>
<form id="form1" runat="server">
<a href="user.aspx">我的空间</a><br />
文件数：<asp:Label ID="Label1" runat="server" /> 已用(M)：<asp:Label ID="Label2" runat="server" /> 剩余(M)：<asp:Label ID="Label3" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="FileName" HeaderText="文件名" />
<asp:BoundField DataField="FileSize" HeaderText="大小(M)" />
<asp:TemplateField HeaderText="说明"><ItemTemplate><%# Abort(Eval("FileAbort").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="共享"><ItemTemplate><%# Share(Eval("FileShare").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><%# Down(Eval("FileISN").ToString()) %> <%# Del(Eval("FileISN").ToString()) %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:CheckBox ID="CheckBox2" runat="server" Text="全选" AutoPostBack="true" OnCheckedChanged="CheckBox2_CheckedChanged" />
<asp:Button ID="DelButton" runat="server" Text="删除" OnClick="DelButton_Click" />
<asp:Button ID="FileShare" runat="server" Text="共享" OnClick="FileShare_Click" />
<asp:Button ID="CancleShare" runat="server" Text="取消共享" OnClick="CancleShare_Click" />
<asp:Button ID="Button2" runat="server" Text="取消选择" OnClick="Button2_Click" />
</form>
</body>
</html>
