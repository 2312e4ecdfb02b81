<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="OutEdit.aspx.cs" Inherits="Module_SalesDelivery_OutEdit" Title="销售发货单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr>
            <td>发货单号：</td>
            <td><asp:TextBox ID="txtTO_OutNumber" runat="server" CssClass="textbox" ReadOnly="true"></asp:TextBox></td>
            <td>客户：</td>
            <td><asp:TextBox ID="txtTO_CustomerName" runat="server" CssClass="textbox" ReadOnly="true"></asp:TextBox><asp:HiddenField ID="hifKeHu" runat="server" /></td>
        </tr>
        <tr>
            <td>仓库：</td>
            <td><asp:DropDownList ID="ddlStore" runat="server" Enabled="false"></asp:DropDownList></td>
            <td>发货通知单：</td>
            <td><asp:TextBox ID="txtTO_OriginalNumber" runat="server" CssClass="textbox" ReadOnly="true"></asp:TextBox></td>
        </tr>
        <tr>
            <td>经办人：</td>
            <td><asp:DropDownList ID="ddlTO_CreateUser" runat="server"></asp:DropDownList></td>
            <td>备注：</td>
            <td><asp:TextBox ID="txtTO_Remarks" runat="server" CssClass="textbox" Width="300"></asp:TextBox></td>
        </tr>
        <tr>
            <td>审核人：</td>
            <td><asp:Literal ID="litTO_CheckUser" runat="server"></asp:Literal> <asp:Literal ID="litTO_CheckTime" runat="server"></asp:Literal></td>
            <td>状态：</td>
            <td><asp:Label ID="lblTO_OutStatus" runat="server"></asp:Label></td>
        </tr>
    </table>
    <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" CssClass="list" ShowFooter="true" DataKeyNames="TOD_OutDetailID"
        OnRowDataBound="gvList_RowDataBound" OnRowEditing="gvListRowEditing" OnRowCancelingEdit="gvListRowCancelingEdit"
        OnRowUpdating="gvListRowUpdating" OnRowDeleting="gvListRowDeleting">
        <Columns>
            <asp:BoundField HeaderText="型号" DataField="BG_GoodsCode" ReadOnly="true" />
            <asp:BoundField HeaderText="商品名称" DataField="BG_GoodsName" ReadOnly="true" />
            <asp:BoundField HeaderText="色别号" DataField="BG_ColorID" ReadOnly="true" />
            <asp:BoundField HeaderText="颜色" DataField="BG_ColorName" ReadOnly="true" />
            <asp:TemplateField HeaderText="件数">
                <ItemTemplate>
                    <%# Eval("TOD_NumberBy") %><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("TOD_OutDetailID") %>' />
                </ItemTemplate>
                <EditItemTemplate>
                    <asp:TextBox ID="txtTSND_NumberBy" runat="server" CssClass="textbox" Width="50" Text='<%# Eval("TOD_NumberBy") %>'></asp:TextBox><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("TOD_OutDetailID") %>' />
                </EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="每件米数">
                <ItemTemplate><%# WebUtility.DecimalToString(Convert.ToDecimal(Eval("TOD_MeterBy"))) %></ItemTemplate>
                <EditItemTemplate>
                    <asp:TextBox ID="txtTSND_MeterBy" runat="server" CssClass="textbox" Width="50" Text='<%# WebUtility.DecimalToString(Convert.ToDecimal(Eval("TOD_MeterBy"))) %>'></asp:TextBox>
                </EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="米数">
                <ItemTemplate><%# WebUtility.DecimalToString(Convert.ToDecimal(Eval("TOD_Quantity"))) %></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="单价">
                <ItemTemplate><%# WebUtility.DecimalToString2(Convert.ToDecimal(Eval("TOD_GoodsPrice"))) %></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="金额">
                <ItemTemplate><%# WebUtility.DecimalToString2(Convert.ToDecimal(Eval("TOD_Quantity")) * Convert.ToDecimal(Eval("TOD_GoodsPrice"))) %></ItemTemplate>
            </asp:TemplateField>
            <asp:CommandField HeaderText="操作" ShowEditButton="true" ShowDeleteButton="true" EditText="编辑" DeleteText="删除" UpdateText="更新" CancelText="取消" />
        </Columns>
    </asp:GridView>
    <p>
        <asp:Button ID="btnSave" runat="server" Text="保存" CssClass="button" OnClick="btnSave_Click" />
        <asp:Button ID="btnFinish" runat="server" Text="审核" CssClass="button" OnClick="btnFinish_Click" OnClientClick="return confirm('审核后库存将减少，确认审核吗?')" />
        <asp:Button ID="btnBad" runat="server" Text="作废" CssClass="button" OnClick="btnBad_Click" OnClientClick="return confirm('确认作废吗?')" />
        <asp:Button ID="btnOutPut" runat="server" Text="打印" CssClass="button" OnClick="btnOutPut_Click" />
        <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="button" OnClick="btnReturn_Click" />
    </p>
</asp:Content>
