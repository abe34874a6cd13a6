/*
 * Lists the states of a task run. Each member carries a display Description and a UI colour, which
 * TaskResultView reads to build its status badge.
 */
using System.ComponentModel;
using Velvidor.UI;

namespace Velvidor;

public enum TaskStatus
{
    /// <summary>
    /// Pending is 0, the value an uninitialised TaskStatus takes.
    /// </summary>
    [Description("Bekliyor")][TColor(UI.Color.warning)]
    Pending = 0,
    [Description("Çalışıyor")][TColor(UI.Color.primary)]
    Running = 1,
    [Description("Tamamlandı")][TColor(UI.Color.success)]
    Completed = 2,
    [Description("Hata")][TColor(UI.Color.danger)]
    Error = 3,
    [Description("Uyarı")][TColor(UI.Color.dark_warning)]
    Warning = 4
}
