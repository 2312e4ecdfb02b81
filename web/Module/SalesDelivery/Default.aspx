<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="CheckPage" Title="销售发货单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><a href="OutAdd.aspx">新增销售发货单</a></p>
    <asp:GridView ID="gvList" runat="server" DataSourceID="odsList" AutoGenerateColumns="false" CssClass="list" EmptyDataText="没有销售发货单">
        <Columns>
            <asp:HyperLinkField HeaderText="单号" DataTextField="TO_OutNumber" DataNavigateUrlFields="TO_OutNumber" DataNavigateUrlFormatString="OutEdit.aspx?TO_OutNumber={0}" />
            <asp:BoundField HeaderText="发货通知单" DataField="TO_OriginalNumber" />
            <asp:BoundField HeaderText="客户" DataField="TO_CustomerName" />
            <asp:BoundField HeaderText="仓库" DataField="TO_WareHouse" />
            <asp:TemplateField HeaderText="状态"><ItemTemplate><%# WebUtility.GetTO_OutStatus(Convert.ToString(Eval("TO_OutStatus"))) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField HeaderText="型号" DataField="BG_GoodsCode" />
            <asp:BoundField HeaderText="品名" DataField="BG_GoodsName" />
            <asp:BoundField HeaderText="色别号" DataField="BG_ColorID" />
            <asp:BoundField HeaderText="件数" DataField="TOD_NumberBy" />
            <asp:BoundField HeaderText="米数" DataField="TOD_Quantity" />
            <asp:BoundField HeaderText="日期" DataField="TO_Created" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="odsList" runat="server" TypeName="Library.BLL.T_OutBus" SelectMethod="GetOutDetailDataList">
        <SelectParameters>
            <asp:Parameter Name="strWhere" DefaultValue="T_Out.TO_OutType='销售发货单' order by T_Out.TO_ID desc, TOD_GoodsID" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
