<%@ Page Language="C#" AutoEventWireup="true" Inherits="main" %>
<html>
<head><title>网络空间站</title></head>
<frameset rows="60,*">
<frame src="top.aspx" name="top" />
<frame src="login.aspx" name="main" />
</frameset>
</html>
