<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DeleteModel.aspx.cs" Inherits="Module_ProductManage_DeleteModel" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>删除颜色</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
