namespace ASP {
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class module_productmanage_default_aspx : global::Module_ProductManage_Default, System.Web.IHttpHandler {
        private static bool @__initialized;

        private static object @__stringResource;

        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public module_productmanage_default_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Module/ProductManage/Default.aspx";
            if ((global::ASP.module_productmanage_default_aspx.@__initialized == false)) {
                global::ASP.module_productmanage_default_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[4];
                dependencies[0] = "~/Module/ProductManage/Default.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/Module/ProductManage/Default.aspx.cs";
                global::ASP.module_productmanage_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.module_productmanage_default_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.ScriptManager @__BuildControlScriptManager1() {
            global::System.Web.UI.ScriptManager @__ctrl;
            @__ctrl = new global::System.Web.UI.ScriptManager();
            this.ScriptManager1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "ScriptManager1";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtBG_GoodsCode() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtBG_GoodsCode = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtBG_GoodsCode";
            @__ctrl.CssClass = "textbox";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtBG_GoodsName() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtBG_GoodsName = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtBG_GoodsName";
            @__ctrl.CssClass = "textbox";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::AjaxControlToolkit.AutoCompleteExtender @__BuildControlAutoCompleteExtender2() {
            global::AjaxControlToolkit.AutoCompleteExtender @__ctrl;
            @__ctrl = new global::AjaxControlToolkit.AutoCompleteExtender();
            this.AutoCompleteExtender2 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "AutoCompleteExtender2";
            @__ctrl.Enabled = true;
            @__ctrl.ServicePath = "AutoComplete.asmx";
            @__ctrl.ServiceMethod = "GetGoodsListExpand";
            @__ctrl.TargetControlID = "txtBG_GoodsName";
            @__ctrl.MinimumPrefixLength = 1;
            @__ctrl.CompletionInterval = 500;
            @__ctrl.CompletionSetCount = 10;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtBG_SupplierName() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtBG_SupplierName = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtBG_SupplierName";
            @__ctrl.CssClass = "textbox";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::AjaxControlToolkit.AutoCompleteExtender @__BuildControlAutoCompleteExtender1() {
            global::AjaxControlToolkit.AutoCompleteExtender @__ctrl;
            @__ctrl = new global::AjaxControlToolkit.AutoCompleteExtender();
            this.AutoCompleteExtender1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "AutoCompleteExtender1";
            @__ctrl.Enabled = true;
            @__ctrl.ServicePath = "AutoComplete.asmx";
            @__ctrl.ServiceMethod = "GetGongYingList";
            @__ctrl.TargetControlID = "txtBG_SupplierName";
            @__ctrl.MinimumPrefixLength = 1;
            @__ctrl.CompletionInterval = 500;
            @__ctrl.CompletionSetCount = 10;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlbtnSelect() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnSelect = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnSelect";
            @__ctrl.Text = "筛 选";
            @__ctrl.CssClass = "button";
            @__ctrl.Click += new global::System.EventHandler(this.btnSelect_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlbtnAdd() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnAdd = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAdd";
            @__ctrl.Text = "添加商品";
            @__ctrl.CssClass = "button";
            @__ctrl.Click += new global::System.EventHandler(this.btnAdd_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control2(global::System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(11764, 1298, false));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.DataBoundLiteralControl @__BuildControl__control4() {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.DataBoundLiteralControl(6, 5);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, @"
                                            <tr style=""font-weight: normal; font-style: normal; background-color: white; text-decoration: none"">
                                                <td>
                    ");
            @__ctrl.SetStaticString(1, @"
                </td>
                <td>
                    ");
            @__ctrl.SetStaticString(2, @"
                </td>
                <td>
                    ");
            @__ctrl.SetStaticString(3, @"
                </td>
                <td>
                    <a href='ProductEdit.aspx?BG_GoodsCode=");
            @__ctrl.SetStaticString(4, @"' title=""修改"">修改</a>&nbsp;&nbsp;
                    <a href='ProductEdit.aspx?Delete=True&BG_GoodsCode=");
            @__ctrl.SetStaticString(5, @"' title=""删除"" onclick=""if(!confirm('确定要删除吗?')) return false;if(!confirm('删除商品将删除商品的相关信息, 你确定吗?')) return false;return true;"">
                        删除</a>&nbsp;&nbsp;
                </td>
                                            </tr>
                                        ");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control4);
            return @__ctrl;
        }
        
        public void @__DataBind__control4(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            global::System.Web.UI.WebControls.RepeaterItem Container;
            Container = ((global::System.Web.UI.WebControls.RepeaterItem)(((global::System.Web.UI.Control)(@__ctrl)).BindingContainer));
            @__ctrl.SetDataBoundString(0, @__EncodeBoundText(this.Eval("BG_GoodsCode")));
            @__ctrl.SetDataBoundString(1, @__EncodeBoundText(this.Eval("BG_GoodsName")));
            @__ctrl.SetDataBoundString(2, @__EncodeBoundText(this.Eval("BG_SupplierName")));
            @__ctrl.SetDataBoundString(3, @__EncodeBoundText(this.Eval("BG_GoodsCode")));
            @__ctrl.SetDataBoundString(4, @__EncodeBoundText(this.Eval("BG_GoodsCode")));
        }
        
        private static string @__EncodeBoundText(object value) {
            string text = global::System.Convert.ToString(value, global::System.Globalization.CultureInfo.CurrentCulture);
            return global::System.Web.HttpUtility.HtmlEncode(text).Replace("'", "&#39;");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control3(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control4();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control5(global::System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
                                            </tbody> </table>
                                        "));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Repeater @__BuildControlRepeater1() {
            global::System.Web.UI.WebControls.Repeater @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Repeater();
            this.Repeater1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.HeaderTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control2));
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control3));
            @__ctrl.FooterTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control5));
            @__ctrl.ID = "Repeater1";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Wuqi.Webdiyer.AspNetPager @__BuildControlAspNetPager1() {
            global::Wuqi.Webdiyer.AspNetPager @__ctrl;
            @__ctrl = new global::Wuqi.Webdiyer.AspNetPager();
            this.AspNetPager1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "AspNetPager1";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.PageIndexBoxType = Wuqi.Webdiyer.PageIndexBoxType.TextBox;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
            @__ctrl.ShowPageIndexBox = Wuqi.Webdiyer.ShowPageIndexBox.Always;
            @__ctrl.PagingButtonLayoutType = Wuqi.Webdiyer.PagingButtonLayoutType.UnorderedList;
            @__ctrl.LastPageText = "尾页";
            @__ctrl.FirstPageText = "首页";
            @__ctrl.SubmitButtonText = "Go";
            @__ctrl.TextAfterPageIndexBox = "页";
            @__ctrl.TextBeforePageIndexBox = "转到";
            @__ctrl.CurrentPageButtonPosition = Wuqi.Webdiyer.PagingButtonPosition.Beginning;
            @__ctrl.NextPageText = "下一页";
            @__ctrl.PrevPageText = "上一页";
            @__ctrl.AlwaysShow = true;
            @__ctrl.ShowCustomInfoSection = Wuqi.Webdiyer.ShowCustomInfoSection.Left;
            @__ctrl.CustomInfoHTML = "共%PageCount%页，当前为第%CurrentPageIndex%页，总数据%RecordCount%条";
            @__ctrl.LayoutType = Wuqi.Webdiyer.LayoutType.Div;
            @__ctrl.CustomInfoTextAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            @__ctrl.PageSize = 15;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
              "));
            @__ctrl.PageChanged += new System.EventHandler(this.AspNetPager1_PageChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Content1控件。
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            global::System.Web.UI.ScriptManager @__ctrl1;
            @__ctrl1 = this.@__BuildControlScriptManager1();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(13062, 2025, false));
            global::System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControltxtBG_GoodsCode();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(15087, 280, false));
            global::System.Web.UI.WebControls.TextBox @__ctrl3;
            @__ctrl3 = this.@__BuildControltxtBG_GoodsName();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" "));
            global::AjaxControlToolkit.AutoCompleteExtender @__ctrl4;
            @__ctrl4 = this.@__BuildControlAutoCompleteExtender2();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(15367, 302, false));
            global::System.Web.UI.WebControls.TextBox @__ctrl5;
            @__ctrl5 = this.@__BuildControltxtBG_SupplierName();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" "));
            global::AjaxControlToolkit.AutoCompleteExtender @__ctrl6;
            @__ctrl6 = this.@__BuildControlAutoCompleteExtender1();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("  </td>\r\n                                                <td style=\"height: 27px\">\r\n                                                    "));
            global::System.Web.UI.WebControls.Button @__ctrl7;
            @__ctrl7 = this.@__BuildControlbtnSelect();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                       <td style=\"height: 27px\">\r\n                                                   "));
            global::System.Web.UI.WebControls.Button @__ctrl8;
            @__ctrl8 = this.@__BuildControlbtnAdd();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(15669, 384, true));
            global::System.Web.UI.WebControls.Repeater @__ctrl9;
            @__ctrl9 = this.@__BuildControlRepeater1();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            global::Wuqi.Webdiyer.AspNetPager @__ctrl10;
            @__ctrl10 = this.@__BuildControlAspNetPager1();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(16053, 815, true));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.module_productmanage_default_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/MasterPage.master";
            @__ctrl.Title = "Untitled Page";
            this.InitializeCulture();
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.module_productmanage_default_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.module_productmanage_default_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 69704558;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
