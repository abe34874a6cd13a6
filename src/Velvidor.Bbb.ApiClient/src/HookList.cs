using System.Collections.Generic;

namespace Velvidor.Bbb.ApiClient
{
    /// <summary>Reply of hooks/list: the hooks, an empty list when there are none.</summary>
    public class HookList : BbbData<List<Hook>, EmptyParameter>
    {
        public HookList()
        {
            Name = "velvidor.bbb.hooklist";
        }
    }

    /// <summary>Parameters of hooks/create.</summary>
    public class HookCreate : HooksCreateParameter
    {
        public HookCreate() : base(null)
        {
        }
    }
}
