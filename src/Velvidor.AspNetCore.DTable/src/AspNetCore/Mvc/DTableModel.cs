/*
 * Holds a table request together with a TSearch object that is created empty and passed to
 * PrepareSearch before being returned.
 */
namespace Velvidor.AspNetCore.Mvc;

public class DTableModel<TSearch, TView> : DTableRequest<TView> where TSearch : ISearch, new()
{
  public DTableModel()
  {
    SearchModel = new TSearch();
  }

  public TSearch PrepareSearch()
  {
    this.PrepareSearch(SearchModel);
    return SearchModel;
  }

  public TSearch SearchModel { get; set; }
}
