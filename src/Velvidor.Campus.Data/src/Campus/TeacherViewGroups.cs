/*
 * A teacher with the groups assigned to them: user id, name, surname, coordinator flag and photo,
 * plus Group entities. Name, Surname and PhotoUrl carry TColumn sort paths on User.
 */
using System.Collections.Generic;
using Velvidor.Data;

namespace Velvidor.Campus
{
    public class TeacherViewGroups
    {
        public int UserId { get; set; }

        [TColumn(SortProperty = nameof(User) + "." + nameof(User.Name))]
        public string Name { get; set; }

        [TColumn(SortProperty = nameof(User) + "." + nameof(User.Surname))]
        public string Surname { get; set; }

        public bool Coordinator { get; set; }

        [TColumn(SortProperty = nameof(User) + "." + nameof(User.Name))]
        public string PhotoUrl { get; set; }

        public List<Group> Groups { get; set; }
    }
}
