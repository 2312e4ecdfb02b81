<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Module_ProductManage_ProductStockAlarm" EnableEventValidation="false" CodeBehind="ProductStockAlarm.aspx.cs" Title="Untitled Page" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
       <table width="100%" align="center" class="tableline" cellpadding="0" cellspacing="0" border="0">
                    
                    <tr>
                        <td class="tdbg">
                            <div>
                             <asp:Repeater ID="Repeater1" runat="server">
                                <HeaderTemplate>
                                    <table class="top">
                                        <thead>
                                            <tr class="title">
                                                <th>编号</th>
                                                <th>名称</th>
                                                <th>色号</th>
                                                <th>颜色</th>
                                                <th>库存</th>
                                                <th>最低库存</th>
                                                <th>最高库存</th>
                                            </tr>
                                        </thead>
                                        <tbody>
                                </HeaderTemplate>
                                <ItemTemplate>
                                            <tr style="font-weight: normal; font-style: normal; background-color: white; text-decoration: none">
                                                <td>
                   <%#HttpUtility.HtmlEncode(Convert.ToString(Eval("BG_GoodsCode")))%>
                </td>
                <td>
                    <%#HttpUtility.HtmlEncode(Convert.ToString(Eval("BG_GoodsName")))%>
                </td>
                 <td>
                    <%#HttpUtility.HtmlEncode(Convert.ToString(Eval("BG_ColorID")))%>
                </td>
                  <td>
                    <%#HttpUtility.HtmlEncode(Convert.ToString(Eval("BG_ColorName")))%>
                </td>
                <td>                   
                    <%#Convert.ToString(GetKuCun(Convert.ToInt32(Eval("BG_GoodsID"))))%>
                </td>
                  <td>
                    <%#Convert.ToString(Eval("BG_LowStock"))%>
                </td>
                   <td>
                    <%#Convert.ToString(Eval("BG_HighStock"))%>
                </td>
                                            </tr>
                                        </ItemTemplate>
                                        <FooterTemplate>
                                            </tbody> </table>
                                        </FooterTemplate>
                                    </asp:Repeater>
                            </div>
                        </td>
                    </tr>
                    <tr>
                        <td nowrap="nowrap">    
                        </td>
                    </tr>
                </table>
</asp:Content>
