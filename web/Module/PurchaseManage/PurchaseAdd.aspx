<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="PurchaseAdd.aspx.cs" Inherits="Module_PurchaseManage_PurchaseAdd" Title="新增采购订单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
    <p>销售订单：<asp:DropDownList ID="ddlShipOrder" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlShipOrder_SelectedIndexChanged"></asp:DropDownList></p>
    <asp:Panel ID="Pane01" runat="server"><p>请先选择销售订单</p></asp:Panel>
    <asp:Panel ID="Pane02" runat="server" Visible="false">
        <table>
            <tr>
                <td>采购单号：</td><td><asp:TextBox ID="txtTP_PurchaseNumber" runat="server" CssClass="textbox"></asp:TextBox></td>
                <td>供货商：</td><td><asp:TextBox ID="txtTP_SupplierName" runat="server" CssClass="textbox"></asp:TextBox>
                    <asp:HiddenField ID="hifGongYing" runat="server" />
                    <select onchange="document.getElementById('<%= hifGongYing.ClientID %>').value = this.value; document.getElementById('<%= txtTP_SupplierName.ClientID %>').value = this.options[this.selectedIndex].text;">
                        <option value="">选择供货商</option>
                        <% foreach (System.Data.DataRow dr in new Library.BLL.B_SuppliersBus().GetList(0, "", "BS_SupplierName").Tables[0].Rows) { %>
                        <option value="<%= dr["BS_SupplierID"] %>"><%= HttpUtility.HtmlEncode(dr["BS_SupplierName"]) %></option>
                        <% } %>
                    </select>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtTP_SupplierName" ErrorMessage="必填"></asp:RequiredFieldValidator></td>
            </tr>
            <tr>
                <td>采购员：</td><td><asp:DropDownList ID="ddlTP_UserID" runat="server"></asp:DropDownList>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="ddlTP_UserID" ErrorMessage="必填"></asp:RequiredFieldValidator></td>
                <td>下单日期：</td><td><asp:TextBox ID="txtTP_Created" runat="server" CssClass="textbox"></asp:TextBox></td>
            </tr>
            <tr>
                <td>交货日期：</td><td><asp:TextBox ID="txtTP_ShouTime" runat="server" CssClass="textbox"></asp:TextBox></td>
                <td>摘要：</td><td><asp:TextBox ID="txtTP_Remarks" runat="server" CssClass="textbox"></asp:TextBox></td>
            </tr>
        </table>
        <p class="message"><asp:Literal ID="litMes" runat="server"></asp:Literal></p>
        <p><asp:ImageButton ID="imgbtnDelete" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="删除选中" CausesValidation="false" OnClick="imgbtnDelete_Click" /></p>
        <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" CssClass="list" ShowFooter="true" OnRowDataBound="gvList_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="编号"><ItemTemplate><asp:CheckBox ID="cbx" runat="server" /><asp:HiddenField ID="lblRowID" runat="server" Value='<%# Eval("编号") %>' /><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("编号") %>' /><%# Eval("编号") %></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="型号" DataField="型号" />
                <asp:BoundField HeaderText="商品名称" DataField="商品名称" />
                <asp:BoundField HeaderText="色别号" DataField="色别号" />
                <asp:BoundField HeaderText="颜色" DataField="颜色" />
                <asp:BoundField HeaderText="厂家型号" DataField="厂家型号" />
                <asp:BoundField HeaderText="销售单米数" DataField="销售单米数" />
                <asp:BoundField HeaderText="已采购米数" DataField="已采购米数" />
                <asp:TemplateField HeaderText="件数"><ItemTemplate><asp:TextBox ID="txtTPD_NumberBy" runat="server" Width="40px" AutoPostBack="true" Text='<%# Eval("件数") %>' OnTextChanged="txtTPD_NumberBy_TextChanged"></asp:TextBox></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="每件米数" DataField="每件米数" />
                <asp:BoundField HeaderText="米数小计" DataField="米数小计" />
                <asp:TemplateField HeaderText="单价"><ItemTemplate><asp:TextBox ID="txtTPD_GoodsPrice" runat="server" Width="60px" AutoPostBack="true" Text='<%# Eval("单价") %>' OnTextChanged="txtTPD_GoodsPrice_TextChanged"></asp:TextBox></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="金额" DataField="金额" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <p><asp:Button ID="btnAdd" runat="server" Text="保存" CssClass="button" OnClick="btnAdd_Click" />
        <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="button" CausesValidation="false" OnClick="btnReturn_Click" /></p>
</asp:Content>
