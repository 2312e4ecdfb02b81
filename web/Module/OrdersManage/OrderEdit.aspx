<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="OrderEdit.aspx.cs" Inherits="Module_OrdersManage_OrderEdit" Title="销售订单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr>
            <td>订单号：</td><td><asp:TextBox ID="txtTO_OrderNumber" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>客户：</td>
            <td><asp:TextBox ID="txtTO_CustomerName" runat="server" CssClass="textbox"></asp:TextBox><asp:HiddenField ID="hifKeHu" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtTO_CustomerName" ErrorMessage="请选择客户" Display="Dynamic"></asp:RequiredFieldValidator></td>
        </tr>
        <tr>
            <td>业务员：</td><td><asp:DropDownList ID="ddlTO_CreatUserID" runat="server"></asp:DropDownList></td>
            <td>下单日期：</td><td><asp:TextBox ID="txtTO_CreateTime" runat="server" CssClass="textbox"></asp:TextBox></td>
        </tr>
        <tr>
            <td>备注：</td><td><asp:TextBox ID="txtTO_Remarks" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>状态：</td><td><asp:Label ID="lblTO_Progress" runat="server"></asp:Label></td>
        </tr>
        <tr>
            <td>完成/取消理由：</td><td colspan="3"><asp:TextBox ID="txtTO_WhyStop" runat="server" CssClass="textbox" Width="400px"></asp:TextBox></td>
        </tr>
    </table>
    <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" CssClass="list" ShowFooter="true" EmptyDataText="没有订单明细"
        OnRowDataBound="gvList_RowDataBound" OnRowDeleting="gvListRowDeleting" OnRowEditing="gvListRowEditing"
        OnRowCancelingEdit="gvListRowCancelingEdit" OnRowUpdating="gvListRowUpdating">
        <Columns>
            <asp:TemplateField HeaderText="型号">
                <ItemTemplate><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("TOD_OrderDetailID") %>' /><%# Eval("BG_GoodsCode") %></ItemTemplate>
                <EditItemTemplate><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("TOD_OrderDetailID") %>' /><%# Eval("BG_GoodsCode") %></EditItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="品名" DataField="BG_GoodsName" ReadOnly="true" />
            <asp:BoundField HeaderText="色别号" DataField="BG_ColorID" ReadOnly="true" />
            <asp:BoundField HeaderText="颜色" DataField="BG_ColorName" ReadOnly="true" />
            <asp:TemplateField HeaderText="件数">
                <ItemTemplate><%# Eval("TOD_NumberBy") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtTOD_NumberBy" runat="server" Width="50px" Text='<%# Eval("TOD_NumberBy") %>'></asp:TextBox></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="每件米数">
                <ItemTemplate><%# Eval("TOD_MeterBy", "{0:#0.##}") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtTOD_MeterBy" runat="server" Width="60px" Text='<%# Eval("TOD_MeterBy", "{0:#0.##}") %>'></asp:TextBox></EditItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="总米数" DataField="TOD_Quantity" DataFormatString="{0:#0.##}" ReadOnly="true" />
            <asp:TemplateField HeaderText="单价">
                <ItemTemplate><%# Eval("TOD_GoodsPrice", "{0:#0.##}") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtTOD_GoodsPrice" runat="server" Width="60px" Text='<%# Eval("TOD_GoodsPrice", "{0:#0.##}") %>'></asp:TextBox></EditItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="金额" DataField="TOD_Money" DataFormatString="{0:#0.##}" ReadOnly="true" />
            <asp:CommandField HeaderText="操作" ShowEditButton="true" ShowDeleteButton="true" EditText="编辑" DeleteText="删除" UpdateText="保存" CancelText="取消" CausesValidation="false" />
        </Columns>
    </asp:GridView>
    <p>
        <asp:Button ID="BtnPostGirdList" runat="server" Text="刷新明细" CssClass="button" OnClick="Button3_Click" CausesValidation="false" />
        <asp:Button ID="btnSave" runat="server" Text="保存" CssClass="button" OnClick="btnSave_Click" />
        <asp:Button ID="btnFinish" runat="server" Text="完成" CssClass="button" OnClick="btnFinish_Click" CausesValidation="false" />
        <asp:Button ID="btnBad" runat="server" Text="作废" CssClass="button" OnClick="btnBad_Click" CausesValidation="false" OnClientClick="return confirm('确认作废该销售订单吗?');" />
        <asp:Button ID="btnOutPut" runat="server" Text="打印" CssClass="button" OnClick="btnOutPut_Click" CausesValidation="false" />
        <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="button" OnClick="btnReturn_Click" CausesValidation="false" />
    </p>
</asp:Content>
