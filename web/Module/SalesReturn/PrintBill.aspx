<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../SalesDelivery/PrintBill.aspx.cs" Inherits="Module_Query_OutPrintBill" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>出库单</title>
    <link href="../../Css/base.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <h2 style="text-align:center"><asp:Literal ID="litCompany" runat="server"></asp:Literal> <asp:Literal ID="litDan" runat="server"></asp:Literal></h2>
    <p>地址：<asp:Literal ID="litAddress" runat="server"></asp:Literal> 电话：<asp:Literal ID="litTelephone" runat="server"></asp:Literal> 传真：<asp:Literal ID="litfax" runat="server"></asp:Literal></p>
    <p><asp:Panel ID="Panel1" runat="server" style="display:inline">客户：<asp:Literal ID="litTO_CustomerName" runat="server"></asp:Literal></asp:Panel>
        单号：<asp:Literal ID="litTO_OutNumber" runat="server"></asp:Literal> 日期：<asp:Literal ID="litTO_Created" runat="server"></asp:Literal></p>
    <asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound">
        <HeaderTemplate>
            <table class="list" width="100%">
                <tr><th>型号</th><th>商品名称</th><th>色别号</th><th>颜色</th><th>件数</th><th>数量明细</th><th>总米数</th><th>单价</th><th>金额</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr><td><%# Eval("型号") %></td><td><%# Eval("商品名称") %></td><td><%# Eval("色别号") %></td><td><%# Eval("颜色") %></td><td><%# Eval("件数") %></td><td><%# Eval("数量明细") %></td><td><%# Eval("总米数") %></td><td><%# Eval("单价") %></td><td><%# Eval("金额") %></td></tr>
        </ItemTemplate>
        <FooterTemplate>
                <tr><td colspan="4">合计</td><td><asp:Literal ID="litsumNum" runat="server"></asp:Literal></td><td></td><td><asp:Literal ID="litsumMeter" runat="server"></asp:Literal></td><td></td><td><asp:Literal ID="litsumMoney" runat="server"></asp:Literal></td></tr>
                <tr><td colspan="9">金额大写：<asp:Literal ID="litsumMoneyBig" runat="server"></asp:Literal></td></tr>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <p><asp:Literal ID="litMainRemark" runat="server"></asp:Literal></p>
    <asp:Button ID="btnPrint" runat="server" Text="打印" CssClass="button" OnClick="btnPrint_Click" />
    </form>
    <script type="text/javascript">if (!document.getElementById("btnPrint")) window.print();</script>
</body>
</html>
