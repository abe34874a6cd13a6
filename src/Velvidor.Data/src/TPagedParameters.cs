/*
 * Paging input that defaults to page 1 with 10 items; setting PageSize above 50 stores 50, so 80
 * becomes 50.
 */
namespace Velvidor.Data
{
    public class TPagedParameters
    {
        const int maxPageSize = 50;
        public int PageNumber { get; set; } = 1;

        private int _pageSize = 10;

        public int PageSize
        {
            get { return _pageSize; }
            set { _pageSize = (value > maxPageSize) ? maxPageSize : value; }
        }
    }
}
