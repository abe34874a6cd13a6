/*
 * Record search that defaults to page 1, ten items per page and the Any state.
 */
namespace Velvidor.Bbb
{
    public class RecordSearch : SearchBase
    {
        public RecordSearch()
        {
            PageIndex = 1;
            PageSize = 10;
            State = RecordState.Any;
        }

        public RecordState State { get; set; }
    }

   
}
