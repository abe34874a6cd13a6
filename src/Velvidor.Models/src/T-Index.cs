/*
 * Adds batch action and mode selection to a table request. Each subclass must supply BatchTitle.
 */
namespace Velvidor
{
    public interface IBatchIndex
    {
        BatchAction BAction { get; set; }
        BatchMode BMode { get; set; }
    }
    public abstract class TIndex<T> : TableRequest<T>, IBatchIndex
    {
        public BatchAction BAction { get; set; }
        public BatchMode BMode { get; set; }

        public abstract string BatchTitle { get; }
    }
}
