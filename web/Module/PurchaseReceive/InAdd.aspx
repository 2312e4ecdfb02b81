<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="InAdd.aspx.cs" Inherits="Module_PurchaseReceive_InAdd" Title="新增采购收货单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
    <p>采购订单：<asp:DropDownList ID="ddlRsPurchase" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRsPurchase_SelectedIndexChanged"></asp:DropDownList></p>
    <asp:Panel ID="Pane01" runat="server"><p>请先选择采购订单</p></asp:Panel>
    <table>
        <tr>
            <td>收货单号：</td><td><asp:TextBox ID="txtTI_InNumber" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>供货商：</td><td><asp:TextBox ID="txtTI_SupplierName" runat="server" CssClass="textbox" ReadOnly="true"></asp:TextBox><asp:HiddenField ID="hifGongYing" runat="server" /></td>
        </tr>
        <tr>
            <td>仓库：</td><td><asp:DropDownList ID="ddlStore" runat="server"></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddlStore" ErrorMessage="必填"></asp:RequiredFieldValidator></td>
            <td>收货人：</td><td><asp:DropDownList ID="ddlTI_CreateUser" runat="server"></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="ddlTI_CreateUser" ErrorMessage="必填"></asp:RequiredFieldValidator></td>
        </tr>
        <tr>
            <td>采购单号：</td><td><asp:TextBox ID="txtTI_OriginalNumber" runat="server" CssClass="textbox" ReadOnly="true"></asp:TextBox></td>
            <td>摘要：</td><td><asp:TextBox ID="txtTI_Remarks" runat="server" CssClass="textbox"></asp:TextBox></td>
        </tr>
    </table>
    <asp:Panel ID="Pane02" runat="server" Visible="false">
        <p class="message"><asp:Literal ID="litMes" runat="server"></asp:Literal></p>
        <p><asp:ImageButton ID="imgbtnCopy" runat="server" ImageUrl="~/Images/copy.gif" AlternateText="复制选中行" CausesValidation="false" OnClick="imgbtnCopy_Click" />
            <asp:ImageButton ID="imgbtnDelete" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="删除选中行" CausesValidation="false" OnClick="imgbtnDelete_Click" /></p>
        <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" CssClass="list" ShowFooter="true" OnRowDataBound="gvList_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="编号"><ItemTemplate><asp:CheckBox ID="cbx" runat="server" /><asp:HiddenField ID="lblRowID" runat="server" Value='<%# Eval("编号") %>' /><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("编号") %>' /><%# Eval("编号") %></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="型号" DataField="型号" />
                <asp:BoundField HeaderText="商品名称" DataField="商品名称" />
                <asp:BoundField HeaderText="色别号" DataField="色别号" />
                <asp:BoundField HeaderText="颜色" DataField="颜色" />
                <asp:BoundField HeaderText="需要米数" DataField="需要米数" />
                <asp:BoundField HeaderText="已收米数" DataField="已收米数" />
                <asp:TemplateField HeaderText="件数"><ItemTemplate><asp:TextBox ID="txtTID_NumberBy" runat="server" Width="40px" AutoPostBack="true" Text='<%# Eval("件数") %>' OnTextChanged="txtTID_NumberBy_TextChanged"></asp:TextBox></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="每件米数" DataField="每件米数" />
                <asp:BoundField HeaderText="米数小计" DataField="米数小计" />
                <asp:BoundField HeaderText="单价" DataField="单价" />
                <asp:BoundField HeaderText="金额" DataField="金额" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <p><asp:Button ID="btnAdd" runat="server" Text="保存" CssClass="button" OnClick="btnAdd_Click" />
        <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="button" CausesValidation="false" OnClick="btnReturn_Click" /></p>
</asp:Content>
