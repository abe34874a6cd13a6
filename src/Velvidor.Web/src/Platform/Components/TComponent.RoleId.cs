namespace Velvidor.Platform.Components;

public abstract partial class TComponent
{
    /// <summary>The role the user works under, kept in the session.</summary>
    public int RoleId => Session.RoleId();
}
