<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="CheckAdd.aspx.cs" Inherits="Module_CheckManage_CheckAdd" Title="新增盘点单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript" src="../../Js/cart.js"></script>
    <asp:Panel ID="Pane01" runat="server">
        请选择盘点仓库：<asp:DropDownList ID="ddlStore" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStore_SelectedIndexChanged"></asp:DropDownList>
    </asp:Panel>
    <asp:Panel ID="Pane02" runat="server" Visible="false">
        <p>盘点单号：<asp:TextBox ID="txtBCG_CheckNumber" runat="server" CssClass="textbox"></asp:TextBox>
            盘点仓库：<asp:Literal ID="litStoresName" runat="server"></asp:Literal><asp:HiddenField ID="hifBCG_StoresID" runat="server" /></p>
        <p>商品：<select id="txtPID"><asp:Repeater ID="repGoods" runat="server" DataSourceID="odsGoods" EnableViewState="false"><ItemTemplate><option value='<%# Eval("BG_GoodsID") %>'><%# HttpUtility.HtmlEncode(Eval("BG_GoodsCode") + " " + Eval("BG_GoodsName") + " " + Eval("BG_ColorID")) %></option></ItemTemplate></asp:Repeater></select>
            <input type="button" value="添加商品" class="button" onclick="cartCall('CheckGoodsService.asmx', 'AddToCart', { PID: document.getElementById('txtPID').value, StoreID: document.querySelector('[name$=&quot;hifBCG_StoresID&quot;]').value })" /></p>
        <table class="list">
            <tr><th>选择</th><th>型号</th><th>品名</th><th>色别号</th><th>颜色</th><th>账面数量</th><th>实盘数量</th><th>盈亏数量</th><th>单价</th></tr>
            <asp:Repeater ID="RepCart" runat="server">
                <ItemTemplate>
                    <tr>
                        <%-- imgbtnDelete_Click removes the line whose RowID this lblPID holds --%>
                        <td><asp:CheckBox ID="cbx" runat="server" /><asp:HiddenField ID="lblPID" runat="server" Value='<%# Eval("RowID") %>' /></td>
                        <td><%# Server.HtmlEncode(Eval("ProductID").ToString()) %></td>
                        <td><%# Server.HtmlEncode(Eval("ProductName").ToString()) %></td>
                        <td><%# Server.HtmlEncode(Eval("ColorID").ToString()) %></td>
                        <td><%# Server.HtmlEncode(Eval("ColorName").ToString()) %></td>
                        <td><%# WebUtility.DecimalToString((decimal)Eval("StockQuantity")) %></td>
                        <td><input type="text" class="textbox" value='<%# WebUtility.DecimalToString((decimal)Eval("CheckQuantity")) %>' onchange="cartCall('CheckGoodsService.asmx', 'UpdateCheckQuantity', { RowID: <%# Eval("RowID") %>, CheckQuantity: this.value })" /></td>
                        <td><%# WebUtility.DecimalToString((decimal)Eval("Quantity")) %></td>
                        <td><%# WebUtility.DecimalToString2((decimal)Eval("GoodsPrice")) %></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <p><asp:Literal ID="litOther" runat="server"></asp:Literal></p>
        <p><asp:ImageButton ID="imgbtnDelete" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="删除选中商品" OnClick="imgbtnDelete_Click" /> 删除选中商品
            <asp:Button ID="btnAdd" runat="server" Text="保 存" CssClass="button" OnClick="btnAdd_Click" />
            <asp:Button ID="btnReturn" runat="server" Text="返 回" CssClass="button" OnClick="btnReturn_Click" />
            <asp:Button ID="Button3" runat="server" Text="刷新" CssClass="button" OnClick="Button3_Click" /></p>
    </asp:Panel>
    <asp:ObjectDataSource ID="odsGoods" runat="server" TypeName="Library.BLL.B_GoodsBus" SelectMethod="GetList">
        <SelectParameters><asp:Parameter Name="strWhere" DefaultValue="1=1 order by BG_GoodsCode, BG_ColorID" /></SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
