/*
 * Keeps each user's search history, scoped to the current company and user. List returns the
 * newest five entries, labelled with the "User" search type. Add stores a new entry and returns
 * its SearchId. Delete removes an entry only when it belongs to the caller. Add and Delete catch
 * every exception, log it with the search text or id, and report it in the returned result rather
 * than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velvidor.Data;
using Velvidor.Services.Search;
using Velvidor.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Velvidor.Services.Search
{
    public class SearchService : DataService<SearchService>, ISearchService
    {
        public SearchService(TenantServices<SearchService> services, TDb db) : base(services, db) { }
        public Velvidor.Services.Search.SearchIndex List()
        {
            var result = new Velvidor.Services.Search.SearchIndex();

            result.SearchType = "User";
            var items = Db.UserSearch.Where(s => s.CompanyId == this.CompanyId && s.UserId == this.UserId)
                    .OrderByDescending(s => s.Date)
                    .Select(s => new Velvidor.Services.Search.SearchView()
                    {
                        SearchType = s.SearchType,
                        Search = s.Search,
                        Date = s.Date,
                        UserId = s.UserId,
                        SearchId = s.SearchId,
                        Mode = s.Mode,
                        ResultCount = s.ResultCount,
                        ResultTitle = s.ResultTitle
                    });

            // Take runs on the date-descending query, so only the five most recent rows are read;
            // fewer rows give a shorter list.
            result.Items = items.Take(5).ToList();
            return result;
        }

        public TResult<int?> Add(string SearchType, string Search)
        {
            var result = new TResult<int?>();

            try
            {
                // UserId.Value needs a signed-in user; with a null UserId it throws, and the catch
                // turns that into an error result.
                var userSearch = new UserSearch()
                {
                    Date = DateTime.Now,
                    Mode = 1,
                    Search = Search,
                    SearchType = SearchType,
                    UserId = this.UserId.Value,
                    CompanyId = this.CompanyId,
                    ResultCount = 0
                };
                Db.UserSearch.Add(userSearch);
                Db.SaveChanges();

                // The key is read only after SaveChanges, so a key the store generates has already
                // been filled in.
                result.Data = userSearch.SearchId;
            }
            catch (Exception ex)
            {
                result.SetError(ex);
                Logger.LogError(ex, "velvidor.search.add.error:{0}", Search);
            }

            return result;
        }

        public TResult Delete(int SearchId)
        {
            var result = new TResult();

            try
            {
                // The company and user conditions make another user's SearchId look the same as a
                // missing one: "not found", with nothing deleted.
                var userSearch = Db.UserSearch.FirstOrDefault(t => t.SearchId == SearchId && t.CompanyId == this.CompanyId && t.UserId == this.UserId);
                if (userSearch != null)
                {
                    Db.UserSearch.Remove(userSearch);
                    Db.SaveChanges();

                    result.Set(true, "Kayıt silindi");
                }
                else
                {
                    result.Set(false, "Kayıt bulunamadı !");
                }

            }
            catch (Exception ex)
            {
                result.SetError(ex);
                Logger.LogError(ex, "velvidor.search.delete.error:{0}", SearchId);
            }

            return result;
        }
    }
}
