<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>没有权限</title><link href="<%= ResolveUrl("~/Css/base.css") %>" rel="stylesheet" type="text/css" /></head>
<body><p class="message">对不起，您没有访问此页面的权限。</p><p><a href="<%= ResolveUrl("~/Default.aspx") %>">返回首页</a></p></body>
</html>
