<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="CheckPage" Title="盘点单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><a href="CheckAdd.aspx">新增盘点单</a></p>
    <asp:GridView ID="gvList" runat="server" DataSourceID="odsList" AutoGenerateColumns="false" CssClass="list" EmptyDataText="没有盘点单">
        <Columns>
            <asp:BoundField HeaderText="盘点单号" DataField="BCG_CheckNumber" />
            <asp:BoundField HeaderText="仓库" DataField="BCG_StoresName" />
            <asp:BoundField HeaderText="盘盈数量" DataField="BCG_OverNum" />
            <asp:BoundField HeaderText="盘盈金额" DataField="BCG_OverMoney" />
            <asp:BoundField HeaderText="损失数量" DataField="BCG_LostNum" />
            <asp:BoundField HeaderText="损失金额" DataField="BCG_LostMoney" />
            <asp:BoundField HeaderText="制单人" DataField="BCG_CreatedBy" />
            <asp:BoundField HeaderText="日期" DataField="BCG_Created" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="odsList" runat="server" TypeName="Library.BLL.B_CheckGoodsBus" SelectMethod="GetAllList"></asp:ObjectDataSource>
</asp:Content>
