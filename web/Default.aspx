<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="_Default" Title="首页" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>欢迎，<asp:Literal ID="litUser" runat="server"></asp:Literal></p>
    <ul>
        <li><a href="Module/BeginStocks/Default.aspx">期初入库单</a></li>
        <li><a href="Module/MoveGoods/Default.aspx">仓库调拨单</a></li>
        <li><a href="Module/CheckManage/Default.aspx">盘点单</a></li>
        <li><a href="Module/SysMaintenance/DropDownFiled.aspx">下拉字段维护</a></li>
        <li><a href="Module/SysMaintenance/SystemBackup.aspx">系统备份</a></li>
        <li><a href="Module/SysMaintenance/SystemState.aspx">系统状态</a></li>
        <li><a href="Module/SalesDelivery/Default.aspx">销售发货单</a></li>
        <li><a href="Module/SalesDelivery/OutAdd.aspx">新增销售发货单</a></li>
        <li><a href="Module/SalesReturn/Default.aspx">销售退货单</a></li>
        <li><a href="Module/SalesReturn/ReturnAdd.aspx">新增销售退货单</a></li>
        <li><a href="Module/SalesReturn/ZhengDanReturnAdd.aspx">整单退货</a></li>
        <li><a href="Module/ProductManage/Default.aspx">商品管理</a></li>
        <li><a href="Module/ProductManage/ProductAdd.aspx">添加商品</a></li>
        <li><a href="Module/ProductManage/ProductStockAlarm.aspx">库存报警</a></li>
        <li><a href="Module/OrdersManage/Default.aspx">销售订单</a></li>
        <li><a href="Module/OrdersManage/SaleOrder.aspx">销售订单查询</a></li>
        <li><a href="Module/ShipNoticeManage/Default.aspx">发货通知单</a></li>
        <li><a href="Module/PurchaseManage/Default.aspx">采购订单</a></li>
        <li><a href="Module/PurchaseReceive/Default.aspx">采购收货单</a></li>
    </ul>
</asp:Content>
