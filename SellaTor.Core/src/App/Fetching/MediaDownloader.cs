/*
 * Downloads the media described by a DownloadPlan into an item folder inside a cache batch, turns
 * it into one file, and hands that file to FileSaver to place in the configured download folder.
 * StartBatch must run first to set the batch folder. DownloadPlanAsync then branches on the plan
 * kind: a single format, a video and audio pair merged by ffmpeg, or indexed entries joined
 * through an ffmpeg concat list. SaveFormatAsync fetches each format by direct HTTP download or
 * through HlsDownloader, while SaveFormatsAsync runs up to six at once and folds their progress
 * into one value. Receipts written through DownloadCache at the format and item level let a later
 * call for the same folders reuse finished work.
 */
namespace App.Fetching
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using SellaTor.Models;
    using SellaTor.Services;
    using SellaTor.Services.Downloads;
    using Localization;

    internal sealed class MediaDownloader
    {
        private readonly FfmpegService _ffmpeg;

        private readonly AppSettingsService _settings;

        private readonly FileSaver _saver = new();

        /// <summary>
        /// Shared by every format this instance downloads, so at most one HLS download runs at a
        /// time even while SaveFormatsAsync runs formats in parallel.
        /// </summary>
        private readonly SemaphoreSlim _hlsGate = new(1, 1);

        /// <summary>
        /// Root folder of the current cache batch; null until StartBatch runs, and
        /// DownloadPlanAsync throws while it is null.
        /// </summary>
        private string? _batch;

        /// <summary>
        /// Each FileDownloader reads this through a delegate while it runs, so a change made on
        /// another thread affects downloads already in progress; volatile keeps those reads from
        /// seeing a stale value.
        /// </summary>
        private volatile bool _isActive = true;

        public bool IsApplicationActive
        {
            get => this._isActive;
            set => this._isActive = value;
        }

        public MediaDownloader(FfmpegService ffmpeg, AppSettingsService settings)
        {
            this._ffmpeg = ffmpeg;
            this._settings = settings;
        }

        /// <summary>
        /// Uses the given path or a new batch from DownloadCache, creates the folder and marks the
        /// cache busy. Calling it again points later items at the new batch.
        /// </summary>
        public void StartBatch(string? path = null)
        {
            this._batch = path ?? DownloadCache.BeginBatch();
            Directory.CreateDirectory(this._batch);
            DownloadCache.IsBusy = true;
        }

        /// <summary>
        /// Returns the path FileSaver produced. The number picks the item folder, so two calls with
        /// the same number share a folder and its receipts.
        /// </summary>
        public async Task<string> DownloadPlanAsync(
            DownloadPlan plan,
            int number,
            IProgress<DownloadProgress>? progress,
            CancellationToken token)
        {
            if (this._batch is null)
            {
                throw DownloadCache.CreateException("缓存批次未初始化", "The cache batch has not been initialized.");
            }

            // For example, number 3 gives the folder item-3 under the batch root.
            var parent = Path.Combine(this._batch, "item-" + number);
            Directory.CreateDirectory(parent);
            // Progress is dropped once the token is cancelled, so a cancelled download does not go
            // on showing a phase.
            void report(DownloadProgress value)
            {
                if (!token.IsCancellationRequested)
                {
                    progress?.Report(value);
                }
            }

            report(new DownloadProgress(DownloadPhase.Preparing, null));
            // A receipt from an earlier run skips every download and merge step and goes straight
            // to saving. The receipt's name differs from the merge output's, which is written into
            // the same folder, so writing the receipt never overwrites the media.
            var temporary = DownloadCache.FindCachedFile(parent, "merged.json");
            if (temporary is null)
            {
                switch (plan)
                {
                    case DownloadPlan.Direct direct:
                        temporary = await this.SaveFormatAsync(direct.Format, 0, parent, report, token);
                        break;
                    case DownloadPlan.Merge merge:
                        // Video is passed first and audio second, so merged[0] is the video file
                        // and merged[1] the audio file, matching the order of the two inputs
                        // below.
                        var merged = await this.SaveFormatsAsync(new[] { merge.Video, merge.Audio }, parent, report, token);
                        var probed = await Task.WhenAll(merged.Select(path => this._ffmpeg.ProbeDurationAsync(path, token)));
                        // The longest stream sets the merge duration, and only when both probes
                        // return a value: 120s video and 119.5s audio give 120s. If either probe
                        // returns null, the merge reports no fraction.
                        var total = probed.All(item => item is not null)
                            ? probed.Max()
                            : null;
                        temporary = await MergeStreamsAsync(
                            this._ffmpeg,
                            new[]
                            {
                                "-i", merged[0],
                                "-i", merged[1],
                                StringTable.Text347(), StringTable.Text348(),
                                StringTable.Text347(), StringTable.Text349()
                            },
                            parent,
                            total,
                            report,
                            token);
                        break;
                    case DownloadPlan.Entries entries:
                        // Rejects an empty list, any entry without a PlaylistIndex or with a URL
                        // that is not absolute http or https, and any repeated index.
                        if (entries.Items.Count == 0 ||
                            entries.Items.Any(item => item.PlaylistIndex is null ||
                                !Uri.TryCreate(item.Url, UriKind.Absolute, out var itemUri) ||
                                itemUri.Scheme is not ("http" or "https")) ||
                            entries.Items.Select(item => item.PlaylistIndex).Distinct().Count() != entries.Items.Count)
                        {
                            throw DownloadCache.CreateException("播放列表条目不完整", "The playlist entries are not uniquely indexed.");
                        }

                        // Sorting by index makes the concat order follow the playlist whatever
                        // order the entries arrived in: indices 3, 1, 2 become 1, 2, 3. Files land
                        // in format-0, format-1 and so on by sorted position.
                        var ordered = entries.Items
                            .OrderBy(item => item.PlaylistIndex!.Value)
                            .ToArray();
                        var inputs = await this.SaveFormatsAsync(ordered, parent, report, token);
                        var concat = Path.Combine(parent, "concat.txt");
                        // Each path is written in ffmpeg concat-file quoting: backslashes become
                        // slashes, and a single quote closes, escapes and reopens the quote, so
                        // C:\a\it's.mp4 becomes file 'C:/a/it'\''s.mp4'.
                        await File.WriteAllLinesAsync(concat, inputs.Select(path =>
                            $"file '{path.Replace("\\", "/").Replace("'", "'\\''")}'"), token);
                        var durations = await Task.WhenAll(inputs.Select(path => this._ffmpeg.ProbeDurationAsync(path, token)));
                        // The concat duration is the sum of all parts when every probe succeeds,
                        // for example 60s plus 90.5s gives 150.5s; one unknown part makes it null.
                        var concatenated = durations.All(item => item is not null)
                            ? TimeSpan.FromSeconds(durations.Sum(item => item!.Value.TotalSeconds))
                            : (TimeSpan?)null;
                        temporary = await MergeStreamsAsync(
                            this._ffmpeg,
                            new[] { "-f", "concat", "-safe", "0", "-i", concat },
                            parent,
                            concatenated,
                            report,
                            token);
                        break;
                    default:
                        throw DownloadCache.CreateException("无法处理下载计划", "The download plan is not supported.");
                }

                // The receipt is written only after a fresh download and merge, so a later call
                // with the same number skips straight to saving.
                DownloadCache.WriteReceipt(temporary, Path.Combine(parent, "merged.json"));
            }

            // Checked again here so that a cancelled call copies nothing into the download folder,
            // even when every step came from the cache.
            token.ThrowIfCancellationRequested();
            report(new DownloadProgress(DownloadPhase.Saving, null));
            var saved = await this._saver.SaveAsync(temporary, parent, this._settings.DownloadFolder, token);
            report(new DownloadProgress(DownloadPhase.Finished, 1));
            return saved;
        }

        /// <summary>
        /// Results keep the order of formats, not the order downloads finish in. When one format
        /// fails, the others are cancelled through a linked token and that first failure is thrown
        /// once all have stopped.
        /// </summary>
        private async Task<string[]> SaveFormatsAsync(
            IReadOnlyList<MediaFormat> formats,
            string directory,
            Action<DownloadProgress> report,
            CancellationToken token)
        {
            var files = new string[formats.Count];
            // A format's fraction stays null until it reports. The combined value is the plain
            // average only when every format has one: 0.4 and 0.8 give 0.6, while 0.4 and null
            // give null.
            var fractions = new double?[formats.Count];
            // Progress callbacks arrive from parallel downloads; this lock serializes updates to
            // fractions and calls to report.
            var gate = new object();
            // Cancelling this linked source stops sibling downloads after a failure without
            // cancelling the caller's token.
            using var stop = CancellationTokenSource.CreateLinkedTokenSource(token);
            Exception? firstFailure = null;
            try
            {
                await Parallel.ForEachAsync(
                    Enumerable.Range(0, formats.Count),
                    new ParallelOptions
                    {
                        MaxDegreeOfParallelism = 6,
                        CancellationToken = stop.Token
                    },
                    async (index, ct) =>
                    {
                        try
                        {
                            files[index] = await this.SaveFormatAsync(formats[index], index, directory, value =>
                            {
                                lock (gate)
                                {
                                    // Merging progress from an HLS conversion is passed through
                                    // unchanged instead of being averaged into download progress,
                                    // so it leaves the format's download fraction as it was.
                                    if (value.Phase == DownloadPhase.Merging)
                                    {
                                        report(value);
                                        return;
                                    }

                                    fractions[index] = value.Value;

                                    report(new DownloadProgress(
                                        DownloadPhase.Downloading,
                                        fractions.All(item => item is not null)
                                            ? fractions.Average(item => item!.Value)
                                            : null));
                                }
                            }, ct);
                        }
                        catch (Exception failure)
                        {
                            // Only the first failure is kept; the cancellations it causes in
                            // sibling downloads are caught here too but do not replace it.
                            Interlocked.CompareExchange(ref firstFailure, failure, null);
                            stop.Cancel();
                        }
                    });
            }
            catch (OperationCanceledException) when (!token.IsCancellationRequested && firstFailure is not null)
            {
            }

            // The loop's own cancellation after a format failure is swallowed above, so here
            // cancellation by the caller wins, and otherwise the recorded failure is rethrown.
            token.ThrowIfCancellationRequested();
            if (firstFailure is not null)
            {
                throw firstFailure;
            }

            return files;
        }

        /// <summary>
        /// Rejects URLs that are not absolute http or https, reuses the format folder's final.mp4
        /// receipt when present, and otherwise tries a direct download before HLS.
        /// </summary>
        private async Task<string> SaveFormatAsync(
            MediaFormat format,
            int index,
            string parent,
            Action<DownloadProgress> report,
            CancellationToken token)
        {
            if (!Uri.TryCreate(format.Url, UriKind.Absolute, out var uri) ||
                uri.Scheme is not ("http" or "https"))
            {
                throw DownloadCache.CreateException("下载地址不受支持", "The download URL is not supported.");
            }

            // For example, index 1 of item 3 uses item-3/format-1.
            var directory = Path.Combine(parent, "format-" + index);
            Directory.CreateDirectory(directory);
            var hit = DownloadCache.FindCachedFile(directory, "final.mp4");
            if (hit is not null)
            {
                // A cached format reports full progress so the averaged download fraction can
                // still reach 1.
                report(new DownloadProgress(DownloadPhase.Downloading, 1));
                return hit;
            }

            // A format counts as HLS when its protocol mentions m3u8 or its URL path ends in
            // .m3u8.
            var hls = format.UrlProtocol.Contains("m3u8", StringComparison.OrdinalIgnoreCase) ||
                uri.AbsolutePath.EndsWith(".m3u8", StringComparison.OrdinalIgnoreCase);
            string? temporary = null;
            if (!hls)
            {
                try
                {
                    temporary = await new FileDownloader(() => this.IsApplicationActive)
                        .DownloadAsync(
                            uri,
                            format.HttpHeaders,
                            directory,
                            format.Extension,
                            value => report(new DownloadProgress(DownloadPhase.Downloading, value)),
                            token);
                }
                catch (InternalException)
                {
                    // An InternalException from the direct download sends this format to the HLS
                    // path; any other exception propagates.
                    hls = true;
                }
            }

            if (hls)
            {
                // Waiting honours the token, and the finally block releases the gate only after it
                // was acquired.
                await this._hlsGate.WaitAsync(token);
                try
                {
                    using var downloader = new HlsDownloader(format.HttpHeaders, this._ffmpeg);
                    temporary = await downloader.DownloadAsync(
                        uri,
                        format.Height,
                        Path.Combine(directory, "download.mp4"),
                        report,
                        token);
                }
                finally
                {
                    this._hlsGate.Release();
                }

                // The HLS result is copied beside itself as merged plus its own extension,
                // overwriting any earlier copy, and that copy is what the receipt records.
                var playable = Path.Combine(directory, "merged" + Path.GetExtension(temporary));
                File.Copy(temporary, playable, true);
                temporary = playable;
            }

            // The receipt lets the check at the top of this method return this file on a later
            // call.
            DownloadCache.WriteReceipt(temporary!, Path.Combine(directory, "final.mp4"));
            return temporary!;
        }

        /// <summary>
        /// Tries two output names in turn and returns the first that ffmpeg writes without an
        /// FfmpegException. The arguments are three fixed leading values, the inputs, then stream
        /// copy and the output.
        /// </summary>
        internal static async Task<string> MergeStreamsAsync(
            FfmpegService ffmpeg,
            IReadOnlyList<string> inputs,
            string directory,
            TimeSpan? duration,
            Action<DownloadProgress> report,
            CancellationToken token,
            string? workingDirectory = null)
        {
            var attempts = new[] { StringTable.Text421(), StringTable.Text422() };
            foreach (var suffix in attempts)
            {
                token.ThrowIfCancellationRequested();
                var output = Path.Combine(directory, StringTable.Text423() + suffix);
                // Both are reset for each attempt; active is cleared in finally so callbacks
                // arriving after an attempt ends report nothing.
                var active = true;
                var highest = 0d;
                report(new DownloadProgress(DownloadPhase.Merging, duration is null ? null : 0));
                var arguments = new List<string> { StringTable.Text424(), StringTable.Text425(), StringTable.Text426() };
                arguments.AddRange(inputs);
                // With a working directory, ffmpeg gets only the output's file name, while the
                // returned path is still the full one.
                arguments.AddRange(new[] { "-c", "copy", workingDirectory is null ? output : Path.GetFileName(output) });
                try
                {
                    await ffmpeg.RunAsync(
                        arguments,
                        duration,
                        duration is null
                            ? null
                            : new ActionProgress<double>(value =>
                            {
                                // The per-call argument list doubles as the lock object,
                                // serializing progress callbacks with each other.
                                lock (arguments)
                                {
                                    if (!active || token.IsCancellationRequested || !double.IsFinite(value))
                                    {
                                        return;
                                    }

                                    // Values are clamped to 0 through 0.99 and only the highest is
                                    // kept, so progress never moves back and reaches 1 only after
                                    // the run: 0.5, 0.45, 1.2 report 0.5, 0.5, 0.99.
                                    highest = Math.Max(highest, Math.Clamp(value, 0, 0.99));
                                    report(new DownloadProgress(DownloadPhase.Merging, highest));
                                }
                            }),
                        token,
                        workingDirectory);
                    token.ThrowIfCancellationRequested();
                    DownloadCache.GetVerifiedSize(output);
                    report(new DownloadProgress(DownloadPhase.Merging, 1));
                    return output;
                }
                catch (OperationCanceledException)
                {
                    // Rethrown so cancellation ends the merge instead of moving on to the next
                    // output name.
                    throw;
                }
                catch (FfmpegException)
                {
                    // A failed run's partial output is removed before the next name is tried;
                    // other exceptions leave the loop at once.
                    File.Delete(output);
                }
                finally
                {
                    active = false;
                }
            }

            // Reached only when both attempts ended in an FfmpegException.
            throw DownloadCache.CreateException("无法创建可播放视频", "Could not create a playable video.");
        }
    }
}
