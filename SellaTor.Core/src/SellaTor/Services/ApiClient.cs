/*
 * Sends POST requests to a remote API for the app: each public method builds a parameter
 * dictionary, and PostAsync serializes it to JSON, encrypts it with _crypto and wraps it as a
 * secretData field. CreateRequest adds the stored token and fixed headers. SendAsync applies a
 * per-call timeout, decrypts the reply's secretData and checks its code, msg and data fields
 * before deserializing data. Login and refresh store the returned token in _settings, which later
 * requests read when they are built. A 1001 code marks a forced update in _updates and throws.
 */
using System.Net.Http;
using System.Text;
using System.Text.Json;
using SellaTor.Models;

namespace SellaTor.Services;

/// <summary>
/// Holds one HttpClient whose BaseAddress is set in the constructor, so relative paths such as
/// "v4/analyze" resolve against it.
/// </summary>
public sealed class ApiClient
{
    /// <summary>
    /// Used only when SELLATOR_API_URL is unset or empty; the trailing slash makes relative paths
    /// append to the URL instead of replacing its last segment.
    /// </summary>
    private const string BaseUrl = "https://api.service.example/";
    private readonly HttpClient _httpClient;
    private readonly AesGcmService _crypto;
    private readonly AppSettingsService _settings;
    private readonly AppUpdateStore _updates;
    /// <summary>
    /// Case-insensitive matching lets reply fields bind to model properties regardless of letter
    /// case; the same options are also passed when serializing request parameters.
    /// </summary>
    private readonly JsonSerializerOptions _jsonOptions = new() { PropertyNameCaseInsensitive = true };

    /// <summary>
    /// A passed-in HttpClient has its BaseAddress overwritten here, which HttpClient only allows
    /// before it has sent its first request.
    /// </summary>
    public ApiClient(AppSettingsService settings, HttpClient? httpClient = null, AppUpdateStore? updates = null)
    {
        _settings = settings;
        _updates = updates ?? AppUpdateStore.Shared;
        _crypto = new AesGcmService("<encryption-passphrase>");
        _httpClient = httpClient ?? new HttpClient();
        // SELLATOR_API_URL points the client at another API host, such as the stand-in server.
        _httpClient.BaseAddress = new Uri(Environment.GetEnvironmentVariable("SELLATOR_API_URL") is { Length: > 0 } url ? url : BaseUrl);
    }

    public async Task<AnalyzeResult> AnalyzeAsync(string link, string countryCode = "", CancellationToken cancellationToken = default)
    {
        // The link is always sent, but country_code is added only when it is not blank, so "" or "
        // " leaves it out.
        var parameters = new Dictionary<string, object>
        {
            ["link"] = link
        };
        if (!string.IsNullOrWhiteSpace(countryCode))
        {
            parameters["country_code"] = countryCode;
        }

        // Analysis gets a 60-second timeout; every other call here uses 10 seconds.
        var result = await PostAsync<AnalyzeResult>("v4/analyze", parameters, TimeSpan.FromSeconds(60), cancellationToken);
        // Callers can iterate the result without null checks: a missing list becomes empty and
        // null items are dropped, e.g. [r1, null, r2] becomes [r1, r2].
        result.Resources ??= new List<ResourceData>();
        result.Resources = result.Resources.Where(resource => resource != null).ToList();
        foreach (var resource in result.Resources)
        {
            resource.Formats ??= new List<MediaFormat>();
            resource.Entries ??= new List<MediaFormat>();
            resource.Formats = resource.Formats.Where(format => format != null).ToList();
            resource.Entries = resource.Entries.Where(format => format != null).ToList();
            // Both lists are filtered before Concat, so every remaining format gets empty strings
            // and an empty header map in place of nulls.
            foreach (var format in resource.Formats.Concat(resource.Entries))
            {
                format.Format ??= string.Empty;
                format.FormatId ??= string.Empty;
                format.FormatNote ??= string.Empty;
                format.Resolution ??= string.Empty;
                format.VideoCodec ??= string.Empty;
                format.AudioCodec ??= string.Empty;
                format.Url ??= string.Empty;
                format.Extension ??= string.Empty;
                format.UrlProtocol ??= string.Empty;
                format.MediaType ??= string.Empty;
                format.HttpHeaders ??= new Dictionary<string, string>();
            }
        }
        return result;
    }

    public Task SendCodeAsync(string account, CancellationToken cancellationToken = default)
    {
        // Throws ApiException before any network call when the account normalizes to an empty
        // string.
        var normalizedAccount = NormalizeLoginAccount(account);
        return PostAsync<object?>(
            "v3/send-code",
            new Dictionary<string, object>
            {
                ["account"] = normalizedAccount
            },
            TimeSpan.FromSeconds(10),
            cancellationToken);
    }

    public async Task<LoginResult> LoginAsync(string account, string code, CancellationToken cancellationToken = default)
    {
        var normalizedAccount = NormalizeLoginAccount(account);
        // A blank code is rejected locally with 1000004, the same code used for a missing account
        // or token.
        if (string.IsNullOrWhiteSpace(code))
        {
            throw new ApiException(
                1000004,
                LocalizationService.Text("请输入验证码。", "Enter the verification code."));
        }

        var result = await PostAsync<LoginResult>(
            "v3/email-login",
            new Dictionary<string, object>
            {
                ["account"] = normalizedAccount,
                ["code"] = code
            },
            TimeSpan.FromSeconds(10),
            cancellationToken);
        // A cancellation that arrives after the reply still stops the token from being stored.
        cancellationToken.ThrowIfCancellationRequested();

        // Whitespace is trimmed, and a null or all-blank token counts as a failed login instead of
        // being saved.
        var token = result.Token?.Trim() ?? string.Empty;
        if (token.Length == 0)
        {
            throw new ApiException(
                1000004,
                LocalizationService.Text("登录响应未包含有效令牌。", "The login response did not include a valid token."));
        }

        result.Token = token;
        // From here on, CreateRequest sends this token as the authorization header.
        _settings.Token = token;
        return result;
    }

    private static string NormalizeLoginAccount(string account)
    {
        var normalized = VerificationLoginSession.NormalizeAccount(account);
        if (normalized.Length == 0)
        {
            throw new ApiException(
                1000004,
                LocalizationService.Text("请输入邮箱或手机号。", "Enter your email or phone number."));
        }
        return normalized;
    }

    public async Task<LoginResult> RefreshTokenAsync(CancellationToken cancellationToken = default)
    {
        // The body is empty, so the session is identified only by the authorization header
        // carrying the current token.
        var result = await PostAsync<LoginResult>("v3/refresh-token", cancellationToken);
        var token = result.Token?.Trim() ?? string.Empty;
        if (string.IsNullOrWhiteSpace(token))
        {
            throw new ApiException(
                1000004,
                "The refresh response did not include a token.");
        }
        result.Token = token;
        _settings.Token = token;
        return result;
    }

    public Task<UserInfo> GetUserInfoAsync(CancellationToken cancellationToken = default)
    {
        return PostAsync<UserInfo>("v3/member-query", cancellationToken);
    }

    public async Task<UpdateInfo> CheckUpdateAsync(CancellationToken cancellationToken = default)
    {
        var version = await PostAsync<UpdateInfo>("v3/check-version", cancellationToken);
        // The store is updated before the result is returned, so update state changes even if the
        // caller ignores the value.
        _updates.ApplyVersionResult(version);
        return version;
    }

    public Task<List<AnalyzeRecord>> GetRecordsAsync(int pageSize, int pageNumber, CancellationToken cancellationToken = default)
    {
        return PostAsync<List<AnalyzeRecord>>(
            "v3/analyze-records/get",
            new Dictionary<string, object>
            {
                ["pageSize"] = pageSize,
                ["pageNumber"] = pageNumber
            },
            TimeSpan.FromSeconds(10),
            cancellationToken);
    }

    /// <summary>
    /// The ids sequence is enumerated once, while the parameters are serialized.
    /// </summary>
    public Task DeleteRecordsAsync(IEnumerable<int> ids, CancellationToken cancellationToken = default)
    {
        return PostAsync<object?>(
            "v3/analyze-records/delete",
            new Dictionary<string, object>
            {
                ["ids"] = ids
            },
            TimeSpan.FromSeconds(10),
            cancellationToken);
    }

    /// <summary>
    /// Parameters never travel in clear: the JSON is encrypted and sent as the single secretData
    /// string. A null dictionary serializes to the JSON text null before encryption.
    /// </summary>
    private async Task<T> PostAsync<T>(string path, Dictionary<string, object>? parameters, TimeSpan timeout, CancellationToken cancellationToken)
    {
        var plainParametersText = JsonSerializer.Serialize(parameters, _jsonOptions);
        var encryptedText = _crypto.Encrypt(plainParametersText);
        var outerObject = new Dictionary<string, string> { ["secretData"] = encryptedText };
        var outerRequestText = JsonSerializer.Serialize(outerObject);
        using var request = CreateRequest(path, new StringContent(outerRequestText, Encoding.UTF8, "application/json"));
        return await SendAsync<T>(request, timeout, cancellationToken);
    }

    /// <summary>
    /// For calls without parameters, the body is empty instead of an encrypted envelope, and the
    /// timeout is fixed at 10 seconds.
    /// </summary>
    private async Task<T> PostAsync<T>(string path, CancellationToken cancellationToken)
    {
        using var request = CreateRequest(path, new StringContent(string.Empty, Encoding.UTF8, "application/json"));
        return await SendAsync<T>(request, TimeSpan.FromSeconds(10), cancellationToken);
    }

    /// <summary>
    /// Header values are read when the request is built, so a later token change does not affect
    /// it. TryAddWithoutValidation skips header format checks on these values.
    /// </summary>
    private HttpRequestMessage CreateRequest(string path, HttpContent content)
    {
        var request = new HttpRequestMessage(HttpMethod.Post, path) { Content = content };
        request.Headers.TryAddWithoutValidation("authorization", _settings.Token);
        request.Headers.TryAddWithoutValidation("User-Agent", "Dalvik/2.1.0 (Linux; U; Android 14; Android SDK built for arm64 Build/UE1A.230829.036.A1)");
        request.Headers.TryAddWithoutValidation("countryCode", "103");
        request.Headers.TryAddWithoutValidation("versionCode", "103");
        // Only the exact value "zh-CN" is passed through; any other setting, e.g. "zh-TW", sends
        // "en".
        request.Headers.TryAddWithoutValidation("Accept-Language", _settings.Language == "zh-CN" ? "zh-CN" : "en");
        return request;
    }

    private async Task<T> SendAsync<T>(HttpRequestMessage request, TimeSpan timeout, CancellationToken cancellationToken)
    {
        // Linking the timeout to the caller's token lets either one cancel both the send and the
        // body read.
        using var timeoutSource = new CancellationTokenSource(timeout);
        using var linkedSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, timeoutSource.Token);
        using var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseContentRead, linkedSource.Token);
        var text = await response.Content.ReadAsStringAsync(linkedSource.Token);
        // Checks the caller's token again after the body arrives, so a late cancellation throws
        // instead of the reply being processed.
        cancellationToken.ThrowIfCancellationRequested();

        // An error status is first checked for a forced-update code in its body; otherwise an
        // ApiException carries the HTTP status number, e.g. 503.
        if (!response.IsSuccessStatusCode)
        {
            if (IsForceUpdateRequired(text))
            {
                _updates.RequireForceUpdate();
                throw new ForceUpdateRequiredException();
            }
            throw new ApiException((int)response.StatusCode, $"Request failed: HTTP {response.StatusCode}");
        }

        using var outer = JsonDocument.Parse(text);
        // A successful reply without a string secretData field fails with 1000001.
        if (!outer.RootElement.TryGetProperty("secretData", out var secretElement) ||
            secretElement.ValueKind != JsonValueKind.String)
        {
            throw new ApiException(1000001, "The response did not include encrypted content.");
        }

        using var inner = JsonDocument.Parse(_crypto.Decrypt(secretElement.GetString()));
        if (inner.RootElement.ValueKind != JsonValueKind.Object)
        {
            throw new ApiException(1000003, "The response payload has an unexpected format.");
        }

        // The code must exist and fit in an Int32. Code 1001 is handled before msg is read, so a
        // forced update takes precedence.
        if (!inner.RootElement.TryGetProperty("code", out var codeElement) || !codeElement.TryGetInt32(out var responseCode))
        {
            throw new ApiException(1000004, "The response did not include a valid code.");
        }
        if (responseCode == 1001)
        {
            _updates.RequireForceUpdate();
            throw new ForceUpdateRequiredException();
        }

        if (!inner.RootElement.TryGetProperty("msg", out var messageElement))
        {
            throw new ApiException(1000005, "The response did not include a message.");
        }
        // A non-string msg is kept as raw JSON, e.g. the number 42 becomes "42"; a null msg
        // becomes empty.
        var message = messageElement.ValueKind switch
        {
            JsonValueKind.String => messageElement.GetString() ?? string.Empty,
            JsonValueKind.Null => string.Empty,
            _ => messageElement.GetRawText()
        };
        if (responseCode != 200 && string.IsNullOrWhiteSpace(message))
        {
            message = "The server rejected the request.";
        }
        // For 1003 the client signs out only if the token sent with this request still equals the
        // stored one, so a late failure from an older token cannot clear a newer login.
        if (responseCode != 200)
        {
            if (responseCode == 1003 &&
                request.Headers.TryGetValues("authorization", out var authorizationValues) &&
                string.Join(" ", authorizationValues) == _settings.Token)
            {
                _settings.SignOut();
            }
            throw new ApiException(responseCode, message);
        }

        if (!inner.RootElement.TryGetProperty("data", out var dataElement) || dataElement.ValueKind is JsonValueKind.Undefined or JsonValueKind.Null)
        {
            // Calls typed object? (SendCodeAsync, DeleteRecordsAsync) accept a missing or null
            // data field and get null; other types need data.
            if (typeof(T) == typeof(object)) return default!;
            throw new ApiException(1000004, "The response did not include a payload.");
        }

        try
        {
            return dataElement.Deserialize<T>(_jsonOptions)!;
        }
        catch (JsonException)
        {
            throw new ApiException(1000003, "The response payload has an unexpected format.");
        }
    }

    /// <summary>
    /// Called only for non-success HTTP responses. Any parse or decrypt failure returns false, so
    /// the caller falls back to the generic HTTP error.
    /// </summary>
    private bool IsForceUpdateRequired(string responseText)
    {
        try
        {
            using var outer = JsonDocument.Parse(responseText);
            if (!outer.RootElement.TryGetProperty("secretData", out var secretElement) ||
                secretElement.ValueKind != JsonValueKind.String)
            {
                return false;
            }
            using var inner = JsonDocument.Parse(_crypto.Decrypt(secretElement.GetString()));
            // Unlike SendAsync, this check requires code to be a JSON number, and only 1001
            // returns true.
            return inner.RootElement.TryGetProperty("code", out var codeElement) &&
                   codeElement.ValueKind == JsonValueKind.Number &&
                   codeElement.TryGetInt32(out var code) &&
                   code == 1001;
        }
        catch
        {
            return false;
        }
    }
}
