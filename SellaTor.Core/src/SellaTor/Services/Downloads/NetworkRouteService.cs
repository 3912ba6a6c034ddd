/*
 * Looks up a two-letter country code by fetching a JSON document and reading one string property
 * from it, returning an empty string on any failure other than caller cancellation. When the
 * result equals one particular code, a second short request is made, and a successful response
 * clears the code.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Localization;

namespace SellaTor.Services.Downloads;

/// <summary>
/// Instances built without a client share one static HttpClient whose own timeout is disabled. Each
/// request is bounded instead by a linked cancellation source.
/// </summary>
public sealed class NetworkRouteService(HttpClient? client = null)
{
    private static readonly HttpClient SharedClient = new() { Timeout = Timeout.InfiniteTimeSpan };
    private readonly HttpClient _client = client ?? SharedClient;

    public async Task<string> GetCountryCodeAsync(CancellationToken token = default)
    {
        string countryCode = string.Empty;
        try
        {
            using CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(token);
            // The ten-second limit covers both the request and reading the body. Its expiry is not
            // rethrown by the filter below, so a timeout just yields an empty code.
            cts.CancelAfter(TimeSpan.FromSeconds(10));
            using HttpResponseMessage response =
                await _client.GetAsync(StringTable.Text394() + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), cts.Token);
            if (response.IsSuccessStatusCode)
            {
                using JsonDocument document = JsonDocument.Parse(await response.Content.ReadAsStringAsync(cts.Token));
                if (document.RootElement.TryGetProperty(StringTable.Text395(), out JsonElement value) &&
                    value.ValueKind == JsonValueKind.String)
                {
                    countryCode = value.GetString()?.Trim().ToUpperInvariant() ?? string.Empty;
                }
            }
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
            // Only the caller's own cancellation propagates, while a timeout from the linked
            // source falls through to the general catch.
            throw;
        }
        catch (Exception ex)
        {
            DebugLog("Cloudflare trace failed: " + ex.Message);
        }

        // Anything other than exactly two ASCII letters, such as an empty or three-letter value,
        // is discarded.
        if (countryCode.Length != 2 || !char.IsAsciiLetter(countryCode[0]) || !char.IsAsciiLetter(countryCode[1]))
        {
            countryCode = string.Empty;
        }

        if (countryCode == StringTable.Text396())
        {
            try
            {
                using CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(token);
                cts.CancelAfter(TimeSpan.FromSeconds(2));
                using HttpResponseMessage response = await _client.GetAsync(StringTable.Text397(), cts.Token);
                // A successful probe within two seconds clears the code, and a failure or timeout
                // keeps it.
                if (response.IsSuccessStatusCode)
                {
                    countryCode = string.Empty;
                }
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                throw;
            }
            catch (Exception ex)
            {
                DebugLog("Route probe failed: " + ex.Message);
            }
        }

        return countryCode;
    }

    /// <summary>
    /// Outside DEBUG builds, calls to this method are removed along with their arguments, so the
    /// message strings are not even built.
    /// </summary>
    [Conditional("DEBUG")]
    private static void DebugLog(string message)
    {
    }
}
