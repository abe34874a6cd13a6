namespace Velvidor.AspNetCore.Mvc;

/// <summary>Marks a controller of the platform (the table helpers extend it).</summary>
public interface IVelvidorController
{
}
