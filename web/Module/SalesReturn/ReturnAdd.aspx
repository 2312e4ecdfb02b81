<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="ReturnAdd.aspx.cs" Inherits="Module_SalesReturn_ReturnAdd" Title="新增销售退货单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
    <script type="text/javascript" src="../../Js/cart.js"></script>
    <script type="text/javascript">
        function pickKeHu(sel) {
            document.getElementById('<%= hifKeHu.ClientID %>').value = sel.value;
            document.getElementById('<%= txtTO_CustomerName.ClientID %>').value = sel.value == '0' ? '' : sel.options[sel.selectedIndex].text;
        }
    </script>
    <table>
        <tr>
            <td>退货单号：</td>
            <td><asp:TextBox ID="txtTO_OutNumber" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>客户：</td>
            <td><asp:TextBox ID="txtTO_CustomerName" runat="server" CssClass="textbox"></asp:TextBox><asp:HiddenField ID="hifKeHu" runat="server" Value="0" />
                <select onchange="pickKeHu(this)"><option value="0">选择客户</option>
                <asp:Repeater ID="repKeHu" runat="server" DataSourceID="odsKeHu" EnableViewState="false"><ItemTemplate><option value='<%# Eval("BC_CustomerID") %>'><%# HttpUtility.HtmlEncode(Eval("BC_CustomerName")) %></option></ItemTemplate></asp:Repeater>
                </select></td>
        </tr>
        <tr>
            <td>仓库：</td>
            <td><asp:DropDownList ID="ddlStore" runat="server"></asp:DropDownList></td>
            <td>经办人：</td>
            <td><asp:DropDownList ID="ddlTO_CreateUser" runat="server"></asp:DropDownList></td>
        </tr>
        <tr>
            <td>原始单号：</td>
            <td><asp:TextBox ID="txtTO_OriginalNumber" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>退货原因：</td>
            <td><asp:TextBox ID="txtTO_ReturnReasons" runat="server" CssClass="textbox" Width="300"></asp:TextBox></td>
        </tr>
        <tr>
            <td>备注：</td>
            <td colspan="3"><asp:TextBox ID="txtTO_Remarks" runat="server" CssClass="textbox" Width="400"></asp:TextBox></td>
        </tr>
    </table>
    <p>
        商品：<select id="selGoods">
        <asp:Repeater ID="repGoods" runat="server" DataSourceID="odsGoods" EnableViewState="false"><ItemTemplate><option value='<%# Eval("BG_GoodsID") %>'><%# HttpUtility.HtmlEncode(Eval("BG_GoodsCode") + " " + Eval("BG_GoodsName") + " " + Eval("BG_ColorID")) %></option></ItemTemplate></asp:Repeater>
        </select>
        <input type="button" class="button" value="添加商品" onclick="cartCall('SaleReturnService.asmx', 'AddToCart', { PID: parseInt(document.getElementById('selGoods').value) })" />
        <asp:ImageButton ID="imgbtnCopy" runat="server" ImageUrl="~/Images/copy.gif" AlternateText="复制行" OnClick="imgbtnCopy_Click" /> 复制行
        <asp:ImageButton ID="imgbtnDelete" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="删除行" OnClick="imgbtnDelete_Click" /> 删除行
        <asp:Button ID="Button3" runat="server" Text="刷新" CssClass="button" OnClick="Button3_Click" />
    </p>
    <table class="list">
        <tr><th>选择</th><th>型号</th><th>商品名称</th><th>色别号</th><th>颜色</th><th>件数</th><th>每件米数</th><th>米数</th><th>单价</th><th>金额</th></tr>
        <asp:Repeater ID="RepCart" runat="server">
            <ItemTemplate>
                <tr>
                    <td><asp:CheckBox ID="cbx" runat="server" /><asp:HiddenField ID="lblRowID" runat="server" Value='<%# Eval("RowID") %>' /><asp:HiddenField ID="lblPID" runat="server" Value='<%# Eval("PID") %>' /></td>
                    <td><%# Eval("ProductID") %></td>
                    <td><%# Eval("ProductName") %></td>
                    <td><%# Eval("ColorID") %></td>
                    <td><%# Eval("ColorName") %></td>
                    <td><input class="textbox" size="5" value='<%# Eval("NumberBy") %>' onchange="cartCall('SaleReturnService.asmx', 'UpdateNumberBy', { RowID: <%# Eval("RowID") %>, NumberBy: parseInt(this.value) || 0 })" /></td>
                    <td><input class="textbox" size="5" value='<%# WebUtility.DecimalToString((decimal)Eval("MeterBy")) %>' onchange="cartCall('SaleReturnService.asmx', 'UpdateMeterBy', { RowID: <%# Eval("RowID") %>, MeterBy: parseFloat(this.value) || 0 })" /></td>
                    <td><%# WebUtility.DecimalToString((decimal)Eval("Quantity")) %></td>
                    <td><input class="textbox" size="5" value='<%# WebUtility.DecimalToString2((decimal)Eval("GoodsPrice")) %>' onchange="cartCall('SaleReturnService.asmx', 'UpdatePriceBy', { RowID: <%# Eval("RowID") %>, SalePrice: parseFloat(this.value) || 0 })" /></td>
                    <td><%# WebUtility.DecimalToString2((decimal)Eval("Quantity") * (decimal)Eval("GoodsPrice")) %></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <p><asp:Literal ID="litOther" runat="server"></asp:Literal></p>
    <p>
        <asp:Button ID="btnAdd" runat="server" Text="保存" CssClass="button" OnClick="btnAdd_Click" />
        <asp:Button ID="btnZhengDan" runat="server" Text="整单退货" CssClass="button" OnClick="btnZhengDan_Click" />
        <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="button" OnClick="btnReturn_Click" />
    </p>
    <asp:ObjectDataSource ID="odsKeHu" runat="server" TypeName="Library.BLL.B_CustomersBus" SelectMethod="GetList">
        <SelectParameters><asp:Parameter Name="strWhere" DefaultValue="1=1 order by BC_CustomerName" /></SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="odsGoods" runat="server" TypeName="Library.BLL.B_GoodsBus" SelectMethod="GetList">
        <SelectParameters><asp:Parameter Name="strWhere" DefaultValue="1=1 order by BG_GoodsCode, BG_ColorID" /></SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
