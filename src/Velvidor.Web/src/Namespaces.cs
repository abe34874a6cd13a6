// Namespaces that files of this folder import and that hold nothing these files use.
namespace Velvidor.Diagnostics.Telemetry.Abstractions { }
namespace Velvidor.Web.TagHelpers.Localization { }
namespace Velvidor.Platform.Models { }
namespace Velvidor.Platform.Abstractions { }
namespace Velvidor.Services.Storage.Abstractions { }
namespace Velvidor.Services.Context.Models { }
namespace Velvidor.Security.Abstractions { }
namespace Velvidor.Web.Extensions { }
namespace Velvidor.Web.Abstractions.Extensions { }
namespace Velvidor.Extensions.Multitenancy { }
