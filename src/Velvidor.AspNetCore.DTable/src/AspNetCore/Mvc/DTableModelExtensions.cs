/*
 * Answers a table request with JSON. The model prepares its search object, the service runs that
 * search asynchronously, and the result is shaped into table form using the model.
 */
using Microsoft.AspNetCore.Mvc;
using Velvidor.AspNetCore.Mvc;

namespace Velvidor.AspNetCore.Mvc;
public static class DTableModelExtensions
{
  public static async Task<IActionResult> DTableAsync<TSearch, TView>(this ISearchService<TView, TSearch> service, DTableModel<TSearch, TView> model)
                where TSearch : class, ISearch, new()
                where TView : class, new()
  {
    TSearch searchModel = model.PrepareSearch();
    SearchResult<TView>? result = await service.SearchAsync(searchModel);

    return result.ToTable(model).ToJsonResult();
  }
}
