/*
 * Empty marker attribute, usable on the same targets as AuditedAttribute.
 */
namespace Velvidor.Auditing
{
    using System;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property)]
    public class DisableAuditingAttribute : Attribute
    {
    }
}
