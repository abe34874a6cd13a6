/*
 * Empty type with no members; its instances carry no data.
 */
namespace Velvidor.Data
{
    public class SqlEmptyResult
    {
    }
}
