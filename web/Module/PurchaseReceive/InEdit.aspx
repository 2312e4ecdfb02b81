<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="InEdit.aspx.cs" Inherits="Module_PurchaseReceive_InEdit" Title="采购收货单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr>
            <td>收货单号：</td><td><asp:TextBox ID="txtTI_InNumber" runat="server" CssClass="textbox" ReadOnly="true"></asp:TextBox></td>
            <td>供货商：</td><td><asp:TextBox ID="txtTI_SupplierName" runat="server" CssClass="textbox" ReadOnly="true"></asp:TextBox><asp:HiddenField ID="hifGongYing" runat="server" /></td>
        </tr>
        <tr>
            <td>仓库：</td><td><asp:DropDownList ID="ddlStore" runat="server" Enabled="false"></asp:DropDownList></td>
            <td>收货人：</td><td><asp:DropDownList ID="ddlTI_CreateUser" runat="server"></asp:DropDownList></td>
        </tr>
        <tr>
            <td>采购单号：</td><td><asp:TextBox ID="txtTI_OriginalNumber" runat="server" CssClass="textbox" ReadOnly="true"></asp:TextBox></td>
            <td>摘要：</td><td><asp:TextBox ID="txtTI_Remarks" runat="server" CssClass="textbox"></asp:TextBox></td>
        </tr>
        <tr>
            <td>状态：</td><td><asp:Label ID="lblTI_InStatus" runat="server"></asp:Label></td>
            <td>审核：</td><td><asp:Literal ID="litTI_CheckUser" runat="server"></asp:Literal> <asp:Literal ID="litTI_CheckTime" runat="server"></asp:Literal></td>
        </tr>
    </table>
    <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" CssClass="list" ShowFooter="true"
        OnRowDeleting="gvListRowDeleting" OnRowEditing="gvListRowEditing" OnRowCancelingEdit="gvListRowCancelingEdit"
        OnRowUpdating="gvListRowUpdating" OnRowDataBound="gvList_RowDataBound">
        <Columns>
            <asp:TemplateField HeaderText="型号"><ItemTemplate><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("TID_InDetailID") %>' /><%# HttpUtility.HtmlEncode(Eval("BG_GoodsCode")) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField HeaderText="品名" DataField="BG_GoodsName" ReadOnly="true" />
            <asp:BoundField HeaderText="色别号" DataField="BG_ColorID" ReadOnly="true" />
            <asp:BoundField HeaderText="颜色" DataField="BG_ColorName" ReadOnly="true" />
            <asp:BoundField HeaderText="每件米数" DataField="TID_MeterBy" DataFormatString="{0:#0.##}" ReadOnly="true" />
            <asp:TemplateField HeaderText="件数">
                <ItemTemplate><%# Eval("TID_NumberBy") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtTID_NumberBy" runat="server" Width="40px" Text='<%# Eval("TID_NumberBy") %>'></asp:TextBox></EditItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="米数" DataField="TID_Quantity" DataFormatString="{0:#0.##}" ReadOnly="true" />
            <asp:BoundField HeaderText="单价" DataField="TID_GoodsPrice" DataFormatString="{0:#0.##}" ReadOnly="true" />
            <asp:TemplateField HeaderText="金额"><ItemTemplate><%# WebUtility.DecimalToString2((decimal)Eval("TID_Quantity") * (decimal)Eval("TID_GoodsPrice")) %></ItemTemplate></asp:TemplateField>
            <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" EditText="修改" DeleteText="删除" UpdateText="更新" CancelText="取消" />
        </Columns>
    </asp:GridView>
    <p><asp:Button ID="btnSave" runat="server" Text="保存" CssClass="button" OnClick="btnSave_Click" />
        <asp:Button ID="btnFinish" runat="server" Text="审核" CssClass="button" OnClick="btnFinish_Click" />
        <asp:Button ID="btnBad" runat="server" Text="作废" CssClass="button" OnClick="btnBad_Click" />
        <asp:Button ID="btnOutPut" runat="server" Text="打印" CssClass="button" OnClick="btnOutPut_Click" />
        <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="button" OnClick="btnReturn_Click" /></p>
</asp:Content>
