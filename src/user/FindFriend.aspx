<%@ Page Language="C#" AutoEventWireup="true" Inherits="user_FindFriend" %>
<html>
<head><title>查找好友</title></head>
<body>
<form id="form1" runat="server">
<a href="AddFriend.aspx">添加好友</a>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="user_id" HeaderText="用户名" />
<asp:BoundField DataField="user_name" HeaderText="姓名" />
<asp:BoundField DataField="user_qq" HeaderText="QQ" />
<asp:BoundField DataField="user_flag" HeaderText="签名" />
</Columns>
</asp:GridView>
<asp:CheckBox ID="CheckBox2" runat="server" Text="全选" AutoPostBack="true" OnCheckedChanged="CheckBox2_CheckedChanged" />
<asp:Button ID="Button1" runat="server" Text="加为好友" OnClick="Button1_Click" />
</form>
</body>
</html>
