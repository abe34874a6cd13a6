namespace Velvidor.Auditing
{
    /// <summary>An entity that keeps when and by whom it was created.</summary>
    public interface ICreationAuditedObject : IHasCreationTime, IMayHaveCreator
    {
    }

    /// <summary>An entity that keeps its creation and its last modification.</summary>
    public interface IAuditedObject : ICreationAuditedObject, IModificationAuditedObject
    {
    }

    /// <summary>An entity that keeps its creation, last modification and (soft) deletion.</summary>
    public interface IFullAuditedObject : IAuditedObject, IDeletionAuditedObject
    {
    }
}

namespace Velvidor
{
    /// <summary>A record brought in from outside, found again by its import id and key.</summary>
    public interface IImportable : IImportable<int?>
    {
    }
}
