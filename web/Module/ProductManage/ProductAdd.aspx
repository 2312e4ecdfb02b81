<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="ProductAdd.aspx.cs"
    Inherits="Module_ProductManage_ProductAdd" Title="Untitled Page" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
<asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
     <table>
                    <tr>
                        <td  height="37" align="LEFT">
                         <span style="color:blue;font-size:16px">基本信息</span><hr style="border:solid #cccccc 1px; width:500px; float:left;" />
                            </td>
                            
                    </tr>
                </table>
    
    <table width="800px"  style="height:28px">
        <tr>
            <td>
                商品编号：</td>
            <td>
                <asp:TextBox ID="txtBG_GoodsCode" runat="server" CssClass="textbox"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtBG_GoodsCode"
                    ErrorMessage="必填"></asp:RequiredFieldValidator></td>
            <td>
                商品名称：</td>
            <td>
                <asp:TextBox ID="txtBG_GoodsName" runat="server" CssClass="textbox"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="必填"
                    ControlToValidate="txtBG_GoodsName"></asp:RequiredFieldValidator></td>
        </tr>
        <tr>
            <td>
                供货商编码：</td>
            <td>
                <asp:TextBox ID="txtSupplierCode" EnableViewState="false" AutoPostBack="true" runat="server" CssClass="textbox" 
                    ontextchanged="txtSupplierCode_TextChanged"></asp:TextBox>
                <a href="#" onclick="PageOpen('../Public/SuppliersListByGoodsAdd.aspx')">
                    <img alt="选择供货商" border="0" src="../../Images/tou.gif" /></a>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtSupplierCode"
                    ErrorMessage="必填"></asp:RequiredFieldValidator>
                <asp:HiddenField ID="HiddenField1" runat="server" Value="" /></td>
            <td>
                供货商名称</td>
            <td>
                <asp:TextBox ID="txtBG_SupplierName" runat="server" CssClass="textbox"></asp:TextBox></td>
        </tr>
        <tr>
            <td>
                商品陈封信息：</td>
            <td>
              <asp:TextBox ID="txtChenFeng" CssClass="textbox" runat="server"></asp:TextBox></td>
            <td>
                商品封框信息：</td>
            <td>
              <asp:TextBox ID="txtFuKuang" CssClass="textbox" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
            <td colspan="4">
               <span style="color:blue;font-size:16px">商品附加信息</span><hr style="border:solid #cccccc 1px; width:500px; float:left;" />
            </td>
        </tr>
         <tr>
            <td colspan="4">
            <table width="100%">
            <tr>
            <td style="height: 175px">
            <img alt="" id="Img1"  style=" width:120px;height:140px; " src="" runat="server"  />
                <asp:HiddenField id="hifuploader" runat="server" /><asp:FileUpload ID="FileUpload1" runat="server" Width="134px"  /><asp:Button ID="btnUpload" 
                    CausesValidation="false" runat="server" Text="上传图片" CssClass="button" 
                    onclick="btnUpload_Click" />
                     <asp:Button ID="btnDeletePic" runat="server" CssClass="button" Text="删除图片" CausesValidation="false"
                    onclick="btnDeletePic_Click" />&nbsp;
                     <a href="bigpic.aspx?picpath=<%=HttpUtility.UrlEncode(hifuploader.Value) %>" target="_blank">预览</a>
                    </td>
            </tr>
            
            </table>
          </td> 
        </tr>
        <tr>
        <td colspan="4">
            <table width="100%">
                <tr>
                    <td align="center">备注：
                    </td>
                    <td class="TD-Left">
                        <asp:TextBox ID="txtBG_Remarks" runat="server" CssClass="textbox" Height="50px" Width="400px" 
                            TextMode="MultiLine"></asp:TextBox>
                    </td>
                </tr>
            </table>
        </td>
        </tr>
        <tr>
            <td colspan="4">
                <table width="100%" cellpadding="5px">
                    <tr>
                        <td colspan="4">
                         <span style="color:blue;font-size:16px">商品资料</span><hr style="border:solid #cccccc 1px; width:500px; float:left;" />
                        </td>
                    </tr>
                        <tr>
                            <td colspan="4">
                             <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <asp:GridView ID="ProductList" onrowdatabound="ProductListDataBound" 
                         Width="100%" AutoGenerateColumns="false" runat="server">
                <Columns>
                  <asp:TemplateField HeaderText="色别号" HeaderStyle-HorizontalAlign="Left">
                        <ItemTemplate>
                                <asp:HiddenField ID="txtID" runat="server" />
                                <asp:TextBox ID="txtBG_ColorID" runat="server"></asp:TextBox>
                            </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="颜色" HeaderStyle-HorizontalAlign="Left">
                        <ItemTemplate>
                                <asp:TextBox ID="txtBG_ColorName" runat="server"></asp:TextBox>
                            </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="供货商型号" HeaderStyle-HorizontalAlign="Left">
                        <ItemTemplate>
                                <asp:TextBox ID="txtBG_FactoryCode" runat="server"></asp:TextBox>
                            </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="最低售价" HeaderStyle-HorizontalAlign="Left">
                        <ItemTemplate>
                                <asp:TextBox ID="txtBG_LowPrice" runat="server" Columns="5"></asp:TextBox><asp:RangeValidator ID="RangeValidator2" runat="server" ErrorMessage="格式有误" ControlToValidate="txtBG_LowPrice" Display="Dynamic" MaximumValue="10000" MinimumValue="1" Type="Double"></asp:RangeValidator>
                            </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="参考售价" HeaderStyle-HorizontalAlign="Left">
                        <ItemTemplate>
                                <asp:TextBox ID="txtBG_OutPrice" runat="server" Columns="5"></asp:TextBox><asp:RangeValidator ID="RangeValidator1" runat="server" ErrorMessage="格式有误" ControlToValidate="txtBG_OutPrice" Display="Dynamic" MaximumValue="10000" MinimumValue="1" Type="Double"></asp:RangeValidator>
                            </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="库存下限" HeaderStyle-HorizontalAlign="Left">
                        <ItemTemplate>
                                <asp:TextBox ID="txtBG_LowStock" runat="server" Columns="5"></asp:TextBox><asp:RangeValidator ID="RangeValidator3" runat="server" ErrorMessage="格式有误" ControlToValidate="txtBG_LowStock" Display="Dynamic" MaximumValue="100000" MinimumValue="1" Type="Double"></asp:RangeValidator>
                            </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="库存上限" HeaderStyle-HorizontalAlign="Left">
                        <ItemTemplate>
                                <asp:TextBox ID="txtBG_HighStock" runat="server" Columns="5"></asp:TextBox><asp:RangeValidator ID="RangeValidator4" runat="server" ErrorMessage="格式有误" ControlToValidate="txtBG_HighStock" Display="Dynamic" MaximumValue="100000" MinimumValue="1" Type="Double"></asp:RangeValidator>
                            </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="库存报警" HeaderStyle-HorizontalAlign="Left">
                        <ItemTemplate>
                              <asp:RadioButtonList ID="rblBG_StockAlarm" runat="server" 
                                      RepeatDirection="Horizontal">
                                <asp:ListItem Text="是" Value="是"></asp:ListItem>
                                <asp:ListItem Text="否" Value="否" Selected="True"></asp:ListItem>
                            </asp:RadioButtonList>
                            </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            </ContentTemplate>
             <Triggers>
                        <asp:AsyncPostBackTrigger ControlID="linkAdd" EventName="Click" />
                       <asp:AsyncPostBackTrigger ControlID="linkSub" EventName="Click" />              
                        </Triggers>
             </asp:UpdatePanel>
        <div style="padding-top:10px;">
            <asp:LinkButton ID="linkAdd" runat="server" CausesValidation="false" Text="增加一行" onclick="NewRow"></asp:LinkButton>
            <asp:LinkButton ID="linkSub" runat="server" CausesValidation="false" Text="减少一行" onclick="DeleteRow"></asp:LinkButton>
        </div>
                            </td>
                        </tr>
                </table>
            </td>
        </tr>
        <tr>
        <td colspan="4">
               <table width="100%" cellpadding="5px">
                    <tr>
                        <td align="center" colspan="4">
                            <asp:Button ID="btnAdd" runat="server" Text="保存" CssClass="button" OnClick="btnAdd_Click" />
                            <asp:Button ID="btnReturn" CausesValidation="false" 
                                runat="server" Text="返回列表" CssClass="button" onclick="btnReturn_Click" />
                        </td>
                    </tr>
                </table>
        
        </td>
        </tr>
    </table>
</asp:Content>
