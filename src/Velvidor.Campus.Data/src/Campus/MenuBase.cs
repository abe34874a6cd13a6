namespace Velvidor
{
    /// <summary>A page model that carries its submenu: which menu, which items pass, how their urls are filled.</summary>
    public interface IMenuBase
    {
        bool Loaded { get; set; }
        int SubMenuId { get; }
        List<SMenuItemView> MenuItems { get; set; }
        bool Filter(SMenuItemView item);
        string UrlFormat(string url);
        void Apply(SMenuItemView item);
    }

    /// <summary>Base of the page models with a submenu; Mode names the page, whose menu item becomes Current.</summary>
    public abstract class MenuBase : IMenuBase
    {
        public virtual string Mode => null;
        public virtual int SubMenuId => 0;
        public bool Loaded { get; set; }
        public List<SMenuItemView> MenuItems { get; set; } = new();
        public SMenuItemView Current { get; set; }
        public virtual bool Filter(SMenuItemView item) => true;
        public virtual string UrlFormat(string url) => url;
        public virtual void Apply(SMenuItemView item)
        {
            if (item.Name == Mode) Current = item;
        }
    }

    /// <summary>A table page model with a submenu.</summary>
    public abstract class MenuTable<T> : TableRequest<T>, IMenuBase
    {
        public virtual string Mode => null;
        public virtual int SubMenuId => 0;
        public bool Loaded { get; set; }
        public List<SMenuItemView> MenuItems { get; set; } = new();
        public SMenuItemView Current { get; set; }
        public virtual bool Filter(SMenuItemView item) => true;
        public virtual string UrlFormat(string url) => url;
        public virtual void Apply(SMenuItemView item)
        {
            if (item.Name == Mode) Current = item;
        }
    }
}
