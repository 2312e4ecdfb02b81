<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="ReturnEdit.aspx.cs" Inherits="Module_SalesReturn_ReturnEdit" Title="销售退货单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr>
            <td>退货单号：</td>
            <td><asp:TextBox ID="txtTO_OutNumber" runat="server" CssClass="textbox" ReadOnly="true"></asp:TextBox></td>
            <td>客户：</td>
            <td><asp:TextBox ID="txtTO_CustomerName" runat="server" CssClass="textbox" ReadOnly="true"></asp:TextBox><asp:HiddenField ID="hifKeHu" runat="server" Value="0" /></td>
        </tr>
        <tr>
            <td>仓库：</td>
            <td><asp:DropDownList ID="ddlStore" runat="server" Enabled="false"></asp:DropDownList></td>
            <td>原始单号：</td>
            <td><asp:TextBox ID="txtTO_OriginalNumber" runat="server" CssClass="textbox"></asp:TextBox></td>
        </tr>
        <tr>
            <td>经办人：</td>
            <td><asp:DropDownList ID="ddlTO_CreateUser" runat="server"></asp:DropDownList></td>
            <td>退货原因：</td>
            <td><asp:TextBox ID="txtTO_ReturnReasons" runat="server" CssClass="textbox" Width="300"></asp:TextBox></td>
        </tr>
        <tr>
            <td>备注：</td>
            <td><asp:TextBox ID="txtTO_Remarks" runat="server" CssClass="textbox" Width="200"></asp:TextBox></td>
            <td>审核：</td>
            <td><asp:Literal ID="litTO_CheckUser" runat="server"></asp:Literal> <asp:Literal ID="litTO_CheckTime" runat="server"></asp:Literal>
                状态：<asp:Label ID="lblTO_OutStatus" runat="server"></asp:Label></td>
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
                    <%# WebUtility.ReturnValue(Eval("TOD_NumberBy").ToString()) %><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("TOD_OutDetailID") %>' />
                </ItemTemplate>
                <EditItemTemplate>
                    <asp:TextBox ID="txtTOD_NumberBy" runat="server" CssClass="textbox" Width="50" Text='<%# WebUtility.ReturnValue(Eval("TOD_NumberBy").ToString()) %>'></asp:TextBox><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("TOD_OutDetailID") %>' />
                </EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="每件米数">
                <ItemTemplate><%# WebUtility.DecimalToString(Convert.ToDecimal(Eval("TOD_MeterBy"))) %></ItemTemplate>
                <EditItemTemplate>
                    <asp:TextBox ID="txtTOD_MeterBy" runat="server" CssClass="textbox" Width="50" Text='<%# WebUtility.DecimalToString(Convert.ToDecimal(Eval("TOD_MeterBy"))) %>'></asp:TextBox>
                </EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="米数">
                <ItemTemplate><%# WebUtility.ReturnValue(WebUtility.DecimalToString(Convert.ToDecimal(Eval("TOD_Quantity")))) %></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="单价">
                <ItemTemplate><%# WebUtility.DecimalToString2(Convert.ToDecimal(Eval("TOD_GoodsPrice"))) %></ItemTemplate>
                <EditItemTemplate>
                    <asp:TextBox ID="txtTOD_GoodsPrice" runat="server" CssClass="textbox" Width="50" Text='<%# WebUtility.DecimalToString2(Convert.ToDecimal(Eval("TOD_GoodsPrice"))) %>'></asp:TextBox>
                </EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="金额">
                <ItemTemplate><%# WebUtility.ReturnValue(WebUtility.DecimalToString2(Convert.ToDecimal(Eval("TOD_Quantity")) * Convert.ToDecimal(Eval("TOD_GoodsPrice")))) %></ItemTemplate>
            </asp:TemplateField>
            <asp:CommandField HeaderText="操作" ShowEditButton="true" ShowDeleteButton="true" EditText="编辑" DeleteText="删除" UpdateText="更新" CancelText="取消" />
        </Columns>
    </asp:GridView>
    <p>
        <asp:Button ID="btnSave" runat="server" Text="保存" CssClass="button" OnClick="btnSave_Click" />
        <asp:Button ID="btnFinish" runat="server" Text="审核" CssClass="button" OnClick="btnFinish_Click" OnClientClick="return confirm('审核后退货商品将入库，确认审核吗?')" />
        <asp:Button ID="btnBad" runat="server" Text="作废" CssClass="button" OnClick="btnBad_Click" OnClientClick="return confirm('确认作废吗?')" />
        <asp:Button ID="btnOutPut" runat="server" Text="打印" CssClass="button" OnClick="btnOutPut_Click" />
        <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="button" OnClick="btnReturn_Click" />
    </p>
</asp:Content>
