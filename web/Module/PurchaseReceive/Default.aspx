<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="CheckPage" Title="采购收货单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><a href="InAdd.aspx">新增采购收货单</a></p>
    <asp:GridView ID="gvList" runat="server" DataSourceID="odsList" AutoGenerateColumns="false" CssClass="list" EmptyDataText="没有采购收货单">
        <Columns>
            <asp:HyperLinkField HeaderText="单号" DataTextField="TI_InNumber" DataNavigateUrlFields="TI_InNumber" DataNavigateUrlFormatString="InEdit.aspx?TI_InNumber={0}" />
            <asp:BoundField HeaderText="采购单号" DataField="TI_OriginalNumber" />
            <asp:BoundField HeaderText="供货商" DataField="TI_SupplierName" />
            <asp:BoundField HeaderText="仓库" DataField="TI_WareHouse" />
            <asp:TemplateField HeaderText="状态"><ItemTemplate><%# WebUtility.GetTI_InStatus(Convert.ToString(Eval("TI_InStatus"))) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField HeaderText="型号" DataField="BG_GoodsCode" />
            <asp:BoundField HeaderText="品名" DataField="BG_GoodsName" />
            <asp:BoundField HeaderText="件数" DataField="TID_NumberBy" />
            <asp:BoundField HeaderText="米数" DataField="TID_Quantity" />
            <asp:BoundField HeaderText="日期" DataField="TI_Created" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="odsList" runat="server" TypeName="Library.BLL.T_InBus" SelectMethod="GetInDetailDataList">
        <SelectParameters>
            <asp:Parameter Name="strWhere" DefaultValue="T_In.TI_InType='采购收货单' order by T_In.TI_ID desc, TID_GoodsID" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
