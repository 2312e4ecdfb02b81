<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PrintBill.aspx.cs" Inherits="Module_BeginStocks_PrintBill" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>打印入库单</title>
    <link href="../../Css/base.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <p><asp:Literal ID="litLocation" runat="server"></asp:Literal></p>
    <table>
        <tr>
            <td>单号：</td><td><asp:TextBox ID="txtTI_InNumber" runat="server" ReadOnly="true"></asp:TextBox></td>
            <td>仓库：</td><td><asp:TextBox ID="txtTI_WareHouse" runat="server" ReadOnly="true"></asp:TextBox></td>
        </tr>
        <tr>
            <td>拿货人：</td><td><asp:Literal ID="ltlLoader" runat="server"></asp:Literal></td>
            <td>日期：</td><td><asp:TextBox ID="txtTI_Created" runat="server" ReadOnly="true"></asp:TextBox></td>
        </tr>
    </table>
    <asp:DataList ID="DataList1" runat="server" CssClass="list">
        <HeaderTemplate>型号 / 品名 / 色别号 / 颜色 / 件数 / 每件米数 / 米数 / 单价</HeaderTemplate>
        <ItemTemplate><%# Eval("BG_GoodsCode") %> / <%# Eval("BG_GoodsName") %> / <%# Eval("BG_ColorID") %> / <%# Eval("BG_ColorName") %> /
            <%# Eval("TID_NumberBy") %> / <%# Eval("TID_MeterBy", "{0:#0.##}") %> / <%# Eval("TID_Quantity", "{0:#0.##}") %> / <%# Eval("TID_GoodsPrice", "{0:#0.##}") %></ItemTemplate>
    </asp:DataList>
    <table>
        <tr>
            <td>总件数：</td><td><asp:TextBox ID="txtSumNumber" runat="server" ReadOnly="true"></asp:TextBox></td>
            <td>总金额：</td><td><asp:TextBox ID="txtSumMoney" runat="server" ReadOnly="true"></asp:TextBox></td>
        </tr>
        <tr>
            <td>摘要：</td><td colspan="3"><asp:TextBox ID="txtTI_Remarks" runat="server" ReadOnly="true" Width="400px"></asp:TextBox></td>
        </tr>
    </table>
    <asp:HiddenField ID="hidTI_YuShouKuan" runat="server" />
    <p><input type="button" value="打印" onclick="window.print();" /></p>
    </form>
</body>
</html>
