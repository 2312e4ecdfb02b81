<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowHistoryPrice.aspx.cs" Inherits="Module_ProductManage_ShowHistoryPrice" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>历史参考售价</title>
    <link rel="stylesheet" type="text/css" href="../../Css/base.css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" CssClass="list" EmptyDataText="没有历史售价">
            <Columns>
                <asp:BoundField HeaderText="参考售价" DataField="BHSP_SalePrice" DataFormatString="{0:0.##}" />
                <asp:BoundField HeaderText="修改人" DataField="BHSP_UserID" />
                <asp:BoundField HeaderText="时间" DataField="BHSP_AddTime" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
