namespace VTSoft.Utility
{
    /// <summary>The page a paged list asks for: its number (from 1) and its size.</summary>
    public class PagerParam
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }
}
