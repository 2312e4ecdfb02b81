<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="DropDownFiled.aspx.cs" Inherits="Module_SysMaintenance_DropDownFiled" Title="下拉字段维护" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr>
            <td>字段名称：</td>
            <td><asp:TextBox ID="txtBDD_DropFiledName" runat="server" CssClass="textbox"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtBDD_DropFiledName" ErrorMessage="请输入字段名称" Display="Dynamic"></asp:RequiredFieldValidator></td>
            <td>字段值：</td>
            <td><asp:TextBox ID="txtBDD_DropFiledValue" runat="server" CssClass="textbox"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtBDD_DropFiledValue" ErrorMessage="请输入字段值" Display="Dynamic"></asp:RequiredFieldValidator></td>
            <td>排序：</td>
            <td><asp:TextBox ID="txtBDD_IsOrder" runat="server" CssClass="textbox" Width="40"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtBDD_IsOrder" ErrorMessage="请输入排序" Display="Dynamic"></asp:RequiredFieldValidator></td>
            <td><asp:Button ID="btnSelect" runat="server" Text="查 询" CssClass="button" CausesValidation="false" OnClick="btnSelect_Click" />
                <asp:Button ID="btnAdd" runat="server" Text="添 加" CssClass="button" OnClick="btnAdd_Click" /></td>
        </tr>
    </table>
    <asp:Repeater ID="Repeater1" runat="server">
        <HeaderTemplate><table class="list"><tr><th>字段名称</th><th>字段值</th><th>排序</th><th>操作</th></tr></HeaderTemplate>
        <ItemTemplate>
            <tr>
                <td><%# Server.HtmlEncode(Eval("BDD_DropFiledName").ToString()) %></td>
                <td><%# Server.HtmlEncode(Eval("BDD_DropFiledValue").ToString()) %></td>
                <td><%# Eval("BDD_IsOrder") %></td>
                <td><a href="DropDownFiled.aspx?OPPO=edit&amp;BDD_DropFiledID=<%# Eval("BDD_DropFiledID") %>">修改</a></td>
            </tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
</asp:Content>
