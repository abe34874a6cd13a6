/*
 * Holds one notification's text and display flags; new instances start dark, non-sticky, typed
 * "success", with a default title and Body left null.
 */
namespace Velvidor;

public class NMessage
{
    public NMessage()
    {
        Title = "Bildirim";
        Type = "success";
        Dark = true;
        Sticky = false;
    }

    public string Type { get; set; }
    public bool Sticky { get; set; }
    public bool Dark { get; set; }
    public string Title { get; set; }
    public string Body { get; set; }
}
