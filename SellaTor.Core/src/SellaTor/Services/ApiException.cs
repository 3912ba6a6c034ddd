/*
 * Wraps an error message with a numeric code, and the code's value decides the login and
 * membership checks.
 */
namespace SellaTor.Services;

public class ApiException(int code, string message) : Exception(message)
{
    public int Code { get; } = code;

    public bool RequiresLogin => Code == 1003;

    public bool RequiresMembership =>
        Code is 402 or 1008;
}

public sealed class ForceUpdateRequiredException()
    : ApiException(1001, global::Localization.StringTable.Text259());
