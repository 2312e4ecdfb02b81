<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="SaleOrder.aspx.cs" Inherits="Module_Query_SaleOrder" Title="销售订单查询" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
    <p>
        订单号：<asp:TextBox ID="txtTO_OrderNumber" runat="server" CssClass="textbox"></asp:TextBox>
        客户：<asp:TextBox ID="txtTO_CustomerName" runat="server" CssClass="textbox"></asp:TextBox>
        <ajaxToolkit:AutoCompleteExtender ID="AutoCompleteExtender2" runat="server" ServicePath="~/Module/ProductManage/AutoComplete.asmx" ServiceMethod="GetDistinctKeHuList"
            TargetControlID="txtTO_CustomerName" MinimumPrefixLength="1" CompletionInterval="500" CompletionSetCount="10"></ajaxToolkit:AutoCompleteExtender>
        状态：<asp:DropDownList ID="ddlTO_Progress" runat="server">
            <asp:ListItem Value="">全部</asp:ListItem>
            <asp:ListItem Value="0">未发货</asp:ListItem>
            <asp:ListItem Value="1">发货中</asp:ListItem>
            <asp:ListItem Value="2">发货完成</asp:ListItem>
            <asp:ListItem Value="3">已取消</asp:ListItem>
        </asp:DropDownList>
        日期：<asp:TextBox ID="txtStartTime" runat="server" CssClass="textbox" Width="90px"></asp:TextBox>
        至 <asp:TextBox ID="txtEndTime" runat="server" CssClass="textbox" Width="90px"></asp:TextBox>
        <asp:Button ID="btnSelect" runat="server" Text="查询" CssClass="button" OnClick="btnSelect_Click" />
        <asp:Button ID="Button1" runat="server" Text="导出Excel" CssClass="button" OnClick="Button1_Click" />
        <asp:Button ID="btnAdd" runat="server" Text="新增销售订单" CssClass="button" OnClick="btnAdd_Click" />
    </p>
    <asp:Repeater ID="Repeater1" runat="server">
        <HeaderTemplate>
            <table class="list">
                <tr><th>订单号</th><th>客户</th><th>下单日期</th><th>订单米数</th><th>已通知发货米数</th><th>金额</th><th>状态</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><a href="OrderEdit.aspx?TO_OrderNumber=<%# Server.UrlEncode(Eval("TO_OrderNumber").ToString()) %>"><%# Server.HtmlEncode(Eval("TO_OrderNumber").ToString()) %></a></td>
                    <td><%# Server.HtmlEncode(Eval("TO_CustomerName").ToString()) %></td>
                    <td><%# Eval("TO_Created", "{0:yyyy-MM-dd}") %></td>
                    <td><%# GetOrderSumQuantity(Eval("TO_OrderNumber").ToString()) %></td>
                    <td><%# GetOrderSumShipNoticeQuantity(Eval("TO_OrderNumber").ToString()) %></td>
                    <td><%# Eval("TO_SumMoney", "{0:#0.##}") %></td>
                    <td><%# WebUtility.GetTO_Progress(Eval("TO_Progress").ToString()) %></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" PageSize="10" OnPageChanged="AspNetPager1_PageChanged" CustomInfoHTML="共%RecordCount%条 第%CurrentPageIndex%/%PageCount%页"></webdiyer:AspNetPager>
</asp:Content>
