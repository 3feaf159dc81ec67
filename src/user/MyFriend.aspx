<%@ Page Language="C#" AutoEventWireup="true" Inherits="user_MyFriend" %>
<html>
<head><title>我的好友</title></head>
<body>
<form id="form1" runat="server">
<a href="user.aspx">我的空间</a> <a href="AddFriend.aspx">添加好友</a><br />
好友数：<asp:Label ID="Label1" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="FriendID" HeaderText="好友" />
<asp:BoundField DataField="FriendGroup" HeaderText="分组" />
<asp:TemplateField><ItemTemplate><%# ViewShare(Eval("FriendID").ToString()) %> <%# Del(Eval("id").ToString()) %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:CheckBox ID="CheckBox2" runat="server" Text="全选" AutoPostBack="true" OnCheckedChanged="CheckBox2_CheckedChanged" />
<asp:Button ID="Button1" runat="server" Text="删除" OnClick="Button1_Click" /><br />
<asp:DropDownList ID="DropDownList1" runat="server" />
<asp:Button ID="Button2" runat="server" Text="移动到该组" OnClick="Button2_Click" />
<asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">添加分组</asp:LinkButton>
<asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">修改分组</asp:LinkButton>
<asp:LinkButton ID="LinkButton3" runat="server" OnClick="LinkButton3_Click">删除分组</asp:LinkButton><br />
查看分组：<asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
<table id="TABLE1" runat="server"><tr><td>
分组名：<asp:TextBox ID="TextBox1" runat="server" />
<asp:Button ID="Button3" runat="server" Text="添加" OnClick="AddGroup_Click" />
</td></tr></table>
<table id="TABLE2" runat="server"><tr><td>
原分组：<asp:TextBox ID="TextBox2" runat="server" /> 新分组：<asp:TextBox ID="TextBox4" runat="server" />
<asp:Button ID="Button4" runat="server" Text="修改" OnClick="EditGroup_Click" /><br />
<asp:Label ID="Label3" runat="server" />
</td></tr></table>
<table id="TABLE3" runat="server"><tr><td>
分组：<asp:TextBox ID="TextBox3" runat="server" />
<asp:Button ID="Button5" runat="server" Text="删除" OnClick="DelGroup_Click" /><br />
<asp:Label ID="Label2" runat="server" />
</td></tr></table>
</form>
</body>
</html>
