// Namespaces that files of this folder import and that hold nothing these files use.
namespace Velvidor.Extensions.Multitenancy { }
namespace Velvidor.Extensions.Jobs { }
namespace Velvidor.Extensions.Logging { }
namespace Velvidor.Web.Mvc { }
namespace Velvidor.Web.DataTable { }
namespace Velvidor.Data.DataTable { }
namespace Velvidor.Data.Models { }
namespace Velvidor.Diagnostics.Telemetry { }
namespace Velvidor.Live.Manage.Services { }
namespace Velvidor.Live.Bbb.Extensions { }
namespace Velvidor.Bbb.Api { }
namespace Velvidor.Bbb.Client.Models { }
namespace Velvidor.Bbb.Models.ApiClient { }
namespace Velvidor.Bbb.Services { }
// Imported by the views (_ViewImports, Server/Logs).
namespace Velvidor.Web.Extensions { }
namespace Velvidor.Platform.Models { }
namespace Velvidor.Platform.Data { }
namespace Velvidor.Platform.Extensions { }
namespace Velvidor.Platform.ViewModels { }
namespace Velvidor.Services.Storage.Abstractions { }
namespace Velvidor.Live.Manage.TagHelpers { }
namespace Velvidor.Bbb.Meeting.Models { }
namespace Velvidor.Notifications { }
namespace Velvidor.Widgets { }
