<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Module_ProductManage_Default" Title="Untitled Page" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
<asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
    <table width="100%" align="center" class="tableline" cellpadding="0" cellspacing="0" border="0">
        <tr>
            <td class="tdbg">
                <table>
                    <tr>
                        <td style="height: 27px">商品编号：<asp:TextBox ID="txtBG_GoodsCode" runat="server" CssClass="textbox"></asp:TextBox></td>
                        <td style="height: 27px">商品名称：<asp:TextBox ID="txtBG_GoodsName" runat="server" CssClass="textbox"></asp:TextBox> <ajaxToolkit:AutoCompleteExtender ID="AutoCompleteExtender2" runat="server" Enabled="True" ServicePath="AutoComplete.asmx" ServiceMethod="GetGoodsListExpand" TargetControlID="txtBG_GoodsName" MinimumPrefixLength="1" CompletionInterval="500" CompletionSetCount="10"></ajaxToolkit:AutoCompleteExtender></td>
                        <td style="height: 27px">供货商：<asp:TextBox ID="txtBG_SupplierName" runat="server" CssClass="textbox"></asp:TextBox> <ajaxToolkit:AutoCompleteExtender ID="AutoCompleteExtender1" runat="server" Enabled="True" ServicePath="AutoComplete.asmx" ServiceMethod="GetGongYingList" TargetControlID="txtBG_SupplierName" MinimumPrefixLength="1" CompletionInterval="500" CompletionSetCount="10"></ajaxToolkit:AutoCompleteExtender>  </td>
                        <td style="height: 27px">
                            <asp:Button ID="btnSelect" runat="server" Text="筛 选" CssClass="button" OnClick="btnSelect_Click" /></td>
                       <td style="height: 27px">
                           <asp:Button ID="btnAdd" runat="server" Text="添加商品" CssClass="button" OnClick="btnAdd_Click" /></td>
                    </tr>
                </table>
            </td>
        </tr>
        <tr>
            <td class="tdbg">
                <div>
                    <asp:Repeater ID="Repeater1" runat="server">
                        <HeaderTemplate>
                            <table class="top">
                                <thead>
                                    <tr class="title">
                                        <th>商品编号</th>
                                        <th>商品名称</th>
                                        <th>供货商</th>
                                        <th>操作</th>
                                    </tr>
                                </thead>
                                <tbody>
                        </HeaderTemplate>
                        <ItemTemplate>
                                            <tr style="font-weight: normal; font-style: normal; background-color: white; text-decoration: none">
                                                <td>
                    <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("BG_GoodsCode"))) %>
                </td>
                <td>
                    <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("BG_GoodsName"))) %>
                </td>
                <td>
                    <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("BG_SupplierName"))) %>
                </td>
                <td>
                    <a href='ProductEdit.aspx?BG_GoodsCode=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("BG_GoodsCode"))) %>' title="修改">修改</a>&nbsp;&nbsp;
                    <a href='ProductEdit.aspx?Delete=True&BG_GoodsCode=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("BG_GoodsCode"))) %>&Key=<%= VTSoft.Utility.WebHelper.SessionKey %>' title="删除" onclick="if(!confirm('确定要删除吗?')) return false;if(!confirm('删除商品将删除商品的相关信息, 你确定吗?')) return false;return true;">
                        删除</a>&nbsp;&nbsp;
                </td>
                                            </tr>
                                        </ItemTemplate>
                        <FooterTemplate>
                                            </tbody> </table>
                                        </FooterTemplate>
                    </asp:Repeater>
                    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" Width="100%" PageIndexBoxType="TextBox" HorizontalAlign="Right" ShowPageIndexBox="Always" PagingButtonLayoutType="UnorderedList" LastPageText="尾页" FirstPageText="首页" SubmitButtonText="Go" TextAfterPageIndexBox="页" TextBeforePageIndexBox="转到" CurrentPageButtonPosition="Beginning" NextPageText="下一页" PrevPageText="上一页" AlwaysShow="True" ShowCustomInfoSection="Left" CustomInfoHTML="共%PageCount%页，当前为第%CurrentPageIndex%页，总数据%RecordCount%条" LayoutType="Div" CustomInfoTextAlign="Left" PageSize="15" OnPageChanged="AspNetPager1_PageChanged">
              </webdiyer:AspNetPager>
            </td>
        </tr>
    </table>
</asp:Content>
