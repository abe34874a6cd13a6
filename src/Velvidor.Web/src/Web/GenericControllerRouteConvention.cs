using Microsoft.AspNetCore.Mvc.ApplicationModels;

namespace Velvidor.Configuration.ApplicationParts;

/// <summary>Names a generic controller after its type argument, so Controller&lt;Course&gt; answers at /Course.</summary>
public class GenericControllerRouteConvention : IControllerModelConvention
{
    public void Apply(ControllerModel controller)
    {
        if (controller.ControllerType.IsGenericType)
            controller.ControllerName = controller.ControllerType.GenericTypeArguments[0].Name;
    }
}
