<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="_Default" Title="首页" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>欢迎，<asp:Literal ID="litUser" runat="server"></asp:Literal></p>
    <ul>
        <li><a href="Module/BeginStocks/Default.aspx">期初入库单</a></li>
        <li><a href="Module/OrdersManage/Default.aspx">销售订单</a></li>
        <li><a href="Module/OrdersManage/SaleOrder.aspx">销售订单查询</a></li>
        <li><a href="Module/ShipNoticeManage/Default.aspx">发货通知单</a></li>
    </ul>
</asp:Content>
