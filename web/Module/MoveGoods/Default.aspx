<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="CheckPage" Title="仓库调拨单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><a href="MoveAdd.aspx">新增仓库调拨单</a></p>
    <asp:GridView ID="gvList" runat="server" DataSourceID="odsList" AutoGenerateColumns="false" CssClass="list" EmptyDataText="没有仓库调拨单">
        <Columns>
            <asp:HyperLinkField HeaderText="单号" DataTextField="TM_MoveNumber" DataNavigateUrlFields="TM_MoveNumber" DataNavigateUrlFormatString="MoveEdit.aspx?TM_MoveNumber={0}" />
            <asp:BoundField HeaderText="调出门店" DataField="TM_WareOut" />
            <asp:BoundField HeaderText="调入门店" DataField="TM_Ware" />
            <asp:TemplateField HeaderText="状态"><ItemTemplate><%# WebUtility.GetTM_IsCheck(Eval("TM_IsCheck").ToString()) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField HeaderText="型号" DataField="BG_GoodsCode" />
            <asp:BoundField HeaderText="品名" DataField="BG_GoodsName" />
            <asp:BoundField HeaderText="色别号" DataField="BG_ColorID" />
            <asp:BoundField HeaderText="件数" DataField="TMD_NumberBy" />
            <asp:BoundField HeaderText="米数" DataField="TMD_Quantity" />
            <asp:BoundField HeaderText="日期" DataField="TM_Created" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="odsList" runat="server" TypeName="Library.BLL.T_MoveBus" SelectMethod="GetMoveDetailList">
        <SelectParameters>
            <asp:Parameter Name="strWhere" DefaultValue="1=1 order by TM_ID desc, TMD_GoodsID" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
