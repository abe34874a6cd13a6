/*
 * Holds a search type and text together with a list of SearchView items.
 */
using System.Collections.Generic;

namespace Velvidor.Services.Search {
    public class SearchIndex {
        public string SearchType { get; set; }
        public string Search { get; set; }
        public List<SearchView> Items { get; set; }
    }
}
