<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>参数错误</title><link href="<%= ResolveUrl("~/Css/base.css") %>" rel="stylesheet" type="text/css" /></head>
<body><p class="message">参数错误，无法打开此页面。</p><p><a href="<%= ResolveUrl("~/Default.aspx") %>">返回首页</a></p></body>
</html>
