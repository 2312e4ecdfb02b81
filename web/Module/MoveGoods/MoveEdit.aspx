<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="MoveEdit.aspx.cs" Inherits="Module_MoveGoods_MoveEdit" Title="仓库调拨单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr>
            <td>调拨单号：</td><td><asp:TextBox ID="txtTM_MoveNumber" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>调出门店：</td><td><asp:DropDownList ID="ddlTM_WareOutID" runat="server" Enabled="false"></asp:DropDownList></td>
            <td>调入门店：</td><td><asp:DropDownList ID="ddlTM_WareID" runat="server"></asp:DropDownList></td>
            <td>制单人：</td><td><asp:DropDownList ID="ddlTM_CreateUser" runat="server"></asp:DropDownList></td>
        </tr>
        <tr>
            <td>备注：</td><td colspan="3"><asp:TextBox ID="txtTM_Remark" runat="server" CssClass="textbox" Width="300"></asp:TextBox></td>
            <td>状态：</td><td><asp:Label ID="lblTM_IsCheck" runat="server"></asp:Label></td>
        </tr>
        <tr>
            <td>发料人：</td><td><asp:Literal ID="litTM_CheckUser" runat="server"></asp:Literal></td>
            <td>发料时间：</td><td><asp:Literal ID="litTM_CheckTime" runat="server"></asp:Literal></td>
            <td>收料人：</td><td><asp:Literal ID="litTM_ReceiptUser" runat="server"></asp:Literal></td>
            <td>收料时间：</td><td><asp:Literal ID="litTM_ReceiptTime" runat="server"></asp:Literal></td>
        </tr>
    </table>
    <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" CssClass="list" ShowFooter="true" EmptyDataText="没有商品"
        OnRowDataBound="gvList_RowDataBound" OnRowEditing="gvListRowEditing" OnRowCancelingEdit="gvListRowCancelingEdit"
        OnRowUpdating="gvListRowUpdating" OnRowDeleting="gvListRowDeleting">
        <Columns>
            <asp:TemplateField HeaderText="型号">
                <ItemTemplate><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("TMD_MoveDetailsID") %>' /><%# Server.HtmlEncode(Eval("BG_GoodsCode").ToString()) %></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="品名" DataField="BG_GoodsName" ReadOnly="true" />
            <asp:BoundField HeaderText="色别号" DataField="BG_ColorID" ReadOnly="true" />
            <asp:BoundField HeaderText="颜色" DataField="BG_ColorName" ReadOnly="true" />
            <asp:TemplateField HeaderText="件数">
                <ItemTemplate><%# Eval("TMD_NumberBy") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtTMD_NumberBy" runat="server" CssClass="textbox" Width="50" Text='<%# Eval("TMD_NumberBy") %>'></asp:TextBox></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="米/件">
                <ItemTemplate><%# WebUtility.DecimalToString((decimal)Eval("TMD_MeterBy")) %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtTMD_MeterBy" runat="server" CssClass="textbox" Width="50" Text='<%# WebUtility.DecimalToString((decimal)Eval("TMD_MeterBy")) %>'></asp:TextBox></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="米数">
                <ItemTemplate><%# WebUtility.DecimalToString((decimal)Eval("TMD_Quantity")) %></ItemTemplate>
            </asp:TemplateField>
            <asp:CommandField HeaderText="操作" ShowEditButton="true" ShowDeleteButton="true" EditText="修改" DeleteText="删除" UpdateText="更新" CancelText="取消" />
        </Columns>
    </asp:GridView>
    <p><asp:Button ID="btnSave" runat="server" Text="保 存" CssClass="button" OnClick="btnSave_Click" />
        <asp:Button ID="btnCheck" runat="server" Text="审核发料" CssClass="button" OnClick="btnCheck_Click" />
        <asp:Button ID="btnDefinite" runat="server" Text="确认收料" CssClass="button" Visible="false" OnClick="btnDefinite_Click" />
        <asp:Button ID="btnBad" runat="server" Text="取消调拨单" CssClass="button" OnClick="btnBad_Click" />
        <asp:Button ID="btnOutPut" runat="server" Text="打 印" CssClass="button" OnClick="btnOutPut_Click" />
        <asp:Button ID="btnReturn" runat="server" Text="返 回" CssClass="button" OnClick="btnReturn_Click" />
        <asp:Button ID="Button3" runat="server" Text="刷新" CssClass="button" OnClick="Button3_Click" /></p>
</asp:Content>
