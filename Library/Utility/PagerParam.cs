namespace VTSoft.Utility
{
    /// <summary>Which page of a list to fetch: PageIndex counts from 1, PageSize rows a page.</summary>
    public class PagerParam
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }
}
