/*
 * Settable confirmation state: a flag plus an optional confirmer id, name and time.
 */
namespace Velvidor.Auditing;
using System;

public interface IConfirmationAuditedObject
{
    bool IsConfirmed { get; set; }

    int? ConfirmerId { get; set; }
    string ConfirmerName { get; set; }
    DateTime? ConfirmationTime { get; set; }
}
