/*
 * ShowRequestId is false when RequestId is null or empty.
 */
namespace Velvidor.ViewModels;

public class ErrorViewModel
{
    public string RequestId { get; set; }

    public bool ShowRequestId => !string.IsNullOrEmpty(RequestId);
}
