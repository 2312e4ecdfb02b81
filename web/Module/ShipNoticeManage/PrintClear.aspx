<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PrintClear.aspx.cs" Inherits="Module_ShipNoticeManage_PrintClear" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=gb2312" />
<title>正在载入...</title>
</head>
<body>
<form id="form1" runat="server">
<p align="left"> 
 <span id="p"></span>
</p> 
<p align="left" style="font-size:14px; color:Red;">正在重置发货通知单<%=Server.HtmlEncode(TSN_ShipNumber) %></p>
</form>
</body>
</html>
