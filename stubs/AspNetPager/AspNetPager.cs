// Stand-in for the AspNetPager control (namespace Wuqi.Webdiyer), which NuGet does not serve here.
// It holds only the members the site's code and markup use: it renders page links that post back
// and raises PageChanged with the new CurrentPageIndex.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    public enum PageIndexBoxType { TextBox, DropDownList }
    public enum ShowPageIndexBox { Never, Auto, Always }
    public enum PagingButtonLayoutType { None, UnorderedList, Span }
    public enum PagingButtonPosition { Fixed, Beginning, End, Center }
    public enum ShowCustomInfoSection { Never, Left, Right }
    public enum LayoutType { Div, Table }

    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        public AspNetPager() : base(HtmlTextWriterTag.Div) { }

        public event EventHandler PageChanged;

        private int Get(string key, int dflt) { object o = ViewState[key]; return o == null ? dflt : (int)o; }
        private string Text(string key, string dflt) { object o = ViewState[key]; return o == null ? dflt : (string)o; }

        public int CurrentPageIndex { get { return Get("CurrentPageIndex", 1); } set { ViewState["CurrentPageIndex"] = value; } }
        public int PageSize { get { return Get("PageSize", 10); } set { ViewState["PageSize"] = value; } }
        public int RecordCount { get { return Get("RecordCount", 0); } set { ViewState["RecordCount"] = value; } }
        public int PageCount { get { return RecordCount <= 0 ? 1 : (RecordCount + PageSize - 1) / PageSize; } }

        public string FirstPageText { get { return Text("First", "&lt;&lt;"); } set { ViewState["First"] = value; } }
        public string PrevPageText { get { return Text("Prev", "&lt;"); } set { ViewState["Prev"] = value; } }
        public string NextPageText { get { return Text("Next", "&gt;"); } set { ViewState["Next"] = value; } }
        public string LastPageText { get { return Text("Last", "&gt;&gt;"); } set { ViewState["Last"] = value; } }
        public string CustomInfoHTML { get { return Text("Info", ""); } set { ViewState["Info"] = value; } }
        /// <summary>
        /// From here to LayoutType the properties are only stored, and rendering ignores them. No
        /// page index box, button layout or custom info alignment is drawn, and the pager shows
        /// even with a single page, which the real control hides unless AlwaysShow is set.
        /// </summary>
        public string SubmitButtonText { get; set; }
        public string TextBeforePageIndexBox { get; set; }
        public string TextAfterPageIndexBox { get; set; }
        public bool AlwaysShow { get; set; }
        public HorizontalAlign HorizontalAlign { get; set; }
        public HorizontalAlign CustomInfoTextAlign { get; set; }
        public PageIndexBoxType PageIndexBoxType { get; set; }
        public ShowPageIndexBox ShowPageIndexBox { get; set; }
        public PagingButtonLayoutType PagingButtonLayoutType { get; set; }
        public PagingButtonPosition CurrentPageButtonPosition { get; set; }
        public ShowCustomInfoSection ShowCustomInfoSection { get; set; }
        public LayoutType LayoutType { get; set; }

        public void RaisePostBackEvent(string eventArgument)
        {
            int page;
            if (!int.TryParse(eventArgument, out page)) return;
            CurrentPageIndex = Math.Max(1, Math.Min(page, PageCount));
            if (PageChanged != null) PageChanged(this, EventArgs.Empty);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int current = CurrentPageIndex, count = PageCount;
            if (CustomInfoHTML != "")
                writer.Write("<span class=\"pagerinfo\">" + CustomInfoHTML.Replace("%PageCount%", count.ToString())
                    .Replace("%CurrentPageIndex%", current.ToString()).Replace("%RecordCount%", RecordCount.ToString()) + "</span> ");
            Link(writer, FirstPageText, 1, current > 1);
            Link(writer, PrevPageText, current - 1, current > 1);
            for (int i = 1; i <= count; i++)
                Link(writer, i.ToString(), i, i != current);
            Link(writer, NextPageText, current + 1, current < count);
            Link(writer, LastPageText, count, current < count);
        }

        private void Link(HtmlTextWriter writer, string text, int page, bool enabled)
        {
            if (enabled)
                writer.Write("<a href=\"javascript:" + Page.ClientScript.GetPostBackEventReference(this, page.ToString()) + "\">" + text + "</a> ");
            else
                writer.Write("<span>" + text + "</span> ");
        }
    }
}
