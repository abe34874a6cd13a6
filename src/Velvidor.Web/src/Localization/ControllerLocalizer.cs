using Microsoft.Extensions.Localization;

namespace Velvidor.Extensions.Localization.Abstractions
{
    /// <summary>The texts of controller T.</summary>
    public interface IControllerLocalizer<T> : IStringLocalizer<T>
    {
    }
}

namespace Velvidor.Extensions.Localization
{
    /// <summary>The texts of controller T, from the registered localizer factory.</summary>
    public class ControllerLocalizer<T> : StringLocalizer<T>, Abstractions.IControllerLocalizer<T>
    {
        public ControllerLocalizer(IStringLocalizerFactory factory) : base(factory) { }
    }
}
