// Stand-in for AjaxControlToolkit's AutoCompleteExtender, which NuGet does not serve here. It holds only
// the members the site's code and markup use: as the user types in the target text box it posts
// {prefixText, count} to the script service ServicePath/ServiceMethod and offers the string[] it
// returns as the box's suggestions.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class AutoCompleteExtender : Control
    {
        public bool Enabled { get; set; } = true;
        public string ServicePath { get; set; }
        public string ServiceMethod { get; set; }
        public string TargetControlID { get; set; }
        public int MinimumPrefixLength { get; set; } = 3;
        public int CompletionInterval { get; set; } = 1000;
        public int CompletionSetCount { get; set; } = 10;

        protected override void Render(HtmlTextWriter writer)
        {
            if (!Enabled) return;
            Control target = NamingContainer.FindControl(TargetControlID);
            if (target == null) return;
            string list = ClientID + "_list";
            string url = ResolveClientUrl(ServicePath) + "/" + ServiceMethod;
            writer.Write("<datalist id=\"" + list + "\"></datalist><script type=\"text/javascript\">(function(){"
                + "var box=document.getElementById('" + target.ClientID + "'),list=document.getElementById('" + list + "'),timer;"
                + "box.setAttribute('list','" + list + "');box.setAttribute('autocomplete','off');"
                + "box.addEventListener('input',function(){clearTimeout(timer);if(box.value.length<" + MinimumPrefixLength + ")return;"
                + "timer=setTimeout(function(){var x=new XMLHttpRequest();x.open('POST','" + url + "');"
                + "x.setRequestHeader('Content-Type','application/json; charset=utf-8');"
                + "x.onload=function(){if(x.status!=200)return;var d=JSON.parse(x.responseText).d||[];list.innerHTML='';"
                + "d.forEach(function(s){var o=document.createElement('option');o.value=s;list.appendChild(o);});};"
                + "x.send(JSON.stringify({prefixText:box.value,count:" + CompletionSetCount + "}));}," + CompletionInterval + ");});})();</script>");
        }
    }
}
