<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="OrderAdd.aspx.cs" Inherits="Module_OrdersManage_OrderAdd" Title="新增销售订单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript" src="../../Js/cart.js"></script>
    <script type="text/javascript">
        function pickKeHu(sel) {
            document.getElementById('<%= hifKeHu.ClientID %>').value = sel.value;
            document.getElementById('<%= txtTO_CustomerName.ClientID %>').value = sel.value == '0' ? '' : sel.options[sel.selectedIndex].text;
        }
    </script>
    <table>
        <tr>
            <td>订单号：</td><td><asp:TextBox ID="txtTO_OrderNumber" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>客户：</td>
            <td><asp:TextBox ID="txtTO_CustomerName" runat="server" CssClass="textbox"></asp:TextBox><asp:HiddenField ID="hifKeHu" runat="server" Value="0" />
                <select onchange="pickKeHu(this)"><option value="0">选择客户</option>
                <asp:Repeater ID="repKeHu" runat="server" DataSourceID="odsKeHu" EnableViewState="false"><ItemTemplate><option value='<%# Eval("BC_CustomerID") %>'><%# HttpUtility.HtmlEncode(Eval("BC_CustomerName")) %></option></ItemTemplate></asp:Repeater>
                </select></td>
        </tr>
        <tr>
            <td>业务员：</td><td><asp:DropDownList ID="ddlTO_CreatUserID" runat="server"></asp:DropDownList></td>
            <td>下单日期：</td><td><asp:TextBox ID="txtTO_CreateTime" runat="server" CssClass="textbox"></asp:TextBox></td>
        </tr>
        <tr>
            <td>备注：</td><td colspan="3"><asp:TextBox ID="txtTO_Remarks" runat="server" CssClass="textbox" Width="400px"></asp:TextBox></td>
        </tr>
    </table>
    <p>商品：<select id="txtPID"><asp:Repeater ID="repGoods" runat="server" DataSourceID="odsGoods" EnableViewState="false"><ItemTemplate><option value='<%# Eval("BG_GoodsID") %>'><%# HttpUtility.HtmlEncode(Eval("BG_GoodsCode") + " " + Eval("BG_GoodsName") + " " + Eval("BG_ColorID")) %></option></ItemTemplate></asp:Repeater></select>
        <input type="button" value="添加商品" class="button" onclick="cartCall('OrderService.asmx', 'AddToCart', { PID: parseInt(document.getElementById('txtPID').value, 10) })" />
        <asp:Button ID="Button3" runat="server" Text="刷新" CssClass="button" OnClick="Button3_Click" /></p>
    <table class="list">
        <tr><th>型号</th><th>品名</th><th>色别号</th><th>颜色</th><th>件数</th><th>每件米数</th><th>米数</th><th>单价</th><th>金额</th><th></th></tr>
        <asp:Repeater ID="RepCart" runat="server">
            <ItemTemplate>
                <tr>
                    <td><%# Eval("ProductID") %></td>
                    <td><%# Eval("ProductName") %></td>
                    <td><%# Eval("ColorID") %></td>
                    <td><%# Eval("ColorName") %></td>
                    <td><input type="text" size="4" value='<%# Eval("NumberBy") %>' onchange="cartCall('OrderService.asmx', 'UpdateNumberBy', { RowID: <%# Eval("RowID") %>, NumberBy: parseInt(this.value, 10) || 0 })" /></td>
                    <td><input type="text" size="6" value='<%# WebUtility.DecimalToString((decimal)Eval("MeterBy")) %>' onchange="cartCall('OrderService.asmx', 'UpdateMeterBy', { RowID: <%# Eval("RowID") %>, MeterBy: parseFloat(this.value) || 0 })" /></td>
                    <td><%# WebUtility.DecimalToString((decimal)Eval("Quantity")) %></td>
                    <td><input type="text" size="6" value='<%# WebUtility.DecimalToString2((decimal)Eval("GoodsPrice")) %>' onchange="cartCall('OrderService.asmx', 'UpdateDanJia', { RowID: <%# Eval("RowID") %>, DanJia: parseFloat(this.value) || 0 })" /></td>
                    <td><%# WebUtility.DecimalToString2((decimal)Eval("Quantity") * (decimal)Eval("GoodsPrice")) %></td>
                    <td><a href="#" onclick="cartCall('OrderService.asmx', 'DeleteFromCart', { RowID: <%# Eval("RowID") %> }); return false;">删除</a></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <p><asp:Literal ID="litOther" runat="server"></asp:Literal></p>
    <p><asp:Button ID="btnAdd" runat="server" Text="保存" CssClass="button" OnClick="btnAdd_Click" />
        <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="button" OnClick="btnReturn_Click" /></p>
    <asp:ObjectDataSource ID="odsKeHu" runat="server" TypeName="Library.BLL.B_CustomersBus" SelectMethod="GetList">
        <SelectParameters><asp:Parameter Name="strWhere" DefaultValue="1=1 order by BC_CustomerName" /></SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="odsGoods" runat="server" TypeName="Library.BLL.B_GoodsBus" SelectMethod="GetList">
        <SelectParameters><asp:Parameter Name="strWhere" DefaultValue="1=1 order by BG_GoodsCode, BG_ColorID" /></SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
