<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="_Default" Title="首页" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>欢迎，<asp:Literal ID="litUser" runat="server"></asp:Literal></p>
    <ul>
        <li><a href="Module/BeginStocks/Default.aspx">期初入库单</a></li>
        <li><a href="Module/PurchaseManage/Default.aspx">采购订单</a></li>
        <li><a href="Module/PurchaseReceive/Default.aspx">采购收货单</a></li>
    </ul>
</asp:Content>
