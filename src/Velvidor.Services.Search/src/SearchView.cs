/*
 * Carries one search entry's type, text, user, date, id, mode and result count and title, and
 * derives an icon name from its type.
 */
using System;

namespace Velvidor.Services.Search {
    public class SearchView {
        public string SearchType { get; set; }

        /// <summary>
        /// Matches the type by exact, case-sensitive string, so "Exam" gives "edit" but "exam"
        /// gives "user"; any other value, including null, falls back to "user".
        /// </summary>
        public string Icon {
            get { return SearchType switch {
                    "User"          => "user",
                    "Course"        => "book",
                    "Exam"          => "edit",
                    "VClass"        => "users",
                    "Content"       => "paste",
                    "Assignment"    => "briefcase",
                    _ => "user"
                };
            }
        }

        public string Search { get; set; }
        public int UserId { get; set; }
        public DateTime Date { get; set; }
        public int SearchId { get; set; }
        public int Mode { get; set; }
        public int ResultCount { get; set; }
        public string ResultTitle { get; set; }
    }
}
