<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="_Default" Title="首页" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>欢迎，<asp:Literal ID="litUser" runat="server"></asp:Literal></p>
    <ul>
        <li><a href="Module/BeginStocks/Default.aspx">期初入库单</a></li>
        <li><a href="Module/ProductManage/Default.aspx">商品管理</a></li>
        <li><a href="Module/ProductManage/ProductAdd.aspx">添加商品</a></li>
        <li><a href="Module/ProductManage/ProductStockAlarm.aspx">库存报警</a></li>
    </ul>
</asp:Content>
