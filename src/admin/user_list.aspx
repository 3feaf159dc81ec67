<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_user_list" %>
<html>
<head><title>用户管理</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="user_id" HeaderText="用户名" />
<asp:BoundField DataField="user_name" HeaderText="姓名" />
<asp:BoundField DataField="user_mail" HeaderText="邮箱" />
<asp:BoundField DataField="user_qq" HeaderText="QQ" />
<asp:BoundField DataField="user_flag" HeaderText="签名" />
<asp:TemplateField><ItemTemplate><%# LockUser(Eval("user_lock").ToString(), Eval("user_id").ToString()) %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:CheckBox ID="CheckBox2" runat="server" Text="全选" AutoPostBack="true" OnCheckedChanged="CheckBox2_CheckedChanged" />
<asp:Button ID="Button1" runat="server" Text="删除" OnClick="Button1_Click" /><br />
管理员新密码：<asp:TextBox ID="TextBox1" runat="server" />
<asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" />
</form>
</body>
</html>
