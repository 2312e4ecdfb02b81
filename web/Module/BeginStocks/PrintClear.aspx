<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PrintClear.aspx.cs" Inherits="Module_BeginStocks_PrintClear" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>重置打印</title>
    <link href="../../Css/base.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <table>
        <tr>
            <td>单号：</td><td><asp:TextBox ID="txtTI_InNumber" runat="server" ReadOnly="true"></asp:TextBox></td>
            <td>仓库：</td><td><asp:TextBox ID="txtTI_WareHouse" runat="server" ReadOnly="true"></asp:TextBox></td>
        </tr>
        <tr>
            <td>拿货人：</td><td><asp:Literal ID="ltlLoader" runat="server"></asp:Literal></td>
            <td>日期：</td><td><asp:TextBox ID="txtTI_Created" runat="server" ReadOnly="true"></asp:TextBox></td>
        </tr>
        <tr>
            <td>总件数：</td><td><asp:TextBox ID="txtSumNumber" runat="server" ReadOnly="true"></asp:TextBox></td>
            <td>总金额：</td><td><asp:TextBox ID="txtSumMoney" runat="server" ReadOnly="true"></asp:TextBox></td>
        </tr>
        <tr>
            <td>状态：</td><td colspan="3"><asp:CheckBoxList ID="chkTI_InStatus" runat="server" RepeatDirection="Horizontal" Enabled="false">
                <asp:ListItem Value="0">未审核</asp:ListItem>
                <asp:ListItem Value="1">已审核</asp:ListItem>
                <asp:ListItem Value="2">已取消</asp:ListItem>
                <asp:ListItem Value="3">完成</asp:ListItem>
            </asp:CheckBoxList></td>
        </tr>
        <tr>
            <td>摘要：</td><td colspan="3"><asp:TextBox ID="txtTI_Remarks" runat="server" ReadOnly="true" Width="400px"></asp:TextBox></td>
        </tr>
    </table>
    <asp:HiddenField ID="hidTI_YuShouKuan" runat="server" />
    </form>
</body>
</html>
