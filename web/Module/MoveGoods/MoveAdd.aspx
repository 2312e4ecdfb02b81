<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="MoveAdd.aspx.cs" Inherits="Module_MoveGoods_MoveAdd" Title="新增仓库调拨单" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript" src="../../Js/cart.js"></script>
    <asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
    <table>
        <tr>
            <td>调拨单号：</td><td><asp:TextBox ID="txtTM_MoveNumber" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>调出门店：</td><td><asp:DropDownList ID="ddlTM_WareOutID" runat="server"></asp:DropDownList></td>
            <td>调入门店：</td><td><asp:DropDownList ID="ddlTM_WareID" runat="server"></asp:DropDownList></td>
            <td>制单人：</td><td><asp:DropDownList ID="ddlTM_CreateUser" runat="server"></asp:DropDownList></td>
        </tr>
        <tr>
            <td>备注：</td><td colspan="7"><asp:TextBox ID="txtTM_Remark" runat="server" CssClass="textbox" Width="400"></asp:TextBox></td>
        </tr>
    </table>
    <p>商品：<select id="txtPID"><asp:Repeater ID="repGoods" runat="server" DataSourceID="odsGoods" EnableViewState="false"><ItemTemplate><option value='<%# Eval("BG_GoodsID") %>'><%# HttpUtility.HtmlEncode(Eval("BG_GoodsCode") + " " + Eval("BG_GoodsName") + " " + Eval("BG_ColorID")) %></option></ItemTemplate></asp:Repeater></select>
        <input type="button" value="添加商品" class="button" onclick="cartCall('MoveService.asmx', 'AddToCart', { PID: document.getElementById('txtPID').value })" /></p>
    <table class="list">
        <tr><th>选择</th><th>型号</th><th>品名</th><th>色别号</th><th>颜色</th><th>件数</th><th>米/件</th><th>米数</th></tr>
        <asp:Repeater ID="RepCart" runat="server">
            <ItemTemplate>
                <tr>
                    <td><asp:CheckBox ID="cbx" runat="server" /><asp:HiddenField ID="lblRowID" runat="server" Value='<%# Eval("RowID") %>' /><asp:HiddenField ID="lblPID" runat="server" Value='<%# Eval("PID") %>' /></td>
                    <td><%# Server.HtmlEncode(Eval("ProductID").ToString()) %></td>
                    <td><%# Server.HtmlEncode(Eval("ProductName").ToString()) %></td>
                    <td><%# Server.HtmlEncode(Eval("ColorID").ToString()) %></td>
                    <td><%# Server.HtmlEncode(Eval("ColorName").ToString()) %></td>
                    <td><input type="text" class="textbox" size="6" value='<%# Eval("NumberBy") %>' onchange="cartCall('MoveService.asmx', 'UpdateNumberBy', { RowID: <%# Eval("RowID") %>, NumberBy: this.value })" /></td>
                    <td><input type="text" class="textbox" size="6" value='<%# WebUtility.DecimalToString((decimal)Eval("MeterBy")) %>' onchange="cartCall('MoveService.asmx', 'UpdateMeterBy', { RowID: <%# Eval("RowID") %>, MeterBy: this.value })" /></td>
                    <td><%# WebUtility.DecimalToString((decimal)Eval("Quantity")) %></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <p><asp:Literal ID="litOther" runat="server"></asp:Literal></p>
    <p><asp:ImageButton ID="imgbtnDelete" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="删除选中商品" OnClick="imgbtnDelete_Click" /> 删除选中商品
        <asp:ImageButton ID="imgbtnCopy" runat="server" ImageUrl="~/Images/copy.gif" AlternateText="复制选中行" OnClick="imgbtnCopy_Click" /> 复制选中行
        <asp:Button ID="btnAdd" runat="server" Text="保 存" CssClass="button" OnClick="btnAdd_Click" />
        <asp:Button ID="btnReturn" runat="server" Text="返 回" CssClass="button" OnClick="btnReturn_Click" />
        <asp:Button ID="Button3" runat="server" Text="刷新" CssClass="button" OnClick="Button3_Click" /></p>
    <asp:ObjectDataSource ID="odsGoods" runat="server" TypeName="Library.BLL.B_GoodsBus" SelectMethod="GetList">
        <SelectParameters><asp:Parameter Name="strWhere" DefaultValue="1=1 order by BG_GoodsCode, BG_ColorID" /></SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
