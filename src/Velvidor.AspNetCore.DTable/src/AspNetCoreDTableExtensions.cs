/*
 * Wraps table results as JSON action results and gives controllers a ready-made empty table.
 */
using Microsoft.AspNetCore.Mvc;

using Velvidor.AspNetCore.Mvc;

namespace Velvidor;

public static class AspNetCoreDTableExtensions
{
  public static JsonResult ToJsonResult(this DTableResult result) => new(result);

  /// <summary>
  /// The empty table reports draw 1, zero records and an empty data list.
  /// </summary>
  public static IActionResult EmptyTableResult<R>(this IVelvidorController controller) => new DTableResult<R>
  {
    Draw = 1,
    Data = new List<R>(),
    RecordsFiltered = 0,
    RecordsTotal = 0
  }.ToJsonResult();
}

public class IQueryableTableResultExtensions
{

}
