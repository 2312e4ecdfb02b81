namespace VTSoft.Utility
{
    /// <summary>Which page of a list to read: PageIndex counts from 1, PageSize rows a page.</summary>
    public class PagerParam
    {
        public int PageIndex { get; set; } = 1;
        public int PageSize { get; set; } = 15;
    }
}
