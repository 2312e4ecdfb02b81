<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="CheckPage" Title="发货通知单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><a href="ShipNoticeAdd.aspx">新增发货通知单</a></p>
    <asp:GridView ID="gvList" runat="server" DataSourceID="odsList" AutoGenerateColumns="false" CssClass="list" EmptyDataText="没有发货通知单">
        <Columns>
            <asp:BoundField HeaderText="单号" DataField="TSN_ShipNumber" />
            <asp:BoundField HeaderText="销售订单" DataField="TSN_OrderNumber" />
            <asp:BoundField HeaderText="客户" DataField="TSN_CustomerName" />
            <asp:BoundField HeaderText="仓库" DataField="TSN_WareHouse" />
            <asp:TemplateField HeaderText="状态"><ItemTemplate><%# WebUtility.GetTSN_Progress(Convert.ToString(Eval("TSN_Progress"))) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField HeaderText="金额" DataField="TSN_SumMoney" DataFormatString="{0:#0.##}" />
            <asp:CheckBoxField HeaderText="已打印" DataField="TSN_IsPrint" ReadOnly="true" />
            <asp:BoundField HeaderText="日期" DataField="TSN_Created" />
            <asp:HyperLinkField Text="打印" DataNavigateUrlFields="TSN_ShipNumber" DataNavigateUrlFormatString="PrintBill.aspx?TSN_ShipNumber={0}" Target="_blank" />
            <asp:HyperLinkField Text="重置打印" DataNavigateUrlFields="TSN_ShipNumber" DataNavigateUrlFormatString="PrintClear.aspx?TSN_ShipNumber={0}" Target="_blank" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="odsList" runat="server" TypeName="Library.BLL.T_ShipNoticeBus" SelectMethod="GetList">
        <SelectParameters>
            <asp:Parameter Name="strWhere" DefaultValue="1=1 order by TSN_ID desc" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
