<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="ShipNoticeAdd.aspx.cs" Inherits="Module_ShipNoticeManage_ShipNoticeAdd" Title="新增发货通知单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
    <script type="text/javascript">
        // The notice would ship more than the order: save only when the user confirms.
        function relogin3() {
            if (confirm('通知发货总米数将超过订单总米数，确定要保存吗?')) {
                document.getElementById('hifsave').value = '1';
                document.getElementById('btnAdd').click();
            }
        }
    </script>
    <table>
        <tr>
            <td>通知单号：</td><td><asp:TextBox ID="txtTSN_ShipNumber" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>销售订单：</td><td><asp:DropDownList ID="ddlShipOrder" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlShipOrder_SelectedIndexChanged"></asp:DropDownList></td>
        </tr>
        <tr>
            <td>订单号：</td><td><asp:TextBox ID="txtTSN_OrderNumber" runat="server" CssClass="textbox" ReadOnly="true"></asp:TextBox></td>
            <td>客户：</td><td><asp:TextBox ID="txtTSN_CustomerName" runat="server" CssClass="textbox" ReadOnly="true"></asp:TextBox><asp:HiddenField ID="hifKeHu" runat="server" /></td>
        </tr>
        <tr>
            <td>发货门店：</td><td><asp:DropDownList ID="ddlStore" runat="server"></asp:DropDownList></td>
            <td>备注：</td><td><asp:TextBox ID="txtTSN_Remarks" runat="server" CssClass="textbox"></asp:TextBox></td>
        </tr>
    </table>
    <asp:Panel ID="Pane01" runat="server">
        <p>请选择要发货的销售订单。</p>
    </asp:Panel>
    <asp:Panel ID="Pane02" runat="server" Visible="false">
        <p><asp:Literal ID="litMes" runat="server"></asp:Literal></p>
        <p>
            <asp:ImageButton ID="imgbtnCopy" runat="server" ImageUrl="~/Images/copy.gif" AlternateText="复制行" ToolTip="复制选中的行" OnClick="imgbtnCopy_Click" />复制行
            <asp:ImageButton ID="imgbtnDelete" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="删除行" ToolTip="删除选中的行" OnClick="imgbtnDelete_Click" />删除行
        </p>
        <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" CssClass="list" ShowFooter="true" OnRowDataBound="gvList_RowDataBound">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="cbx" runat="server" /><asp:HiddenField ID="lblRowID" runat="server" Value='<%# Eval("编号") %>' /><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("编号") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField HeaderText="型号" DataField="型号" />
                <asp:BoundField HeaderText="商品名称" DataField="商品名称" />
                <asp:BoundField HeaderText="色别号" DataField="色别号" />
                <asp:BoundField HeaderText="颜色" DataField="颜色" />
                <asp:BoundField HeaderText="订单米数" DataField="订单米数" />
                <asp:BoundField HeaderText="已通知发货米数" DataField="通知发货米数" />
                <asp:TemplateField HeaderText="件数">
                    <ItemTemplate><asp:TextBox ID="txtTOD_NumberBy" runat="server" Width="50px" Text='<%# Eval("件数") %>' AutoPostBack="true" OnTextChanged="txtTOD_NumberBy_TextChanged"></asp:TextBox></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="每件米数"><ItemTemplate><%# WebUtility.DecimalToString2(Convert.ToDecimal(Eval("每件米数"))) %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="小计"><ItemTemplate><%# WebUtility.DecimalToString2(Convert.ToDecimal(Eval("小计"))) %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="售价"><ItemTemplate><%# WebUtility.DecimalToString2(Convert.ToDecimal(Eval("售价"))) %></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <asp:HiddenField ID="hifsave" runat="server" Value="0" ClientIDMode="Static" />
    <p>
        <asp:Button ID="btnAdd" runat="server" Text="保存" CssClass="button" OnClick="btnAdd_Click" ClientIDMode="Static" />
        <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="button" OnClick="btnReturn_Click" />
    </p>
</asp:Content>
