<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="InAdd.aspx.cs" Inherits="Module_BeginStocks_InAdd" Title="新增期初入库单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript" src="../../Js/cart.js"></script>
    <table>
        <tr>
            <td>单号：</td><td><asp:TextBox ID="txtTI_InNumber" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>仓库：</td><td><asp:DropDownList ID="ddlStore" runat="server"></asp:DropDownList></td>
            <td>拿货人：</td><td><asp:DropDownList ID="ddlTI_CreateUser" runat="server"></asp:DropDownList></td>
        </tr>
        <tr>
            <td>摘要：</td><td colspan="5"><asp:TextBox ID="txtTI_Remarks" runat="server" CssClass="textbox" Width="400px"></asp:TextBox></td>
        </tr>
    </table>
    <p>商品：<select id="txtPID"><asp:Repeater ID="repGoods" runat="server" DataSourceID="odsGoods" EnableViewState="false"><ItemTemplate><option value='<%# Eval("BG_GoodsID") %>'><%# HttpUtility.HtmlEncode(Eval("BG_GoodsCode") + " " + Eval("BG_GoodsName") + " " + Eval("BG_ColorID")) %></option></ItemTemplate></asp:Repeater></select>
        <input type="button" value="添加商品" class="button" onclick="cartCall('BeginStocksService.asmx', 'AddToCart', { PID: parseInt(document.getElementById('txtPID').value, 10) })" />
        <asp:Button ID="Button3" runat="server" Text="刷新" CssClass="button" OnClick="Button3_Click" />
        <asp:ImageButton ID="imgbtnDelete" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="删除选中" OnClick="imgbtnDelete_Click" /></p>
    <table class="list">
        <tr><th></th><th>型号</th><th>品名</th><th>色别号</th><th>颜色</th><th>件数</th><th>每件米数</th><th>米数</th><th>单价</th><th></th></tr>
        <asp:Repeater ID="RepCart" runat="server">
            <ItemTemplate>
                <tr>
                    <td><asp:CheckBox ID="cbx" runat="server" /><asp:HiddenField ID="lblPID" runat="server" Value='<%# Eval("RowID") %>' /></td>
                    <td><%# HttpUtility.HtmlEncode(Eval("ProductID")) %></td>
                    <td><%# HttpUtility.HtmlEncode(Eval("ProductName")) %></td>
                    <td><%# HttpUtility.HtmlEncode(Eval("ColorID")) %></td>
                    <td><%# HttpUtility.HtmlEncode(Eval("ColorName")) %></td>
                    <td><input type="text" size="4" value='<%# Eval("NumberBy") %>' onchange="cartCall('BeginStocksService.asmx', 'UpdateNumberBy', { RowID: <%# Eval("RowID") %>, NumberBy: parseInt(this.value, 10) })" /></td>
                    <td><input type="text" size="6" value='<%# Eval("MeterBy") %>' onchange="cartCall('BeginStocksService.asmx', 'UpdateMeterBy', { RowID: <%# Eval("RowID") %>, MeterBy: this.value })" /></td>
                    <td><%# Eval("Quantity") %></td>
                    <td><input type="text" size="6" value='<%# Eval("GoodsPrice") %>' onchange="cartCall('BeginStocksService.asmx', 'UpdatePriceBy', { RowID: <%# Eval("RowID") %>, SalePrice: this.value })" /></td>
                    <td><a href="#" onclick="cartCall('BeginStocksService.asmx', 'DeleteFromCart', { RowID: <%# Eval("RowID") %> }); return false;">删除</a></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <p><asp:Literal ID="litOther" runat="server"></asp:Literal></p>
    <p><asp:Button ID="btnAdd" runat="server" Text="保存" CssClass="button" OnClick="btnAdd_Click" />
        <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="button" OnClick="btnReturn_Click" /></p>
    <asp:ObjectDataSource ID="odsGoods" runat="server" TypeName="Library.BLL.B_GoodsBus" SelectMethod="GetList">
        <SelectParameters><asp:Parameter Name="strWhere" DefaultValue="1=1 order by BG_GoodsCode, BG_ColorID" /></SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
