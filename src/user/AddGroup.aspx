<%@ Page Language="C#" AutoEventWireup="true" Inherits="user_AddGroup" %>
<html>
<head><title>添加分组</title></head>
<body>
<a href="MyFriend.aspx">我的好友</a>
</body>
</html>
