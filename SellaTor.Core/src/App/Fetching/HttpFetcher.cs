/*
 * Sends HTTP requests through HttpClient. Once a server answers 410 Gone, it switches for good to
 * running an external command-line tool for this and every later request. The tool gets its
 * options as arguments and its URL, proxy and headers as config text on standard input. It writes
 * the body and the response headers to files in a fresh temp folder and prints the status and
 * final URL. Cookies live in one container, which the default handler also uses, guarded by a
 * lock. The body file is handed to the caller as response content that deletes itself.
 */
namespace App.Fetching;

using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using SellaTor.Services.Downloads;
using Localization;

internal sealed class HttpFetcher : IDisposable
{
    private readonly CookieContainer _cookies = new();
    private readonly object _cookieLock = new();
    private readonly HttpClient _client;
    /// <summary>
    /// Captured once from the process-wide default proxy; the default handler and the native path
    /// both consult it, so the tool follows the same proxy choice as HttpClient.
    /// </summary>
    private readonly IWebProxy? _proxy = HttpClient.DefaultProxy;
    /// <summary>
    /// Set on the first 410 response and never cleared here; volatile so concurrent callers see the
    /// switch without locking.
    /// </summary>
    private volatile bool _nativeMode;

    internal bool NativeMode => _nativeMode;

    public HttpFetcher(HttpMessageHandler? handler = null)
    {
        // A supplied handler is used as given, so the cookie container then only gathers cookies
        // from the native path. Decompression is off, so bodies arrive exactly as the server
        // encoded them.
        handler ??= new HttpClientHandler
        {
            AutomaticDecompression = DecompressionMethods.None,
            CookieContainer = _cookies,
            UseCookies = true,
            Proxy = _proxy,
            UseProxy = true,
            MaxConnectionsPerServer = 4
        };
        // There is no client timeout, so callers can bound requests only through the cancellation
        // token.
        _client = new HttpClient(handler) { Timeout = Timeout.InfiniteTimeSpan };
    }

    public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token, long? maximumBytes = null)
    {
        // Headers are copied before sending because the native fallback must rebuild them after
        // the request has been used; repeated values are joined into one string, and content
        // headers are not included.
        Dictionary<string, string> headers = request.Headers.ToDictionary(
            kv => kv.Key,
            kv => string.Join(StringTable.Text261(), kv.Value),
            StringComparer.OrdinalIgnoreCase);
        Uri? uri = request.RequestUri;
        if (!_nativeMode)
        {
            HttpResponseMessage response = await _client
                .SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token);
            // Any status other than 410 is returned as is, and the caller owns and disposes that
            // response.
            if (response.StatusCode != HttpStatusCode.Gone)
            {
                return response;
            }
            response.Dispose();
            _nativeMode = true;
        }
        // Reached for the 410 retry and for every call once native mode is on.
        return await FetchNativeAsync(uri!, headers, maximumBytes, token);
    }

    private async Task<HttpResponseMessage> FetchNativeAsync(
        Uri uri,
        Dictionary<string, string> headers,
        long? maximumBytes,
        CancellationToken token)
    {
        string systemDirectory = Environment.GetFolderPath(Environment.SpecialFolder.System);
        // A 32-bit process on 64-bit Windows looks for the tool in another folder under the
        // Windows directory instead of the system folder it is given.
        if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
        {
            systemDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), StringTable.Text352());
        }
        string toolPath = Path.Combine(systemDirectory, StringTable.Text353());
        if (!File.Exists(toolPath))
        {
            throw DownloadCache.CreateException(
                StringTable.Text354(),
                StringTable.Text355());
        }
        // A unique folder per call keeps concurrent fetches from sharing body or header files.
        string workDirectory = Path.Combine(Path.GetTempPath(), StringTable.Text356() + Guid.NewGuid().ToString(StringTable.Text73()));
        _ = Directory.CreateDirectory(workDirectory);
        string bodyPath = Path.Combine(workDirectory, StringTable.Text357());
        string headerPath = Path.Combine(workDirectory, StringTable.Text358());
        // Becomes true only after the response owns the body file; until then the finally block
        // deletes everything created here.
        bool handedOver = false;
        try
        {
            using Process process = new();
            process.StartInfo = new ProcessStartInfo
            {
                FileName = toolPath,
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardInputEncoding = new UTF8Encoding(false),
                StandardOutputEncoding = Encoding.UTF8
            };
            foreach (string argument in new[]
            {
                StringTable.Text359(), StringTable.Text360(), StringTable.Text361(), StringTable.Text362(), StringTable.Text363(), bodyPath, StringTable.Text364(), headerPath,
                StringTable.Text365(), StringTable.Text366(), StringTable.Text367(), StringTable.Text368(), StringTable.Text369(), StringTable.Text370(), StringTable.Text371(),
                StringTable.Text372(), StringTable.Text373(), StringTable.Text374(), StringTable.Text373(), StringTable.Text375(), StringTable.Text376()
            })
            {
                process.StartInfo.ArgumentList.Add(argument);
            }
            // The size limit goes to the tool, and it is checked again against the written file
            // after the tool exits.
            if (maximumBytes.HasValue)
            {
                process.StartInfo.ArgumentList.Add(StringTable.Text377());
                process.StartInfo.ArgumentList.Add(maximumBytes.Value.ToString(CultureInfo.InvariantCulture));
            }
            Uri? proxyUri = _proxy?.GetProxy(uri);
            // When the proxy bypasses the address, returns nothing or returns the address itself,
            // Text82 is sent instead of a proxy URL.
            string proxy = _proxy?.IsBypassed(uri) == true || proxyUri == null || proxyUri == uri
                ? StringTable.Text82()
                : proxyUri.AbsoluteUri;
            StringBuilder config = new(
                StringTable.Text378() + QuoteConfigValue(uri.OriginalString) + StringTable.Text379() + QuoteConfigValue(proxy) + StringTable.Text380());
            string cookieHeader;
            // Read under the lock because FinishHeaderBlock may be storing cookies from another
            // fetch at the same time.
            lock (_cookieLock)
            {
                cookieHeader = _cookies.GetCookieHeader(uri);
            }
            foreach (KeyValuePair<string, string> header in headers)
            {
                // A caller header matching Text381 gets the stored cookies merged onto its value;
                // every other header is written as name and value in one quoted entry.
                config.AppendLine(
                    header.Key.Equals(StringTable.Text381(), StringComparison.OrdinalIgnoreCase)
                    ? StringTable.Text382() + QuoteConfigValue(header.Value + (cookieHeader.Length > 0 ? StringTable.Text383() + cookieHeader : StringTable.Text82()))
                    : StringTable.Text384() + QuoteConfigValue(header.Key + StringTable.Text385() + header.Value));
            }
            // Stored cookies still go out when the caller set no such header.
            if (!headers.ContainsKey(StringTable.Text381()) && cookieHeader.Length > 0)
            {
                config.AppendLine(StringTable.Text382() + QuoteConfigValue(cookieHeader));
            }
            token.ThrowIfCancellationRequested();
            if (!process.Start())
            {
                throw DownloadCache.CreateException(StringTable.Text386(), StringTable.Text387());
            }
            // Both output pipes are drained before stdin is written, so a tool that fills its
            // output buffer cannot stall while this method waits on it.
            Task<string> outputTask = process.StandardOutput.ReadToEndAsync();
            Task<string> errorTask = process.StandardError.ReadToEndAsync();
            try
            {
                await process.StandardInput.WriteAsync(config.ToString().AsMemory(), token);
                process.StandardInput.Close();
                await process.WaitForExitAsync(token);
            }
            catch (Exception)
            {
                // On cancellation or a write failure the whole process tree is killed and awaited
                // without the token, so no tool keeps running or holds the work files while they
                // are deleted.
                if (!process.HasExited)
                {
                    process.Kill(true);
                }
                await process.WaitForExitAsync(CancellationToken.None);
                throw;
            }
            string output = await outputTask;
            // Error output is awaited only so the pipe finishes; its text is discarded.
            _ = await errorTask;
            token.ThrowIfCancellationRequested();
            if (process.ExitCode != 0)
            {
                throw DownloadCache.CreateException(
                    $"{StringTable.Text388()}{process.ExitCode}{StringTable.Text389()}",
                    $"{StringTable.Text390()}{process.ExitCode}{StringTable.Text391()}");
            }
            // Standard output must hold the status code on the first line and the final URL after
            // it, such as 200 and an address with scheme Text54 or Text53. Anything else, or a
            // missing body file, counts as a failed download.
            string[] lines = output.Split('\n', 2);
            if (lines.Length != 2
                || !int.TryParse(lines[0].Trim(), out int statusCode)
                || statusCode < 100 || statusCode > 599
                || !Uri.TryCreate(lines[1].Trim(), UriKind.Absolute, out Uri? finalUri)
                || finalUri.Scheme != StringTable.Text54() && finalUri.Scheme != StringTable.Text53()
                || !File.Exists(bodyPath))
            {
                throw DownloadCache.CreateException(
                    StringTable.Text392(),
                    StringTable.Text393());
            }
            // A body larger than maximumBytes is rejected even if the tool wrote it in full.
            if (maximumBytes.HasValue && new FileInfo(bodyPath).Length > maximumBytes.Value)
            {
                throw HlsPlaylistParser.BuildDownloadException(StringTable.Text332());
            }
            // Reading the headers also stores any cookies they set, before the response is built.
            Dictionary<string, List<string>> responseHeaders = ReadHeaderFile(headerPath, uri);
            // The request message carries the final URL after redirects, so callers can see where
            // the body really came from.
            HttpResponseMessage response = new((HttpStatusCode)statusCode)
            {
                RequestMessage = new HttpRequestMessage(HttpMethod.Get, finalUri),
                Content = new TempFileContent(bodyPath, workDirectory)
            };
            foreach (KeyValuePair<string, List<string>> header in responseHeaders)
            {
                // Headers that the response collection rejects, such as content headers, are added
                // to the content instead.
                if (!response.Headers.TryAddWithoutValidation(header.Key, header.Value))
                {
                    _ = response.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            // The header file is no longer needed; the body file and folder stay until the content
            // is disposed.
            File.Delete(headerPath);
            handedOver = true;
            return response;
        }
        finally
        {
            if (!handedOver)
            {
                File.Delete(bodyPath);
                File.Delete(headerPath);
                Directory.Delete(workDirectory);
            }
        }
    }

    /// <summary>
    /// The header file may hold several response blocks, one per redirect hop. Each starts with a
    /// line beginning with Text132 and ends at a blank line. Only the last completed block's
    /// headers are returned, but cookies from every block are stored. Lines outside a block, or
    /// whose colon is missing or first, are ignored, and repeated names keep all their values in
    /// order.
    /// </summary>
    private Dictionary<string, List<string>> ReadHeaderFile(string path, Uri requestUri)
    {
        Dictionary<string, List<string>> final = new(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, List<string>> current = new(StringComparer.OrdinalIgnoreCase);
        // Starts at the request address and follows Location headers so that each hop's cookies
        // are stored for the address that sent them.
        Uri currentUri = requestUri;
        bool active = false;
        foreach (string line in File.ReadLines(path))
        {
            if (line.StartsWith(StringTable.Text132(), StringComparison.Ordinal))
            {
                // A new status line also closes a block that had no blank line after it.
                FinishHeaderBlock(ref active, ref current, ref currentUri, ref final);
                active = true;
            }
            else if (line.Length == 0)
            {
                FinishHeaderBlock(ref active, ref current, ref currentUri, ref final);
            }
            else if (active)
            {
                int separator = line.IndexOf(':');
                if (separator > 0)
                {
                    string name = line[..separator].Trim();
                    string value = line[(separator + 1)..].Trim();
                    if (!current.TryGetValue(name, out List<string>? values))
                    {
                        current[name] = values = new List<string>();
                    }
                    values.Add(value);
                }
            }
        }
        // Closes the last block when the file does not end with a blank line.
        FinishHeaderBlock(ref active, ref current, ref currentUri, ref final);
        return final;
    }

    private void FinishHeaderBlock(
        ref bool active,
        ref Dictionary<string, List<string>> current,
        ref Uri currentUri,
        ref Dictionary<string, List<string>> final)
    {
        // Consecutive blank lines get here with no open block, so final is not replaced by an
        // empty set.
        if (!active)
        {
            return;
        }
        if (current.TryGetValue(StringTable.Text137(), out List<string>? cookies))
        {
            foreach (string cookie in cookies)
            {
                try
                {
                    // Cookies the container rejects are skipped one at a time, so one bad cookie
                    // does not drop the others.
                    lock (_cookieLock)
                    {
                        _cookies.SetCookies(currentUri, cookie);
                    }
                }
                catch (CookieException)
                {
                }
            }
        }
        // If Location repeats, the last value wins. A relative value resolves against the current
        // hop, so "/next" from a hop at host A moves currentUri to A's "/next", while other
        // schemes leave currentUri unchanged.
        if (current.TryGetValue(StringTable.Text138(), out List<string>? locations) && Uri.TryCreate(currentUri, locations.Last(), out Uri? next)
            && next.Scheme is var scheme && (scheme == StringTable.Text54() || scheme == StringTable.Text53()))
        {
            currentUri = next;
        }
        // Each finished block replaces the previous result.
        final = current;
        current = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        active = false;
    }

    private static string QuoteConfigValue(string value)
    {
        // The replacements run in this order, so the Text133 substitution acts only on the
        // caller's text and not on what the Text125 substitution inserts later; Text136 and Text52
        // become Text82.
        return StringTable.Text125() + value.Replace(StringTable.Text133(), StringTable.Text134()).Replace(StringTable.Text125(), StringTable.Text135()).Replace(StringTable.Text136(), StringTable.Text82()).Replace(StringTable.Text52(), StringTable.Text82()) + StringTable.Text125();
    }

    /// <summary>
    /// The client also disposes the handler it was built with, and no temp files are held here.
    /// </summary>
    public void Dispose() => _client.Dispose();

    /// <summary>
    /// Streams the body file, then removes the file and its folder when the content is disposed.
    /// </summary>
    private sealed class TempFileContent : StreamContent
    {
        private readonly string _directory;

        /// <summary>
        /// DeleteOnClose removes the body file as soon as the stream closes, whichever way the
        /// response is released.
        /// </summary>
        public TempFileContent(string filePath, string directory)
            : base(new FileStream(filePath, FileMode.Open, FileAccess.Read,
                FileShare.Read, 81920, FileOptions.DeleteOnClose | FileOptions.Asynchronous))
        {
            _directory = directory;
        }

        protected override void Dispose(bool disposing)
        {
            // Base disposal closes the stream first, so the file is gone before the folder delete
            // runs; an IOException there, such as from a folder that is not empty, is ignored.
            base.Dispose(disposing);
            if (disposing)
            {
                try { Directory.Delete(_directory); } catch (IOException) { }
            }
        }
    }
}
