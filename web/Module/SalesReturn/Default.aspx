<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Module_SalesReturn_Default" Title="销售退货单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>
        退货单号：<asp:TextBox ID="txtTO_OutNumber" runat="server" CssClass="textbox" Width="120"></asp:TextBox>
        原始单号：<asp:TextBox ID="txtTO_OriginalNumber" runat="server" CssClass="textbox" Width="120"></asp:TextBox>
        客户：<asp:TextBox ID="txtTO_CustomerName" runat="server" CssClass="textbox" Width="100"></asp:TextBox>
        状态：<asp:DropDownList ID="ddlTO_OutStatus" runat="server">
            <asp:ListItem Value="">全部</asp:ListItem>
            <asp:ListItem Value="0">未审核</asp:ListItem>
            <asp:ListItem Value="1">已审核</asp:ListItem>
            <asp:ListItem Value="2">已取消</asp:ListItem>
        </asp:DropDownList>
        日期：<asp:TextBox ID="txtStartTime" runat="server" CssClass="textbox" Width="80"></asp:TextBox>
        至<asp:TextBox ID="txtEndTime" runat="server" CssClass="textbox" Width="80"></asp:TextBox>
        <asp:Button ID="btnSelect" runat="server" Text="查询" CssClass="button" OnClick="btnSelect_Click" />
        <asp:Button ID="btnAdd" runat="server" Text="新增销售退货单" CssClass="button" OnClick="btnAdd_Click" />
        <asp:Button ID="Button1" runat="server" Text="整单退货" CssClass="button" OnClick="Button1_Click" />
    </p>
    <table class="list">
        <tr><th>退货单号</th><th>原始单号</th><th>客户</th><th>仓库</th><th>米数</th><th>状态</th><th>经办人</th><th>日期</th></tr>
        <asp:Repeater ID="Repeater1" runat="server">
            <ItemTemplate>
                <tr>
                    <td><a href='ReturnEdit.aspx?TO_OutNumber=<%# HttpUtility.UrlEncode(Eval("TO_OutNumber").ToString()) %>'><%# Eval("TO_OutNumber") %></a></td>
                    <td><%# Eval("TO_OriginalNumber") %></td>
                    <td><%# Eval("TO_CustomerName") %></td>
                    <td><%# Eval("TO_WareHouse") %></td>
                    <td><%# GetOutSumQuantity(Eval("TO_OutNumber").ToString()) %></td>
                    <td><%# WebUtility.GetTO_OutStatus(Eval("TO_OutStatus").ToString()) %></td>
                    <td><%# WebUtility.GetFullName(Eval("TO_CreateUser").ToString()) %></td>
                    <td><%# Eval("TO_Created", "{0:yyyy-MM-dd}") %></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" PageSize="10" OnPageChanged="AspNetPager1_PageChanged" CustomInfoHTML="共%RecordCount%条 第%CurrentPageIndex%/%PageCount%页"></webdiyer:AspNetPager>
</asp:Content>
