/*
 * Read-only status exposed three ways: raw byte, typed enum value and description.
 */
namespace Velvidor.Auditing
{
    using System;

    public interface IStatus<TEnum> where TEnum : Enum
    {
        byte Status { get; }
        TEnum StatusEnum { get; }
        string StatusDescription { get; }
    }
}
