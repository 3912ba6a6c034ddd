/*
 * Supplies the error type and helpers for fetching streamed media. StreamException pairs the
 * failing resource kind with the HTTP status and carries a bilingual message. StreamHelpers
 * derives short cache keys and offers logging hooks that exist only in debug builds.
 */
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using Localization;

namespace App.Fetching;

internal sealed class StreamException : Exception
{
    public int StatusCode { get; }
    public HlsResourceKind Stage { get; }

    /// <summary>
    /// LocalizationService.Text picks the Chinese or the English message, and both name the stage
    /// in DescribeStage's single-stream wording.
    /// </summary>
    public StreamException(HlsResourceKind stage, int statusCode)
        : base(SellaTor.Services.LocalizationService.Text(
            $"下载{DescribeStage(stage, false)}失败（HTTP {statusCode}）",
            $"Downloading the {DescribeStage(stage, false)} failed (HTTP {statusCode})"))
    {
        Stage = stage;
        StatusCode = statusCode;
    }
    /// <summary>
    /// With multipleStreams false, each kind maps to a fixed English phrase, and otherwise the text
    /// comes from StringTable. Segment with multiple streams and any unlisted kind share the last
    /// arm.
    /// </summary>
    internal static string DescribeStage(HlsResourceKind stage, bool multipleStreams) => stage switch
    {
        HlsResourceKind.MainPlaylist when !multipleStreams => "video asset list",
        HlsResourceKind.MainPlaylist => StringTable.Text93(),
        HlsResourceKind.VariantPlaylist when !multipleStreams => "selected stream list",
        HlsResourceKind.VariantPlaylist => StringTable.Text88(),
        HlsResourceKind.AudioPlaylist when !multipleStreams => "selected audio list",
        HlsResourceKind.AudioPlaylist => StringTable.Text89(),
        HlsResourceKind.Key when !multipleStreams => "video encryption key",
        HlsResourceKind.Key => StringTable.Text96(),
        HlsResourceKind.Initialization when !multipleStreams => "video startup data",
        HlsResourceKind.Initialization => StringTable.Text97(),
        HlsResourceKind.Segment when !multipleStreams => "video segment",
        _ => StringTable.Text98(),
    };
}

internal static class StreamHelpers
{
    /// <summary>
    /// The key keeps the scheme, the host and any non-default port, then adds ':' and the first 12
    /// hex characters (6 bytes) of the SHA-256 of the whole UTF-8 URI.
    /// </summary>
    internal static string BuildCacheKey(Uri source) => new UriBuilder(source.Scheme, source.Host, source.IsDefaultPort ? -1 : source.Port).Uri.GetLeftPart(UriPartial.Authority) + ":" + Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(source.AbsoluteUri))).Substring(0, 12);
    /// <summary>
    /// Conditional("DEBUG") drops calls to these hooks from builds without DEBUG defined.
    /// </summary>
    [Conditional("DEBUG")] internal static void LogRequest(HlsResourceKind stage, System.Net.Http.HttpRequestMessage request) { }
    [Conditional("DEBUG")] internal static void LogResponse(HlsResourceKind stage, System.Net.Http.HttpResponseMessage response) { }
}
