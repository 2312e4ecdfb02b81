<%@ Page Language="C#" AutoEventWireup="true" Title="选择供货商" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>选择供货商</title>
    <link rel="stylesheet" type="text/css" href="../../Css/base.css" />
    <script type="text/javascript">
        // Puts the supplier's code in the opening page's supplier code box, whose change looks the supplier up.
        function pick(code) {
            var inputs = window.opener ? window.opener.document.getElementsByTagName('input') : [];
            for (var i = 0; i < inputs.length; i++) {
                if (/txtSupplierCode$/.test(inputs[i].id)) {
                    inputs[i].value = code;
                    if (inputs[i].onchange) inputs[i].onchange();
                }
            }
            window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="gvList" runat="server" DataSourceID="odsList" AutoGenerateColumns="false" CssClass="list" EmptyDataText="没有供货商">
            <Columns>
                <asp:BoundField HeaderText="供货商编码" DataField="BS_SupplierCode" />
                <asp:BoundField HeaderText="供货商名称" DataField="BS_SupplierName" />
                <asp:TemplateField>
                    <ItemTemplate>
                        <a href="#" onclick="pick('<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("BS_SupplierCode")))) %>');return false;">选择</a>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:ObjectDataSource ID="odsList" runat="server" TypeName="Library.BLL.B_SuppliersBus" SelectMethod="GetList">
            <SelectParameters>
                <asp:Parameter Name="top" Type="Int32" DefaultValue="0" />
                <asp:Parameter Name="strWhere" DefaultValue="" />
                <asp:Parameter Name="orderBy" DefaultValue="BS_SupplierCode" />
            </SelectParameters>
        </asp:ObjectDataSource>
    </form>
</body>
</html>
