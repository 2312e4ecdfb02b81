<%@ Page Language="C#" AutoEventWireup="true" Inherits="Module_ProductManage_ProductEdit" CodeBehind="ProductEdit.aspx.cs" MasterPageFile="~/MasterPage.master" Title="Untitled Page" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
 <asp:ScriptManager ID="ScriptManager1" runat="server">
        </asp:ScriptManager>
                <asp:TextBox ID="txtBG_GoodsCode" CssClass="textbox" runat="server"></asp:TextBox>
                </td>
                                                <td>
                                                    商品名称：</td>
                                                <td>
                                                   <asp:TextBox ID="txtBG_GoodsName" CssClass="textbox" runat="server"></asp:TextBox>
                 <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="必填"
                                                        ControlToValidate="txtBG_GoodsName"></asp:RequiredFieldValidator>   
                <asp:TextBox ID="txtSupplierCode" CssClass="textbox" runat="server" 
                    EnableViewState="False" AutoPostBack="True" ontextchanged="txtSupplierCode_TextChanged"></asp:TextBox>
                <a href="#" onclick="PageOpen('../Public/SuppliersListByGoodsAdd.aspx')">
                    <img alt="选择供货商" border="0" src="../../Images/tou.gif" /></a>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ErrorMessage="必填"
                    ControlToValidate="txtSupplierCode"></asp:RequiredFieldValidator>
                <asp:HiddenField ID="HiddenField1" runat="server" Value="" /></td>
                                                <td>
                                                    供货商名称</td>
                                                <td style="width: 221px">
                                                   <asp:TextBox ID="txtBG_SupplierName" CssClass="textbox" runat="server"></asp:TextBox>
                <asp:TextBox ID="txtChenFeng" CssClass="textbox" runat="server"></asp:TextBox></td>
                                                <td>
                                                   有效门幅(幅宽)：</td>
                                                <td>
                                                    <asp:TextBox ID="txtFuKuang"  CssClass="textbox" runat="server"></asp:TextBox>                               
                 <img alt="" src="" runat="server" id="Img1" style=" width:120px;height:140px; " />
                              <asp:HiddenField ID="hifuploader" runat="server" /><asp:FileUpload ID="FileUpload1" runat="server" Width="134px" /><asp:Button ID="btnUpload" runat="server" Text="上传图片" CssClass="button" 
                    onclick="btnUpload_Click" CausesValidation="False" />
                                                     <asp:Button ID="btnDeletePic" runat="server" CssClass="button" Text="删除图片" 
                    onclick="btnDeletePic_Click" CausesValidation="False" />&nbsp;
                                                     <a href="bigpic.aspx?picpath=<%=hifuploader.Value%>" target="_blank">预览</a>
                 <asp:TextBox ID="txtBG_Remarks" TextMode="MultiLine" CssClass="textbox" runat="server" 
                     Height="50" Width="400"></asp:TextBox> 
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                    <ContentTemplate>
                        <asp:GridView ID="ProductList" runat="server" AutoGenerateColumns="False" 
                            Width="100%" OnRowDataBound="ProductListDataBound">
                            <Columns>
                                <asp:TemplateField HeaderText="色别号" HeaderStyle-HorizontalAlign="Left">
                                    <ItemTemplate>
                                        <asp:HiddenField ID="txtID" runat="server" Value='<%#Convert.ToString(Eval("BG_GoodsID"))%>'></asp:HiddenField>
                                   
                                           <asp:TextBox ID="txtBG_ColorID" Text='<%# Convert.ToString(Eval("BG_ColorID"))%>'
                                            ReadOnly="True" runat="server"></asp:TextBox>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="颜色" HeaderStyle-HorizontalAlign="Left">
                                    <ItemTemplate>
                                        <asp:TextBox ID="txtBG_ColorName" Text='<%# Convert.ToString(Eval("BG_ColorName"))%>'
                                    ReadOnly="True" runat="server"></asp:TextBox>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="供货商型号" HeaderStyle-HorizontalAlign="Left">
                                    <ItemTemplate >
                                    <asp:TextBox ID="txtBG_FactoryCode" Text='<%# Eval("BG_FactoryCode")%>' 
                                            runat="server"></asp:TextBox>
                                    </ItemTemplate>
                                </asp:TemplateField>
                           <asp:TemplateField HeaderText="最低售价" HeaderStyle-HorizontalAlign="Left">
                                     <ItemTemplate>
                                   <asp:TextBox ID="txtBG_LowPrice" Columns="5" Text='<%# WebUtility.DecimalToString(Convert.ToDecimal(Eval("BG_LowPrice")))%>' runat="server"></asp:TextBox><asp:RangeValidator runat="server" ErrorMessage="格式有误" ControlToValidate="txtBG_LowPrice" ID="RangeValidator2" Maximumvalue="1000" Minimumvalue="1" Type="Double" Display="Dynamic" />
                </ItemTemplate>
                            <HeaderStyle HorizontalAlign="Left" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="参考售价" HeaderStyle-HorizontalAlign="Left">
                            <ItemTemplate >
                                <asp:TextBox ID="txtBG_OutPrice" runat="server" Columns="5" Text='<%# WebUtility.DecimalToString(Convert.ToDecimal(Eval("BG_OutPrice")))%>'></asp:TextBox><asp:RangeValidator runat="server" ErrorMessage="格式有误" ControlToValidate="txtBG_OutPrice" ID="RangeValidator1" Maximumvalue="10000" Minimumvalue="1" Type="Double" Display="Dynamic" />
                            </ItemTemplate>
                            <HeaderStyle HorizontalAlign="Left" />
                            </asp:TemplateField>
                             <asp:TemplateField HeaderText="库存下限" HeaderStyle-HorizontalAlign="Left">
                            <ItemTemplate >
                                <asp:TextBox ID="txtBG_LowStock" runat="server" Columns="5" Text='<%# WebUtility.DecimalToString(Convert.ToDecimal(Eval("BG_LowStock")))%>'></asp:TextBox><asp:RangeValidator runat="server" ErrorMessage="格式有误" ControlToValidate="txtBG_LowStock" ID="RangeValidator3" Maximumvalue="10000" Minimumvalue="1" Type="Double" Display="Dynamic" />
                            </ItemTemplate>
                            <HeaderStyle HorizontalAlign="Left" />
                            </asp:TemplateField>
                             <asp:TemplateField HeaderText="库存上限" HeaderStyle-HorizontalAlign="Left">
                                     <ItemTemplate>
                                     <asp:TextBox ID="txtBG_HighStock" Columns="5" Text='<%#WebUtility.DecimalToString(Convert.ToDecimal(Eval("BG_HighStock")))%>' runat="server"></asp:TextBox><asp:RangeValidator runat="server" ErrorMessage="格式有误" ControlToValidate="txtBG_HighStock" ID="RangeValidator4" Maximumvalue="10000" Minimumvalue="1" Type="Double" Display="Dynamic" />
                                     </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="库存报警" HeaderStyle-HorizontalAlign="Left">
                            <ItemTemplate >
                                <asp:RadioButtonList ID="rblBG_StockAlarm" runat="server"
                                RepeatDirection="Horizontal">
                                <asp:ListItem Text="是" Value="是"></asp:ListItem>
                                <asp:ListItem Text="否" Value="否" ></asp:ListItem>
                                </asp:RadioButtonList>
                            </ItemTemplate>
                            </asp:TemplateField>
                                <asp:TemplateField>
                                    <ItemTemplate>
                                         <a href="ShowHistoryPrice.aspx?BG_GoodsID=<%# Eval("BG_GoodsID") %>" target="_blank" title="历史参考售价">历史参考售价</a>&nbsp;&nbsp;                                   
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField>
                                    <ItemTemplate>
                                    <a href="DeleteModel.aspx?&BG_GoodsCode=<%=BG_GoodsCode %>&BG_GoodsID=<%# Eval("BG_GoodsID")%>&Key=<%=VTSoft.Utility.WebHelper.SessionKey %>"
                                        onclick="if(!confirm('确定要删除吗?')) return false;if(!confirm('删除商品将删除商品的相关信息, 你确定吗?')) return false;return true;">删除</a>
                                </ItemTemplate>
                                </asp:TemplateField>
                            </Columns>
                        </asp:GridView>
                    </ContentTemplate>
                </asp:UpdatePanel>
                   <table>
                        <tbody>
                            <tr>
                                <td>
                                     <a href='#' onclick="ShowIframe('NewProduct.aspx?BG_GoodsCode=<%=BG_GoodsCode%>')">添加颜色</a></td></tr></tbody></table>
                <asp:Button ID="btnEdit" runat="server" Text="保存" 
                    CssClass="button" onclick="btnEdit_Click" />
                                                    <asp:Button ID="btnReturn" runat="server" Text="返回列表" 
                    CssClass="button" onclick="btnReturn_Click" CausesValidation="False" />   
</asp:Content>
