/*
 * Downloads an HLS stream into a working directory and merges it with ffmpeg. DownloadAsync first
 * loads or builds a cached plan: ResolveAsync fetches the main playlist, follows a chosen variant
 * and an optional audio rendition, and the resolved media playlists are saved as plan.json so a
 * later run reuses them. Every key, initialization map and segment becomes a DownloadAsset, named
 * on disk by AssetPath and fetched up to four at a time by DownloadAssetAsync, with a receipt file
 * marking each finished asset. Render then writes local playlists pointing at those hashed file
 * names, and the assembled arguments go to the merge step.
 */
using System.Globalization;
using System.Net;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using SellaTor.Services;
using SellaTor.Services.Downloads;
using Localization;

namespace App.Fetching;

internal sealed class HlsDownloader : IDisposable
{
    /// <summary>
    /// Sent with every playlist and asset request through FileDownloader.BuildRequest.
    /// </summary>
    private readonly IReadOnlyDictionary<string, string> _headers;
    private readonly FfmpegService _ffmpeg;
    /// <summary>
    /// Owned by this instance and released in Dispose.
    /// </summary>
    private readonly HttpFetcher _transport;

    public HlsDownloader(IReadOnlyDictionary<string, string> headers, FfmpegService ffmpeg)
    {
        _headers = headers;
        _ffmpeg = ffmpeg;
        _transport = new HttpFetcher(null);
    }

    /// <summary>
    /// Resumable: plan.json and the per-asset receipts in the directory let a repeated call skip
    /// playlist resolution and any asset already completed. Progress is reported as the fraction of
    /// distinct assets done, then passed on to the merge step.
    /// </summary>
    public async Task<string> DownloadAsync(
        Uri url,
        int? height,
        string directory,
        Action<DownloadProgress> progress,
        CancellationToken token
    )
    {
        Directory.CreateDirectory(directory);

        string planFile = Path.Combine(directory, "plan.json");
        Plan? plan = DownloadCache.ReadJson<Plan>(planFile);

        // The network is consulted only when no readable plan exists, so a cached plan fixes the
        // variant and audio chosen on the first run.
        if (plan is null)
        {
            // A fresh visited set and depth 0; the main playlist may be either a master or a media
            // playlist.
            var (video, audioUrl) = await ResolveAsync(url, height, [], 0, HlsResourceKind.MainPlaylist, token);
            HlsMedia? audio = null;

            if (audioUrl is not null)
            {
                var resolvedAudio = await ResolveAsync(
                    audioUrl,
                    null,
                    [],
                    0,
                    HlsResourceKind.AudioPlaylist,
                    token
                );

                // Audio may be referenced only once; an audio playlist that itself yields another
                // audio URL is rejected.
                if (resolvedAudio.AudioUrl is not null)
                {
                    throw HlsPlaylistParser.BuildPlaylistException("音频播放列表不能再指向额外媒体播放列表");
                }

                audio = resolvedAudio.Media;
            }

            plan = new Plan(Version: 1, Video: video, Audio: audio);
            DownloadCache.WriteJson(planFile, plan);
        }

        // Checked for both freshly built plans and plans read back from disk.
        if (plan.Version != 1)
        {
            throw HlsPlaylistParser.BuildDownloadException("下载计划格式不受支持");
        }

        // Segments that share a key or map, or video and audio that share files, produce identical
        // assets; grouping by AssetPath keeps one per file name. For example, 100 segments under
        // one key give 101 assets rather than 200.
        var assets = Assets(plan.Video)
            .Concat(plan.Audio is null ? [] : Assets(plan.Audio))
            .GroupBy(AssetPath)
            .Select(static asset => asset.First())
            .ToList();
        int completedCount = 0;
        object gate = new object();
        // Linked source lets one failing asset stop the rest without cancelling the caller's
        // token.
        CancellationTokenSource cancellation = CancellationTokenSource.CreateLinkedTokenSource(token);

        try
        {
            Exception? firstFailure = null;

            await Parallel.ForEachAsync(
                assets,
                new ParallelOptions
                {
                    MaxDegreeOfParallelism = 4,
                    CancellationToken = token,
                },
                async (asset, _) =>
                {
                    // Items still queued after another asset failed return without doing work.
                    if (cancellation.IsCancellationRequested)
                    {
                        return;
                    }

                    string path = Path.Combine(directory, AssetPath(asset));
                    try
                    {
                        // Only a receipt counts as completion; a data file without its receipt is
                        // downloaded again.
                        if (DownloadCache.FindCachedFile(directory, AssetPath(asset) + StringTable.Text433()) is null)
                        {
                            await DownloadAssetAsync(
                                asset.Url,
                                asset.Range,
                                path,
                                asset.IsKey ? HlsResourceKind.Key
                                : asset.IsMap ? HlsResourceKind.Initialization
                                : HlsResourceKind.Segment,
                                cancellation.Token
                            );
                            // HLS AES-128 keys are 16 bytes, so any other size is treated as a bad
                            // download.
                            if (asset.IsKey && DownloadCache.GetVerifiedSize(path) != 16L)
                            {
                                throw HlsPlaylistParser.BuildDownloadException("加密密钥长度必须是 16 字节");
                            }
                            // Content validation is skipped for keys and encrypted media, whose
                            // bytes would not look like plain media.
                            if (!asset.IsEncrypted && !asset.IsKey)
                            {
                                FileDownloader.ValidateContent(path);
                            }
                            // Written last, so a receipt exists only after the file passed every
                            // check above.
                            DownloadCache.WriteReceipt(path, path + StringTable.Text433());
                        }

                        // The lock makes the counter and the callback run one at a time; for
                        // example the third of 12 assets reports 0.25.
                        lock (gate)
                        {
                            completedCount++;
                            progress(
                                new DownloadProgress(
                                    DownloadPhase.Downloading,
                                    (double)completedCount / assets.Count
                                )
                            );
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the first exception is kept; later ones, often cancellations it
                        // caused, are dropped.
                        lock (gate)
                        {
                            firstFailure ??= ex;
                        }

                        cancellation.Cancel();
                    }
                }
            );

            // Caller cancellation takes precedence over a recorded asset failure.
            token.ThrowIfCancellationRequested();
            if (firstFailure is not null)
            {
                throw firstFailure;
            }

            // The local playlist refers to the hashed file names, so ffmpeg reads every piece from
            // this directory.
            await File.WriteAllTextAsync(
                Path.Combine(directory, "video.m3u8"),
                Render(plan.Video),
                token
            );
            List<string> command =
            [
                StringTable.Text341(),
                StringTable.Text342(),
                StringTable.Text343(),
                StringTable.Text344(),
                "-i",
                "video.m3u8",
            ];
            // With separate audio, two inputs are given and mapped explicitly: the first video
            // stream of input 0 and the first audio stream of input 1.
            if (plan.Audio is not null)
            {
                await File.WriteAllTextAsync(
                    Path.Combine(directory, "audio.m3u8"),
                    Render(plan.Audio),
                    token
                );
                command.AddRange(
                [
                    StringTable.Text341(),
                    StringTable.Text342(),
                    StringTable.Text343(),
                    StringTable.Text344(),
                    "-i",
                    "audio.m3u8",
                    "-map",
                    "0:v:0",
                    "-map",
                    "1:a:0",
                ]);
            }
            else
            {
                command.AddRange(["-map", StringTable.Text350(), "-map", StringTable.Text351()]);
            }

            // Total video duration, passed to the merge step as the expected length.
            double expected = plan.Video.Segments.Sum(static segment => segment.Duration);
            return await MediaDownloader.MergeStreamsAsync(
                _ffmpeg,
                command,
                directory,
                TimeSpan.FromSeconds(expected),
                progress,
                token,
                directory
            );
        }
        finally
        {
            // Runs after the parallel loop has finished, so no worker still uses the token.
            cancellation.Dispose();
        }
    }

    /// <summary>
    /// Fetches one playlist. A media playlist is returned directly; a master playlist selects a
    /// variant and an optional audio rendition URL, then recurses into the variant. The audio URL
    /// is returned unresolved for the caller to fetch separately.
    /// </summary>
    private async Task<(HlsMedia Media, Uri? AudioUrl)> ResolveAsync(
        Uri url,
        int? height,
        HashSet<Uri> visited,
        int depth,
        HlsResourceKind stage,
        CancellationToken token
    )
    {
        HlsMedia? variantMedia = null;
        Uri? audioPlaylist = null;
        HlsMedia? mediaPlaylist = null;

        // The depth limit and shared visited set stop reference loops and overly deep chains.
        if (depth >= 5 || !visited.Add(url))
        {
            throw HlsPlaylistParser.BuildDownloadException("HLS 引用异常");
        }

        using var request = FileDownloader.BuildRequest(url, _headers);
        using CancellationTokenSource attempt = CancellationTokenSource.CreateLinkedTokenSource(
            token
        );
        // The 60-second limit covers both sending the request and reading the body.
        attempt.CancelAfter(TimeSpan.FromSeconds(60));
        using HttpResponseMessage response = await _transport.SendAsync(
            request,
            attempt.Token,
            4 * 1024 * 1024
        );

        if (response.StatusCode != HttpStatusCode.OK)
        {
            throw new StreamException(stage, (int)response.StatusCode);
        }

        // After redirects the final URL becomes the base for relative URIs, and it is registered
        // too so a redirect cannot re-enter a visited playlist.
        var finalUrl = response.RequestMessage?.RequestUri ?? url;
        if (finalUrl != url && !visited.Add(finalUrl))
        {
            throw HlsPlaylistParser.BuildDownloadException("HLS 引用异常");
        }

        await using var stream = await response.Content.ReadAsStreamAsync(attempt.Token);
        using (var buffer = new MemoryStream())
        {
            var chunk = new byte[8192];
            int read;
            // The 4 MiB cap is enforced while reading, so an oversized body is rejected before it
            // is fully buffered.
            while ((read = await stream.ReadAsync(chunk, attempt.Token)) > 0)
            {
                if (buffer.Length + read > 4 * 1024 * 1024)
                {
                    throw HlsPlaylistParser.BuildDownloadException("HLS 播放列表大小异常");
                }
                buffer.Write(chunk, 0, read);
            }
            // Strict UTF-8 decoding: invalid bytes throw instead of being replaced.
            HlsPlaylist playlist = HlsPlaylistParser.ParsePlaylist(
                new UTF8Encoding(false, true).GetString(buffer.ToArray()),
                finalUrl
            );
            switch (playlist.Media, playlist.Variants)
            {
                // A media playlist wins; variants are considered only when there is none.
                case (HlsMedia media, _):
                    mediaPlaylist = media;
                    break;
                case (_, var variants):
                    var candidates = variants.AsEnumerable();
                    // Filtering applies only if some variant declares a height. With a limit of
                    // 720 and variants 1080, 720 and 480, the 720 and 480 remain; variants without
                    // a height drop out, since a null comparison is false. If nothing remains, the
                    // empty-playlist error is thrown.
                    if (
                        height is int maxHeight
                        && candidates.Any(static v => v.Height is not null)
                    )
                    {
                        candidates = candidates.Where(v => v.Height <= maxHeight);
                    }
                    // Highest height first, missing height counting as 0, then highest bandwidth.
                    var variant =
                        candidates
                            .OrderByDescending(static v => v.Height ?? 0)
                            .ThenByDescending(static v => v.Bandwidth)
                            .FirstOrDefault()
                        ?? throw HlsPlaylistParser.BuildPlaylistException("HLS 播放列表为空");
                    var renditions = playlist.Renditions;
                    // A subtitle rendition with a URI in the chosen video group is rejected.
                    if (renditions.Any(rendition => rendition.Type == "SUBTITLES" && rendition.Group == variant.VideoGroup && rendition.Url is not null))
                    {
                        throw HlsPlaylistParser.BuildPlaylistException("视频播放列表主动字幕 URI 属性无效");
                    }
                    Uri? selectedAudioPlaylist = null;
                    if (variant.AudioGroup is not null)
                    {
                        var audioCandidates = renditions
                            .Where(rendition =>
                                rendition.Type == "AUDIO" && rendition.Group == variant.AudioGroup
                            )
                            .ToList();
                        // A single default rendition wins; otherwise a lone candidate; no
                        // candidates, or several without exactly one default, is an error.
                        var selectedAudio =
                            audioCandidates
                                .Where(static rendition => rendition.IsDefault)
                                .ToList() is [var defaultRendition] ? defaultRendition
                            : audioCandidates.Count == 1 ? audioCandidates[0]
                            : null;
                        if (selectedAudio is null)
                        {
                            throw HlsPlaylistParser.BuildPlaylistException("HLS 主动音频属性冲突或必须显式选择音频媒体播放列表");
                        }
                        selectedAudioPlaylist = selectedAudio.Url;
                    }
                    (variantMedia, var nestedAudioPlaylist) = await ResolveAsync(
                        variant.Url,
                        height,
                        visited,
                        depth + 1,
                        HlsResourceKind.VariantPlaylist,
                        token
                    );

                    // Audio must come from exactly one source, the rendition group or the variant
                    // itself.
                    if (selectedAudioPlaylist is not null && nestedAudioPlaylist is not null)
                    {
                        throw HlsPlaylistParser.BuildPlaylistException("HLS 视频清单与音频渲染组都指定了音频媒体播放列表");
                    }
                    audioPlaylist = selectedAudioPlaylist ?? nestedAudioPlaylist;
                    break;
            }
        }

        // Each path that reaches here sets exactly one of the two media values.
        return (mediaPlaylist ?? variantMedia!, audioPlaylist);
    }

    /// <summary>
    /// Streams one asset into a temporary file, checks status, range and length, and only then
    /// moves it to the final path.
    /// </summary>
    private async Task DownloadAssetAsync(
        Uri url,
        HlsRange? range,
        string file,
        HlsResourceKind stage,
        CancellationToken token
    )
    {
        using CancellationTokenSource attempt =
            CancellationTokenSource.CreateLinkedTokenSource(token);
        attempt.CancelAfter(TimeSpan.FromSeconds(60));
        using var request = FileDownloader.BuildRequest(url, _headers);
        if (range is not null)
        {
            // HTTP ranges are inclusive: offset 100 with length 50 requests bytes 100-149; checked
            // arithmetic throws on overflow.
            request.Headers.Range = new RangeHeaderValue(
                range.Offset,
                checked(range.Offset + range.Length - 1)
            );
        }

        using HttpResponseMessage response = await _transport.SendAsync(
            request,
            attempt.Token,
            null
        );

        if (range is null && response.StatusCode != HttpStatusCode.OK)
            throw new StreamException(stage, (int)response.StatusCode);
        if (range is not null && response.StatusCode != HttpStatusCode.PartialContent)
            throw new StreamException(stage, (int)response.StatusCode);
        // A partial response must echo exactly the requested byte range.
        if (
            range is not null
            && (
                response.StatusCode != HttpStatusCode.PartialContent
                || response.Content.Headers.ContentRange?.From != range.Offset
                || response.Content.Headers.ContentRange?.To
                    != range.Offset + range.Length - 1
            )
        )
            throw HlsPlaylistParser.BuildDownloadException("HLS 分段范围响应无效");

        // Partial data never appears under the final name that the receipt check relies on.
        string temporary = file + ".download";
        try
        {
            await using (var input = await response.Content.ReadAsStreamAsync(attempt.Token))
            {
                await using var output = new FileStream(
                    temporary,
                    FileMode.Create,
                    FileAccess.Write,
                    FileShare.None,
                    81920,
                    useAsync: true
                );
                await input.CopyToAsync(output, attempt.Token);
            }
            // Length must match the requested range and any declared Content-Length.
            long length = DownloadCache.GetVerifiedSize(temporary);
            if (
                (range is not null && length != range.Length)
                || (response.Content.Headers.ContentLength is { } declared && length != declared)
            )
                throw HlsPlaylistParser.BuildDownloadException("HLS 分段长度无效");
            File.Move(temporary, file, overwrite: true);
        }
        finally
        {
            // After a successful move the temporary file no longer exists; File.Delete does not
            // throw for a missing file.
            File.Delete(temporary);
        }
    }

    /// <summary>
    /// Yields per segment in order: segment key, map key, map, segment. Repeats are left for the
    /// caller to remove.
    /// </summary>
    private static IEnumerable<DownloadAsset> Assets(HlsMedia media)
    {
        foreach (HlsSegment segment in media.Segments)
        {
            if (segment.Key is not null)
            {
                yield return new DownloadAsset(segment.Key.Url, null, true);
            }
            if (segment.Map is not null)
            {
                if (segment.Map.Key is not null)
                {
                    yield return new DownloadAsset(segment.Map.Key.Url, null, true);
                }
                yield return MapAsset(segment.Map);
            }
            yield return SegmentAsset(segment);
        }
    }

    /// <summary>
    /// The name is the first 24 hex characters of a SHA-256 over every identity field plus a kind
    /// suffix, so the same URL with different byte ranges maps to different files.
    /// </summary>
    private static string AssetPath(DownloadAsset asset)
    {
        string separator = StringTable.Text114();
        string identity = string.Concat(
            new[]
            {
                asset.Url.AbsoluteUri,
                separator,
                asset.Range?.Offset.ToString(),
                separator,
                asset.Range?.Length.ToString(),
                separator,
                asset.IsKey.ToString(),
                separator,
                asset.IsMap.ToString(),
                separator,
                asset.IsFragment.ToString(),
                separator,
                asset.IsEncrypted.ToString(),
            }
        );
        string hash = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(identity))).Substring(0, 24);
        return hash
            + (
                asset.IsKey ? StringTable.Text118()
                : asset.IsMap ? StringTable.Text117()
                : asset.IsFragment ? StringTable.Text116()
                : StringTable.Text115()
            );
    }

    /// <summary>
    /// A map counts as encrypted when it carries its own key.
    /// </summary>
    private static DownloadAsset MapAsset(HlsMap map) =>
        new(map.Url, map.Range, false, true, false, map.Key is not null);

    /// <summary>
    /// Segments that follow a map are marked as fragments, which changes their name suffix.
    /// </summary>
    private static DownloadAsset SegmentAsset(HlsSegment segment) =>
        new(segment.Url, segment.Range, false, false, segment.Map is not null, segment.Key is not null);

    /// <summary>
    /// Rebuilds a media playlist whose URIs are the local names from AssetPath, which therefore
    /// match the downloaded files exactly.
    /// </summary>
    private static string Render(HlsMedia media)
    {
        var builder = new StringBuilder(StringTable.Text119());
        builder.AppendLine(StringTable.Text120() + media.Target.ToString());
        builder.AppendLine(StringTable.Text121() + media.Sequence.ToString());
        builder.AppendLine(StringTable.Text122() + media.DiscontinuitySequence.ToString());
        HlsMap? currentMap = null;
        for (int index = 0; index < media.Segments.Count; index++)
        {
            HlsSegment segment = media.Segments[index];
            if (segment.Discontinuity)
            {
                builder.AppendLine(StringTable.Text123());
            }
            // The map tag is written only when the map differs from the previous segment's.
            if (segment.Map is not null && segment.Map != currentMap)
            {
                // The map's key is written just before its map tag, and each segment's key again
                // before the segment, so the key state is stated explicitly every time.
                AppendKey(segment.Map.Key);
                builder.AppendLine(StringTable.Text124() + AssetPath(MapAsset(segment.Map)) + StringTable.Text125());
                currentMap = segment.Map;
            }
            AppendKey(segment.Key);
            // Invariant culture keeps the decimal separator independent of the machine locale.
            builder.AppendLine(
                StringTable.Text126()
                    + segment.Duration.ToString(StringTable.Text127(), CultureInfo.InvariantCulture)
                    + StringTable.Text29()
            );
            builder.AppendLine(AssetPath(SegmentAsset(segment)));
        }
        builder.AppendLine(StringTable.Text128());
        return builder.ToString();

        void AppendKey(HlsKey? key)
        {
            if (key is null)
            {
                // A segment without a key still gets a line, so a key from an earlier segment does
                // not carry over.
                builder.AppendLine(StringTable.Text129());
                return;
            }
            builder.AppendLine(
                StringTable.Text130()
                    + AssetPath(new DownloadAsset(key.Url, null, true))
                    + StringTable.Text125()
                    + (key.Iv != null ? StringTable.Text131() + key.Iv : StringTable.Text82())
            );
        }
    }

    public void Dispose() => _transport.Dispose();

    /// <summary>
    /// Serialized to plan.json; only Version 1 is accepted when read back.
    /// </summary>
    public sealed record Plan(int Version, HlsMedia Video, HlsMedia? Audio);

    /// <summary>
    /// Every field feeds AssetPath, so assets differing in any field get separate files.
    /// </summary>
    public sealed record DownloadAsset(
        Uri Url,
        HlsRange? Range,
        bool IsKey,
        bool IsMap = false,
        bool IsFragment = false,
        bool IsEncrypted = false
    );
}
