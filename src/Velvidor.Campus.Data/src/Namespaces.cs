// Namespaces that files of this folder import and that hold nothing these files use.
namespace Velvidor.Web.TagHelpers { }
namespace Velvidor.Logo.Bim.Abstraction { }
namespace Velvidor.Logo.Bim.Models { }
namespace Velvidor.Platform { }
namespace Velvidor.Platform.Identity { }
namespace Velvidor.Platform.Models { }
namespace Velvidor.Data.Entities.Website.Models { }
namespace Velvidor.Data.Entities.Uni { }
namespace Velvidor.Data.Entities.Menu { }
namespace Velvidor.Data.Entities.Campus { }
namespace Velvidor.Data.Entities.Campus.Menus { }
namespace Velvidor.Data.Entities.Campus.Models { }
namespace Velvidor.Data.Entities.Calendars { }
