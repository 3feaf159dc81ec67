<%@ Page Language="C#" AutoEventWireup="true" Inherits="user_FileKey" %>
<html>
<head><title>提取文件</title></head>
<body>
<form action="FileDown.aspx" method="get">
提取码：<input type="text" name="key" />
<input type="submit" value="提取文件" />
</form>
</body>
</html>
