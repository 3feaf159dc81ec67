<%@ Page Language="C#" AutoEventWireup="true" Inherits="user_ViewGroup" %>
<html>
<head><title>查看分组</title></head>
<body>
<form id="form1" runat="server">
<a href="MyFriend.aspx">我的好友</a>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="FriendID" HeaderText="好友" />
<asp:BoundField DataField="FriendGroup" HeaderText="分组" />
<asp:TemplateField><ItemTemplate><%# ViewShare(Eval("FriendID").ToString()) %> <%# Del(Eval("id").ToString()) %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:CheckBox ID="CheckBox2" runat="server" Text="全选" AutoPostBack="true" OnCheckedChanged="CheckBox2_CheckedChanged" />
<asp:Button ID="Button1" runat="server" Text="删除" OnClick="Button1_Click" />
<asp:DropDownList ID="DropDownList1" runat="server" />
<asp:Button ID="Button2" runat="server" Text="移动到该组" OnClick="Button2_Click" />
</form>
</body>
</html>
