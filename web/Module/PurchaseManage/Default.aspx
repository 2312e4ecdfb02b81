<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="CheckPage" Title="采购订单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><a href="PurchaseAdd.aspx">新增采购订单</a></p>
    <asp:GridView ID="gvList" runat="server" DataSourceID="odsList" AutoGenerateColumns="false" CssClass="list" EmptyDataText="没有采购订单">
        <Columns>
            <asp:BoundField HeaderText="单号" DataField="TP_PurchaseNumber" />
            <asp:BoundField HeaderText="销售订单" DataField="TP_OrderNumber" />
            <asp:BoundField HeaderText="供货商" DataField="TP_SupplierName" />
            <asp:TemplateField HeaderText="进度"><ItemTemplate><%# WebUtility.GetTP_Progress(Convert.ToString(Eval("TP_Progress"))) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField HeaderText="型号" DataField="BG_GoodsCode" />
            <asp:BoundField HeaderText="品名" DataField="BG_GoodsName" />
            <asp:BoundField HeaderText="色别号" DataField="BG_ColorID" />
            <asp:BoundField HeaderText="件数" DataField="TPD_NumberBy" />
            <asp:BoundField HeaderText="米数" DataField="TPD_Quantity" />
            <asp:BoundField HeaderText="单价" DataField="TPD_GoodsPrice" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="odsList" runat="server" TypeName="Library.BLL.T_PurchaseBus" SelectMethod="GetPurchaseDetailList">
        <SelectParameters>
            <asp:Parameter Name="strWhere" DefaultValue="1=1 order by TP_ID desc, TPD_GoodsID" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
