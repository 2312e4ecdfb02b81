<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="bigpic.aspx.cs" Inherits="Module_ProductManage_bigpic" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>商品图片</title>
</head>
<body>
    <form id="form1" runat="server">
        <div align="center"><img id="Img1" runat="server" alt="商品图片" src="" /></div>
    </form>
</body>
</html>
