/*
 * Carries a request id to an error view; ShowRequestId is false when the id is null or empty.
 */
namespace belmerel.Models;

public class ErrorViewModel
{
    public string? RequestId { get; set; }

    public bool ShowRequestId => !string.IsNullOrEmpty(RequestId);
}
