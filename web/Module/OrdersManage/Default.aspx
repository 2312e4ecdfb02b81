<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="CheckPage" Title="销售订单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:GridView ID="gvList" runat="server" DataSourceID="odsList" AutoGenerateColumns="false" CssClass="list" EmptyDataText="没有销售订单">
        <Columns>
            <asp:HyperLinkField HeaderText="订单号" DataTextField="TO_OrderNumber" DataNavigateUrlFields="TO_OrderNumber" DataNavigateUrlFormatString="OrderEdit.aspx?TO_OrderNumber={0}" />
            <asp:BoundField HeaderText="客户" DataField="TO_CustomerName" />
            <asp:TemplateField HeaderText="状态"><ItemTemplate><%# WebUtility.GetTO_Progress(Convert.ToString(Eval("TO_Progress"))) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField HeaderText="金额" DataField="TO_SumMoney" DataFormatString="{0:#0.##}" />
            <asp:BoundField HeaderText="日期" DataField="TO_Created" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="odsList" runat="server" TypeName="Library.BLL.T_OrdersBus" SelectMethod="GetList">
        <SelectParameters>
            <asp:Parameter Name="strWhere" DefaultValue="1=1 order by TO_ID desc" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
