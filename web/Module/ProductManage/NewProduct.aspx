<%@ Page Language="C#" AutoEventWireup="true" Inherits="Module_ProductManage_NewProduct" CodeBehind="NewProduct.aspx.cs" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
 <title>无标题页</title>
 <link rel="stylesheet" type="text/css" href="../../Css/base.css" /> 
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" allign="center" class="tablebody">
            <tr class="title">
                <td>商品编号：<font color="#FF0000"><%=BG_GoodsCode %></font>
                </td>
                </tr>
            <tr>
                <td>色号：<asp:TextBox ID="txtBG_ColorID" runat="server" CssClass="textbox"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtBG_ColorID"
                    ErrorMessage="必填"></asp:RequiredFieldValidator></td>
            </tr>
            <tr>
                <td>
                颜色：<asp:TextBox ID="txtBG_ColorName" runat="server" CssClass="textbox"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="必填" ControlToValidate="txtBG_ColorName"></asp:RequiredFieldValidator></td>
            </tr>
            <tr>
                <td>
                工厂代码：<asp:TextBox ID="txtBG_FactoryCode" runat="server" 
                        CssClass="textbox"></asp:TextBox></td>
            </tr>
            <tr>
                <td>
                最高售价（万/KG）：<asp:TextBox ID="txtBG_LowPrice" runat="server" Columns="5"></asp:TextBox> 
                <asp:RangeValidator ID="RangeValidator2" runat="server" ErrorMessage="格式有误" 
                        ControlToValidate="txtBG_LowPrice" Display="Dynamic" MaximumValue="1000" 
                        MinimumValue="1" Type="Double"></asp:RangeValidator> 
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" 
                        ControlToValidate="txtBG_LowPrice" ErrorMessage="必填"></asp:RequiredFieldValidator></td>
            </tr>
            <tr>
                <td>
                最低售价（万/KG）：<asp:TextBox ID="txtBG_OutPrice" runat="server" Columns="5"></asp:TextBox> 
                <asp:RangeValidator ID="RangeValidator1" runat="server" ErrorMessage="格式有误" 
                        ControlToValidate="txtBG_OutPrice" Display="Dynamic" MaximumValue="1000" 
                        MinimumValue="1" Type="Double"></asp:RangeValidator> 
                <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" 
                        ControlToValidate="txtBG_OutPrice" ErrorMessage="必填"></asp:RequiredFieldValidator></td>
            </tr>
            <tr>
                <td>
                最低库存（KG）：<asp:TextBox ID="txtBG_LowStock" runat="server" Columns="5"></asp:TextBox>  
                <asp:RangeValidator ID="RangeValidator3" runat="server" ErrorMessage="格式有误" 
                        ControlToValidate="txtBG_LowStock" Display="Dynamic" MaximumValue="1000" 
                        MinimumValue="1" Type="Double"></asp:RangeValidator></td>
            </tr>
            <tr>
                <td>
                最高库存（KG）：<asp:TextBox ID="txtBG_HighStock" runat="server" Columns="5"></asp:TextBox>
                <asp:RangeValidator ID="RangeValidator4" runat="server" ErrorMessage="格式有误" 
                        ControlToValidate="txtBG_HighStock" Display="Dynamic" MaximumValue="1000" 
                        MinimumValue="1" Type="Double"></asp:RangeValidator></td>
            </tr> 
            <tr>
                   <td>预警状态：
                    <asp:RadioButtonList ID="rblBG_StockAlarm" runat="server" 
                        RepeatDirection="Horizontal">
                    <asp:ListItem Text="是" Value="是"></asp:ListItem>
                    <asp:ListItem Text="否" Value="否" Selected="True"></asp:ListItem>
                    </asp:RadioButtonList>
                   </td>
             </tr>                        
           <tr class="td_total">
                <td align="center" style="height: 29px">
                    <asp:Button ID="btnAdd" runat="server" CssClass="button" OnClick="btnAdd_Click" Text="添加" />      
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
