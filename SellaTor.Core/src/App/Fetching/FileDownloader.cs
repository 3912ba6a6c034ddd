/*
 * Downloads one URL into a per-download folder, keeping a partial file plus a JSON resume record
 * so a later call can resume with a Range request, and a receipt that marks the finished file.
 * DownloadAsync drives everything: it checks the record against a key hashed from URL and headers,
 * returns an existing receipted file, or else streams the response while an ActivityWatchdog on
 * another task cancels the transfer after a stall. Finished data is checked by ValidateContent
 * before being moved to its final name. The shared HttpClient and the _isActive callback are the
 * only state outside each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SellaTor.Services.Downloads;
using Localization;

namespace App.Fetching;

/// <summary>
/// Downloads a file into a folder, resuming partial transfers and aborting stalled ones.
/// </summary>
internal sealed class FileDownloader
{
    /// <summary>
    /// Describes the partial download kept in the target folder so it can be resumed.
    /// </summary>
    public sealed record ResumeRecord(string Identity, string Validator, long? Total);

    /// <summary>
    /// Shared client used for all downloads.
    /// </summary>
    internal static readonly HttpClient Client;

    /// <summary>
    /// Tells whether the stall check is currently in effect.
    /// </summary>
    private readonly Func<bool> _isActive;

    static FileDownloader()
    {
        // Decompression is off so bytes on disk match the server's byte ranges and lengths, which
        // resume offsets and the size check depend on.
        var client = new HttpClient(new HttpClientHandler { AutomaticDecompression = DecompressionMethods.None });
        // No client timeout: long downloads are bounded only by the caller's token and the
        // watchdog's stall check.
        client.Timeout = Timeout.InfiniteTimeSpan;
        Client = client;
    }

    /// <summary>
    /// Creates a downloader that watches for stalls while the given check returns true.
    /// </summary>
    public FileDownloader(Func<bool> isActive)
    {
        _isActive = isActive;
    }

    /// <summary>
    /// Computes the key that identifies a download from its address and headers.
    /// </summary>
    internal static string ComputeCacheKey(Uri url, IReadOnlyDictionary<string, string> headers)
    {
        // Headers are sorted by key ignoring case before joining, so the same headers in any order
        // give the same key; the result is the uppercase hex SHA-256 of the joined text.
        return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(url.AbsoluteUri + StringTable.Text52() + string.Join(StringTable.Text52(), headers.OrderBy(p => p.Key, StringComparer.OrdinalIgnoreCase).Select(p => p.Key + StringTable.Text284() + p.Value)))));
    }

    /// <summary>
    /// Builds the request for the given address and headers.
    /// </summary>
    internal static HttpRequestMessage BuildRequest(Uri url, IReadOnlyDictionary<string, string> headers)
    {
        // Only two URL schemes are accepted; anything else fails before a request is built.
        if (url.Scheme != StringTable.Text53() && url.Scheme != StringTable.Text54())
            throw DownloadCache.CreateException(StringTable.Text55(), StringTable.Text56());

        var request = new HttpRequestMessage(HttpMethod.Get, url);
        // Three header names supplied by the caller are dropped: one is set just below, and
        // another is the one DownloadAsync uses to send the stored validator on resume.
        foreach (var header in headers)
            if (!header.Key.Equals(StringTable.Text57(), StringComparison.OrdinalIgnoreCase) &&
                !header.Key.Equals(StringTable.Text58(), StringComparison.OrdinalIgnoreCase) &&
                !header.Key.Equals(StringTable.Text59(), StringComparison.OrdinalIgnoreCase))
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);

        request.Headers.TryAddWithoutValidation(StringTable.Text59(), StringTable.Text60());
        return request;
    }

    /// <summary>
    /// Downloads the file into the directory and returns the path of the finished file.
    /// </summary>
    public async Task<string> DownloadAsync(Uri url, IReadOnlyDictionary<string, string> headers, string directory, string extension, Action<double?> progress, CancellationToken token)
    {
        Directory.CreateDirectory(directory);
        var identity = ComputeCacheKey(url, headers);

        var recordPath = Path.Combine(directory, StringTable.Text285());
        var record = DownloadCache.ReadJson<ResumeRecord>(recordPath);
        var partialPath = Path.Combine(directory, StringTable.Text286());
        var finalPath = Path.Combine(directory, StringTable.Text287() + NormalizeExtension(extension));
        // A missing record or one made for a different URL or headers invalidates the partial file
        // and the receipt; deleting files that do not exist is harmless.
        if (record?.Identity != identity)
        {
            File.Delete(partialPath);
            File.Delete(Path.Combine(directory, StringTable.Text288()));
            record = null;
        }

        // A receipted file from an earlier run is still checked with ValidateContent before being
        // reported as complete.
        var cached = DownloadCache.FindCachedFile(directory, StringTable.Text288());
        if (cached != null)
        {
            ValidateContent(cached);
            progress(1);
            return cached;
        }

        // Two attempts at most; an attempt only repeats when the server rejects the range or the
        // validator has changed, each time after the partial file is deleted so the next attempt
        // starts from zero.
        for (var attempt = 0; attempt < 2; attempt++)
        {
            var watchdog = new ActivityWatchdog();
            watchdog.owner = this;
            token.ThrowIfCancellationRequested();
            // The resume offset is the current size of the partial file.
            var offset = File.Exists(partialPath) ? new FileInfo(partialPath).Length : 0;
            using var request = BuildRequest(url, headers);
            if (offset > 0)
            {
                request.Headers.Range = new RangeHeaderValue(offset, null);
                if (record?.Validator != null)
                    request.Headers.TryAddWithoutValidation(StringTable.Text58(), record.Validator);
            }

            // The linked source lets either the caller's token or the watchdog stop the send and
            // the reads.
            watchdog.transfer = CancellationTokenSource.CreateLinkedTokenSource(token);
            try
            {
                watchdog.lastByte = Environment.TickCount64;
                // Both values are set before the watchdog starts, so its first tick sees a fresh
                // timestamp and the current activity state.
                watchdog.wasActive = _isActive();
                var watchdogTask = Task.Run(watchdog.RunAsync);
                try
                {
                    try
                    {
                        using var response = await Client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, watchdog.transfer.Token);
                        // A 416 reply to a range request means the stored part no longer fits, so
                        // it is thrown away and the loop retries.
                        if (offset > 0 && response.StatusCode == HttpStatusCode.RequestedRangeNotSatisfiable)
                        {
                            File.Delete(partialPath);
                            record = null;
                            continue;
                        }

                        // A plain 200 reply to a range request is accepted, but the whole body is
                        // then written over the partial file.
                        var resumable = offset > 0 && response.StatusCode == HttpStatusCode.PartialContent;
                        if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.PartialContent)
                            throw DownloadCache.CreateException(StringTable.Text289() + ((int)response.StatusCode), StringTable.Text290() + ((int)response.StatusCode));

                        var range = response.Content.Headers.ContentRange;
                        // A 206 reply must start at the offset, end at the last byte and agree
                        // with Content-Length; for example offset 1000 needs bytes 1000-4999/5000
                        // and, if given, a length of 4000.
                        if (response.StatusCode == HttpStatusCode.PartialContent && (range == null || range.From != offset || !range.To.HasValue || range.To < range.From || !range.Length.HasValue || range.To != range.Length - 1 || (response.Content.Headers.ContentLength.HasValue && response.Content.Headers.ContentLength != (range.To - offset) + 1)))
                            throw DownloadCache.CreateException(StringTable.Text291(), StringTable.Text292());

                        // A strong ETag is preferred; a weak one is ignored and Last-Modified,
                        // formatted as text, is used instead, possibly giving null.
                        var validator = response.Headers.ETag?.IsWeak == false ? response.Headers.ETag.ToString() : response.Content.Headers.LastModified?.ToString(StringTable.Text127());
                        // A resumed body whose validator differs from the one stored means the
                        // file changed on the server, so the old part is discarded.
                        if (resumable && record?.Validator != null && record.Validator != validator)
                        {
                            File.Delete(partialPath);
                            record = null;
                            continue;
                        }

                        if (!resumable)
                            offset = 0;
                        // For 206 the total is the full length from Content-Range, not the length
                        // of this part.
                        var total = response.StatusCode == HttpStatusCode.PartialContent ? range!.Length : response.Content.Headers.ContentLength;
                        // The record is written before any data so an interrupted transfer can be
                        // resumed later.
                        DownloadCache.WriteJson(recordPath, new ResumeRecord(identity, validator, total));
                        var written = offset;
                        var lastReport = 0L;
                        {
                            // Append continues the stored part; Create truncates it for a full
                            // download.
                            await using var output = new FileStream(partialPath, resumable ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.None, 81920, useAsync: true);
                            {
                                await using var input = await response.Content.ReadAsStreamAsync(watchdog.transfer.Token);
                                var buffer = new byte[81920];
                                progress(total > 0 ? (double?)written / total : null);
                                int read;
                                while ((read = await input.ReadAsync(buffer, watchdog.transfer.Token)) > 0)
                                {
                                    await output.WriteAsync(buffer.AsMemory(0, read), watchdog.transfer.Token);
                                    written += read;
                                    // Each write refreshes the timestamp the watchdog reads from
                                    // its own task.
                                    Interlocked.Exchange(ref watchdog.lastByte, Environment.TickCount64);
                                    // Progress is reported at most every 100 ms and capped at
                                    // 0.999 so that 1 is only reported after the file is validated
                                    // and moved.
                                    if (Environment.TickCount64 - lastReport >= 100)
                                    {
                                        lastReport = Environment.TickCount64;
                                        progress(total > 0 ? (double?)Math.Min(0.999, (double)written / total.Value) : null);
                                    }
                                }
                            }
                        }

                        // Without a known total the length cannot be checked and any amount is
                        // accepted.
                        if (total.HasValue && written != total.Value)
                            throw DownloadCache.CreateException(StringTable.Text293(), StringTable.Text294());

                        try
                        {
                            ValidateContent(partialPath);
                        }
                        catch
                        {
                            // Content that fails validation is deleted so it is not resumed on a
                            // later call.
                            File.Delete(partialPath);
                            throw;
                        }

                        File.Move(partialPath, finalPath, overwrite: true);
                        // The receipt is written after the move, so it exists only once the final
                        // file is in place.
                        DownloadCache.WriteReceipt(finalPath, Path.Combine(directory, StringTable.Text288()));
                        progress(1);
                        return finalPath;
                    }
                    catch (OperationCanceledException) when (!token.IsCancellationRequested)
                    {
                        throw DownloadCache.CreateException(StringTable.Text295(), StringTable.Text296());
                    }
                }
                finally
                {
                    // Stops the watchdog loop whatever the outcome and waits for it before the
                    // token source is disposed below.
                    watchdog.transfer.Cancel();
                    await watchdogTask;
                }
            }
            finally
            {
                watchdog.transfer.Dispose();
            }
        }

        // Reached only after both attempts ended by discarding the partial file.
        throw DownloadCache.CreateException(StringTable.Text297(), StringTable.Text298());
    }

    /// <summary>
    /// Reduces a file extension to a short lowercase alphanumeric form, or the default one.
    /// </summary>
    internal static string NormalizeExtension(string extension)
    {
        // For example " .TXT " becomes "txt"; a value with an inner dot such as "tar.gz" fails the
        // letter-or-digit test and the default is used.
        var normalized = extension.Trim().Trim('.').ToLowerInvariant();
        return normalized.Length > 0 && normalized.Length <= 10 && normalized.All(char.IsAsciiLetterOrDigit) ? normalized : StringTable.Text61();
    }

    /// <summary>
    /// Checks the start of a downloaded file and rejects content that is not the expected file.
    /// </summary>
    internal static void ValidateContent(string path)
    {
        // Only a single read is made, so fewer than 1024 bytes may be examined; the text is
        // decoded as UTF-8, stripped of a leading BOM and whitespace, and lowercased before
        // matching.
        DownloadCache.GetVerifiedSize(path);
        using var stream = File.OpenRead(path);
        var buffer = new byte[1024];
        var count = stream.Read(buffer);
        var head = Encoding.UTF8.GetString(buffer, 0, count).Trim(['\uFEFF', ' ', '\r', '\n', '\t']).ToLowerInvariant();
        // One prefix raises InternalException; the later checks raise DownloadCache exceptions.
        if (head.StartsWith(StringTable.Text62()))
            throw new InternalException();

        if (head.Contains(StringTable.Text63()))
            throw DownloadCache.CreateException(StringTable.Text64(), StringTable.Text65());

        if (head.StartsWith(StringTable.Text66()) || head.StartsWith(StringTable.Text67()) || head.StartsWith(StringTable.Text68()) || head.StartsWith(StringTable.Text69()))
            throw DownloadCache.CreateException(StringTable.Text70(), StringTable.Text71());
    }

    /// <summary>
    /// Polls every 250 ms and cancels the transfer once no byte has arrived for 15 seconds while
    /// the activity check stayed true.
    /// </summary>
    private sealed class ActivityWatchdog
    {
        public CancellationTokenSource transfer = null!;
        public bool wasActive = false;
        public long lastByte = 0;
        public FileDownloader owner = null!;

        internal async Task RunAsync()
        {
            try
            {
                while (!transfer.IsCancellationRequested)
                {
                    await Task.Delay(250, transfer.Token);
                    var active = owner._isActive();
                    // While inactive, and on the first tick after becoming active, the timestamp
                    // is reset, so time spent inactive never counts toward a stall.
                    if (!active || !wasActive)
                        Interlocked.Exchange(ref lastByte, Environment.TickCount64);
                    wasActive = active;

                    if (active && Environment.TickCount64 - Interlocked.Read(in lastByte) >= 15000)
                        transfer.Cancel();
                }
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
