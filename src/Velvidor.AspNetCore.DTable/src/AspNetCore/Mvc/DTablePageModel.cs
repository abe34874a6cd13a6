/*
 * Page model holding a table request's draw counter, paging, search, column and ordering values.
 * It also holds a search object and the column data taken from the view type.
 */
using System.Text;
using Velvidor.AspNetCore.Mvc;
using Velvidor.DependencyInjection;

namespace Velvidor.AspNetCore.Mvc;
public class DTablePageModel<TPage, TSearch, TView> : VelvidorPageModel<TPage>, ITableRequest<TView>, IDTableRequest
                                                                                where TSearch : ISearch, new()
{

  public DTablePageModel(ILazyServiceProvider serviceProvider) : base(serviceProvider)
  {
    DataModel = default!;
    // Column data comes from TView's type once, at construction.
    ColumnsData = ModelHelper.ModelColumns(typeof(TView));
  }

  public TSearch SearchModel { get; set; } = new();
  public int Draw { get; set; }

  public DTColumn[]? Columns { get; set; }

  public DTOrder[]? Order { get; set; }

  public int Start { get; set; }

  public int Length { get; set; }

  public DTSearch? Search { get; set; }

  public string? SortOrder
  {
    get
    {
      // Uses only the first ordering entry: the Data of the column it indexes, plus " DESC" when
      // descending. For example, column 2 with Data "Name" gives "Name DESC", or just "Name" when
      // ascending. The result is null when Columns or Order is null or Order is empty.
      var value = Columns is null || Order is null or { Length: 0 }
                  ? (string?)null
                  : new StringBuilder()
                    .Append(Columns[Order[0].Column].Data)
                    .Append(Order[0].Dir == DTOrderDir.DESC ? $" {Order[0].Dir}" : string.Empty)
                    .ToString();

      return value;
    }
  }
  public IEnumerable<string>? AdditionalValues { get; set; }

  public IEnumerable<TColumn> ColumnsData { get; set; }

  public string? OrderDefault { get; set; }
  public TView DataModel { get; set; }
}
