// Namespaces that the campus sync folders import and that hold nothing these files use.
namespace Velvidor.Extensions.Multitenancy { }
namespace Velvidor.Extensions.Multitenancy.Services { }
