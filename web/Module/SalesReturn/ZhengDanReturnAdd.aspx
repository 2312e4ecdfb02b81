<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="ZhengDanReturnAdd.aspx.cs" Inherits="Module_SalesReturn_ZhengDanReturnAdd" Title="整单退货" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
    <script type="text/javascript" src="../../Js/cart.js"></script>
    <p>
        发货单号：<input id="outNumber" class="textbox" />
        <input type="button" class="button" value="载入发货单" onclick="location.href = 'ZhengDanReturnAdd.aspx?TO_OutNumber=' + encodeURIComponent(document.getElementById('outNumber').value)" />
    </p>
    <table>
        <tr>
            <td>退货单号：</td>
            <td><asp:TextBox ID="txtTO_OutNumber" runat="server" CssClass="textbox"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtTO_OutNumber" ErrorMessage="请输入退货单号" Display="Dynamic"></asp:RequiredFieldValidator></td>
            <td>客户：</td>
            <td><asp:TextBox ID="txtTO_CustomerName" runat="server" CssClass="textbox"></asp:TextBox><asp:HiddenField ID="hifKeHu" runat="server" Value="0" /></td>
        </tr>
        <tr>
            <td>仓库：</td>
            <td><asp:DropDownList ID="ddlStore" runat="server"></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="ddlStore" ErrorMessage="请选择仓库" Display="Dynamic"></asp:RequiredFieldValidator></td>
            <td>经办人：</td>
            <td><asp:DropDownList ID="ddlTO_CreateUser" runat="server"></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="ddlTO_CreateUser" ErrorMessage="请选择经办人" Display="Dynamic"></asp:RequiredFieldValidator></td>
        </tr>
        <tr>
            <td>原始单号：</td>
            <td><asp:TextBox ID="txtTO_OriginalNumber" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>退货原因：</td>
            <td><asp:TextBox ID="txtTO_ReturnReasons" runat="server" CssClass="textbox" Width="300"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTO_ReturnReasons" ErrorMessage="请输入退货原因" Display="Dynamic"></asp:RequiredFieldValidator></td>
        </tr>
        <tr>
            <td>备注：</td>
            <td colspan="3"><asp:TextBox ID="txtTO_Remarks" runat="server" CssClass="textbox" Width="400"></asp:TextBox></td>
        </tr>
    </table>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <p>
                <asp:ImageButton ID="imgbtnDelete" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="删除行" CausesValidation="false" OnClick="imgbtnDelete_Click" /> 删除行
                <asp:Button ID="BtnPostGirdList" runat="server" Text="刷新" CssClass="button" CausesValidation="false" OnClick="Button3_Click" />
            </p>
            <table class="list">
                <tr><th>选择</th><th>型号</th><th>商品名称</th><th>色别号</th><th>颜色</th><th>件数</th><th>每件米数</th><th>米数</th><th>单价</th><th>金额</th></tr>
                <asp:Repeater ID="RepCart" runat="server">
                    <ItemTemplate>
                        <tr>
                            <td><asp:CheckBox ID="cbx" runat="server" /><asp:HiddenField ID="lblRowID" runat="server" Value='<%# Eval("RowID") %>' /></td>
                            <td><%# Eval("ProductID") %></td>
                            <td><%# Eval("ProductName") %></td>
                            <td><%# Eval("ColorID") %></td>
                            <td><%# Eval("ColorName") %></td>
                            <td><input class="textbox" size="5" value='<%# Eval("NumberBy") %>' onchange="cartCall('SaleReturnService.asmx', 'UpdateNumberBy', { RowID: <%# Eval("RowID") %>, NumberBy: parseInt(this.value) || 0 }, 'BtnPostGirdList')" /></td>
                            <td><input class="textbox" size="5" value='<%# WebUtility.DecimalToString((decimal)Eval("MeterBy")) %>' onchange="cartCall('SaleReturnService.asmx', 'UpdateMeterBy', { RowID: <%# Eval("RowID") %>, MeterBy: parseFloat(this.value) || 0 }, 'BtnPostGirdList')" /></td>
                            <td><%# WebUtility.DecimalToString((decimal)Eval("Quantity")) %></td>
                            <td><input class="textbox" size="5" value='<%# WebUtility.DecimalToString2((decimal)Eval("GoodsPrice")) %>' onchange="cartCall('SaleReturnService.asmx', 'UpdatePriceBy', { RowID: <%# Eval("RowID") %>, SalePrice: parseFloat(this.value) || 0 }, 'BtnPostGirdList')" /></td>
                            <td><%# WebUtility.DecimalToString2((decimal)Eval("Quantity") * (decimal)Eval("GoodsPrice")) %></td>
                        </tr>
                    </ItemTemplate>
                </asp:Repeater>
            </table>
            <p><asp:Literal ID="litOther" runat="server"></asp:Literal></p>
        </ContentTemplate>
    </asp:UpdatePanel>
    <p>
        <asp:Button ID="btnAdd" runat="server" Text="保存" CssClass="button" OnClick="btnAdd_Click" />
        <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="button" CausesValidation="false" OnClick="btnReturn_Click" />
    </p>
</asp:Content>
