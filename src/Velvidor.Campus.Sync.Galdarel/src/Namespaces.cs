// Namespaces that files of this folder import and that hold nothing these files use.
namespace Velvidor.Extensions.Multitenancy { }
