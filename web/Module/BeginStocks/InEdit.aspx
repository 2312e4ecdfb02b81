<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="InEdit.aspx.cs" Inherits="Module_BeginStocks_InEdit" Title="修改期初入库单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // 打开打印页（参数为hidQueryString中的TI_ID）
        function openBill(page) {
            window.open(page + '?' + document.getElementById('<%= hidQueryString.ClientID %>').value, '', 'toolbar=no,status=no,resizable=no,width=850,height=500');
            return false;
        }
    </script>
    <asp:HiddenField ID="hidQueryString" runat="server" />
    <asp:HiddenField ID="hidTI_OriginalNumber" runat="server" />
    <table>
        <tr>
            <td>单号：</td><td><asp:TextBox ID="txtTI_InNumber" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>单据类型：</td><td><asp:DropDownList ID="ddlTI_InType" runat="server">
                <asp:ListItem Value="期初入库单">期初入库单</asp:ListItem>
                <asp:ListItem Value="期初出库单">期初出库单</asp:ListItem>
            </asp:DropDownList></td>
            <td>原始单号：</td><td><asp:TextBox ID="txtTI_OriginalNumber" runat="server" CssClass="textbox"></asp:TextBox></td>
        </tr>
        <tr>
            <td>仓库：</td><td><asp:DropDownList ID="ddlStore" runat="server"></asp:DropDownList></td>
            <td>拿货人：</td><td><asp:DropDownList ID="ddlTI_CreateUser" runat="server"></asp:DropDownList></td>
            <td>状态：</td><td><asp:CheckBoxList ID="chkTI_InStatus" runat="server" RepeatDirection="Horizontal" Enabled="false">
                <asp:ListItem Value="0">未审核</asp:ListItem>
                <asp:ListItem Value="1">已审核</asp:ListItem>
                <asp:ListItem Value="2">已取消</asp:ListItem>
                <asp:ListItem Value="3">完成</asp:ListItem>
            </asp:CheckBoxList></td>
        </tr>
        <tr>
            <td>摘要：</td><td colspan="5"><asp:TextBox ID="txtTI_Remarks" runat="server" CssClass="textbox" Width="400px"></asp:TextBox></td>
        </tr>
        <tr>
            <td>审核人：</td><td><asp:Literal ID="litTI_CheckUser" runat="server"></asp:Literal></td>
            <td>审核时间：</td><td><asp:Literal ID="litTI_CheckTime" runat="server"></asp:Literal></td>
            <td>单据状态：</td><td><asp:Label ID="lblTI_InStatus" runat="server"></asp:Label></td>
        </tr>
    </table>
    <table class="list">
        <tr><th>型号</th><th>品名</th><th>色别号</th><th>颜色</th><th>件数</th><th>每件米数</th><th>单价</th></tr>
        <asp:Repeater ID="RepCart" runat="server">
            <ItemTemplate>
                <tr>
                    <td><asp:HiddenField ID="hidPID" runat="server" Value='<%# Eval("TID_GoodsID") %>' /><%# Eval("BG_GoodsCode") %></td>
                    <td><%# Eval("BG_GoodsName") %></td>
                    <td><%# Eval("BG_ColorID") %></td>
                    <td><%# Eval("BG_ColorName") %></td>
                    <td><asp:TextBox ID="txtNumberBy" runat="server" Width="40px" Text='<%# Eval("TID_NumberBy") %>'></asp:TextBox></td>
                    <td><asp:TextBox ID="txtMeterBy" runat="server" Width="60px" Text='<%# Eval("TID_MeterBy", "{0:#0.##}") %>'></asp:TextBox></td>
                    <td><asp:TextBox ID="txtGoodsPrice" runat="server" Width="60px" Text='<%# Eval("TID_GoodsPrice", "{0:#0.##}") %>'></asp:TextBox></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" CssClass="list" DataKeyNames="TID_InDetailID" ShowFooter="true"
        OnRowDeleting="gvListRowDeleting" OnRowEditing="gvListRowEditing" OnRowCancelingEdit="gvListRowCancelingEdit"
        OnRowUpdating="gvListRowUpdating" OnRowDataBound="gvList_RowDataBound">
        <Columns>
            <asp:TemplateField HeaderText="型号"><ItemTemplate><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("TID_InDetailID") %>' /><%# Eval("BG_GoodsCode") %></ItemTemplate></asp:TemplateField>
            <asp:BoundField HeaderText="品名" DataField="BG_GoodsName" ReadOnly="true" />
            <asp:BoundField HeaderText="色别号" DataField="BG_ColorID" ReadOnly="true" />
            <asp:BoundField HeaderText="颜色" DataField="BG_ColorName" ReadOnly="true" />
            <asp:TemplateField HeaderText="米数">
                <ItemTemplate><%# Eval("TID_MeterBy", "{0:#0.##}") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtTID_MeterBy" runat="server" Width="60px" Text='<%# Eval("TID_MeterBy", "{0:#0.##}") %>'></asp:TextBox></EditItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="件数" DataField="TID_NumberBy" ReadOnly="true" />
            <asp:TemplateField HeaderText="单价">
                <ItemTemplate><%# Eval("TID_GoodsPrice", "{0:#0.##}") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtTID_GoodsPrice" runat="server" Width="60px" Text='<%# Eval("TID_GoodsPrice", "{0:#0.##}") %>'></asp:TextBox></EditItemTemplate>
            </asp:TemplateField>
            <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" EditText="修改" DeleteText="删除" UpdateText="更新" CancelText="取消" />
        </Columns>
    </asp:GridView>
    <p><asp:Button ID="btnEdit" runat="server" Text="保存修改" CssClass="button" OnClick="btnEdit_Click" />
        <asp:Button ID="btnSave" runat="server" Text="保存拿货人和摘要" CssClass="button" OnClick="btnSave_Click" />
        <asp:Button ID="btnFinish" runat="server" Text="审核" CssClass="button" OnClick="btnFinish_Click" />
        <asp:Button ID="btnBad" runat="server" Text="作废" CssClass="button" OnClick="btnBad_Click" />
        <asp:Button ID="btnOutPut" runat="server" Text="打印" CssClass="button" OnClick="btnOutPut_Click" />
        <input type="button" value="重置打印" class="button" onclick="openBill('PrintClear.aspx');" />
        <asp:Button ID="Button3" runat="server" Text="刷新" CssClass="button" OnClick="Button3_Click" />
        <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="button" OnClick="btnReturn_Click" /></p>
</asp:Content>
