<%@ Page Language="C#" AutoEventWireup="true" Inherits="CheckPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>仓库调拨单</title>
    <link href="../../Css/base.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <h3>仓库调拨单</h3>
    <asp:FormView ID="fvMove" runat="server" DataSourceID="odsMove" EmptyDataText="参数错误，没有这张调拨单">
        <ItemTemplate>
            单号：<%# Server.HtmlEncode(Convert.ToString(Eval("TM_MoveNumber"))) %>&nbsp;&nbsp;
            调出门店：<%# Server.HtmlEncode(Convert.ToString(Eval("TM_WareOut"))) %>&nbsp;&nbsp;
            调入门店：<%# Server.HtmlEncode(Convert.ToString(Eval("TM_Ware"))) %>&nbsp;&nbsp;
            日期：<%# Eval("TM_CreateTime") %>&nbsp;&nbsp;
            状态：<%# WebUtility.GetTM_IsCheck(Convert.ToString(Eval("TM_IsCheck"))) %><br />
            备注：<%# Server.HtmlEncode(Convert.ToString(Eval("TM_Remark"))) %>
        </ItemTemplate>
    </asp:FormView>
    <asp:GridView ID="gvList" runat="server" DataSourceID="odsLines" AutoGenerateColumns="false" CssClass="list">
        <Columns>
            <asp:BoundField HeaderText="型号" DataField="BG_GoodsCode" />
            <asp:BoundField HeaderText="品名" DataField="BG_GoodsName" />
            <asp:BoundField HeaderText="色别号" DataField="BG_ColorID" />
            <asp:BoundField HeaderText="颜色" DataField="BG_ColorName" />
            <asp:BoundField HeaderText="件数" DataField="TMD_NumberBy" />
            <asp:BoundField HeaderText="每件米数" DataField="TMD_MeterBy" DataFormatString="{0:#0.####}" />
            <asp:BoundField HeaderText="米数" DataField="TMD_Quantity" DataFormatString="{0:#0.####}" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="odsMove" runat="server" TypeName="Library.BLL.T_MoveBus" SelectMethod="GetModel">
        <SelectParameters><asp:QueryStringParameter Name="moveNumber" QueryStringField="TM_MoveNumber" Type="String" /></SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="odsLines" runat="server" TypeName="Library.BLL.T_MoveBus" SelectMethod="GetPrintDataList">
        <SelectParameters><asp:QueryStringParameter Name="moveNumber" QueryStringField="TM_MoveNumber" Type="String" /></SelectParameters>
    </asp:ObjectDataSource>
    </form>
</body>
</html>
