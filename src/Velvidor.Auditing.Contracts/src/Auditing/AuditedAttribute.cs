/*
 * Marker attribute with no members, applicable to classes, methods and properties.
 */
namespace Velvidor.Auditing
{
    using System;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property)]
    public class AuditedAttribute : Attribute
    {
    }
}
