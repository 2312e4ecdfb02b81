<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>登录</title>
    <link href="Css/base.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <table class="login">
        <tr><td>用户名：</td><td><asp:TextBox ID="txtUserID" runat="server" CssClass="textbox"></asp:TextBox></td></tr>
        <tr><td>密码：</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" CssClass="textbox"></asp:TextBox></td></tr>
        <tr><td></td><td><asp:Button ID="btnLogin" runat="server" Text="登 录" CssClass="button" OnClick="btnLogin_Click" /></td></tr>
        <tr><td></td><td><asp:Label ID="lblMessage" runat="server" ForeColor="Red"></asp:Label></td></tr>
    </table>
    </form>
</body>
</html>
