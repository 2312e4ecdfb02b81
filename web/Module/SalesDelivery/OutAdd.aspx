<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="OutAdd.aspx.cs" Inherits="Module_SalesDelivery_OutAdd" Title="新增销售发货单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
    <table>
        <tr>
            <td>发货通知单：</td>
            <td><asp:DropDownList ID="ddlShipOrder" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlShipOrder_SelectedIndexChanged"></asp:DropDownList></td>
            <td>客户：</td>
            <td><asp:TextBox ID="txtTO_CustomerName" runat="server" CssClass="textbox" ReadOnly="true"></asp:TextBox><asp:HiddenField ID="hifKeHu" runat="server" /></td>
        </tr>
        <tr>
            <td>发货单号：</td>
            <td><asp:TextBox ID="txtTO_OutNumber" runat="server" CssClass="textbox"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTO_OutNumber" ErrorMessage="请输入发货单号" Display="Dynamic"></asp:RequiredFieldValidator></td>
            <td>原始单号：</td>
            <td><asp:TextBox ID="txtTO_OriginalNumber" runat="server" CssClass="textbox" ReadOnly="true"></asp:TextBox></td>
        </tr>
        <tr>
            <td>仓库：</td>
            <td><asp:DropDownList ID="ddlStore" runat="server"></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddlStore" ErrorMessage="请选择仓库" Display="Dynamic"></asp:RequiredFieldValidator></td>
            <td>经办人：</td>
            <td><asp:DropDownList ID="ddlTO_CreateUser" runat="server"></asp:DropDownList></td>
        </tr>
        <tr>
            <td>备注：</td>
            <td colspan="3"><asp:TextBox ID="txtTO_Remarks" runat="server" CssClass="textbox" Width="400"></asp:TextBox></td>
        </tr>
    </table>
    <asp:Panel ID="Pane01" runat="server"><p>请先选择发货通知单。</p></asp:Panel>
    <asp:Panel ID="Pane02" runat="server" Visible="false">
        <p><asp:Literal ID="litMes" runat="server"></asp:Literal></p>
        <p>
            <asp:ImageButton ID="imgbtnCopy" runat="server" ImageUrl="~/Images/copy.gif" AlternateText="复制行" CausesValidation="false" OnClick="imgbtnCopy_Click" /> 复制行
            <asp:ImageButton ID="imgbtnDelete" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="删除行" CausesValidation="false" OnClick="imgbtnDelete_Click" /> 删除行
        </p>
        <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" CssClass="list" ShowFooter="true" OnRowDataBound="gvList_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate>
                        <asp:CheckBox ID="cbx" runat="server" />
                        <asp:HiddenField ID="lblRowID" runat="server" Value='<%# Eval("编号") %>' />
                        <asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("编号") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField HeaderText="型号" DataField="型号" />
                <asp:BoundField HeaderText="商品名称" DataField="商品名称" />
                <asp:BoundField HeaderText="色别号" DataField="色别号" />
                <asp:BoundField HeaderText="颜色" DataField="颜色" />
                <asp:BoundField HeaderText="需要米数" DataField="需要米数" />
                <asp:BoundField HeaderText="已发米数" DataField="已发米数" />
                <asp:TemplateField HeaderText="件数">
                    <ItemTemplate>
                        <asp:TextBox ID="txtTOD_NumberBy" runat="server" CssClass="textbox" Width="50" Text='<%# Eval("件数") %>' AutoPostBack="true" OnTextChanged="txtTOD_NumberBy_TextChanged"></asp:TextBox>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField HeaderText="每件米数" DataField="每件米数" />
                <asp:BoundField HeaderText="米数小计" DataField="米数小计" />
                <asp:BoundField HeaderText="单价" DataField="单价" />
                <asp:BoundField HeaderText="金额" DataField="金额" />
                <asp:BoundField HeaderText="实际每件米数" DataField="实际每件米数" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <p>
        <asp:Button ID="btnAdd" runat="server" Text="保存" CssClass="button" OnClick="btnAdd_Click" />
        <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="button" CausesValidation="false" OnClick="btnReturn_Click" />
    </p>
</asp:Content>
