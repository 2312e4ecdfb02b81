<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Module_BeginStocks_Default" Title="期初入库单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><a href="InAdd.aspx">新增期初入库单</a></p>
    <asp:GridView ID="gvList" runat="server" DataSourceID="odsList" AutoGenerateColumns="false" CssClass="list" EmptyDataText="没有期初入库单">
        <Columns>
            <asp:HyperLinkField HeaderText="单号" DataTextField="TI_InNumber" DataNavigateUrlFields="TI_InNumber" DataNavigateUrlFormatString="InEdit.aspx?TI_InNumber={0}" />
            <asp:BoundField HeaderText="仓库" DataField="TI_WareHouse" />
            <asp:TemplateField HeaderText="状态"><ItemTemplate><%# WebUtility.GetTI_InStatus(Convert.ToString(Eval("TI_InStatus"))) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField HeaderText="型号" DataField="BG_GoodsCode" />
            <asp:BoundField HeaderText="品名" DataField="BG_GoodsName" />
            <asp:BoundField HeaderText="色别号" DataField="BG_ColorID" />
            <asp:BoundField HeaderText="件数" DataField="TID_NumberBy" />
            <asp:BoundField HeaderText="米数" DataField="TID_Quantity" />
            <asp:BoundField HeaderText="日期" DataField="TI_Created" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="odsList" runat="server" TypeName="Library.BLL.T_InBus" SelectMethod="GetInDetailDataList">
        <SelectParameters>
            <asp:Parameter Name="strWhere" DefaultValue="T_In.TI_InType='期初入库单' order by T_In.TI_ID desc, TID_GoodsID" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
