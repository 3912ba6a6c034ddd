/*
 * Chooses how a resource's media formats are fetched and passes the chosen plan to one downloader.
 * The static planners turn a resource's formats, or a user's pick, into a direct download, a
 * video-plus-audio merge or a list of entries. Instance calls forward to a downloader built from
 * the ffmpeg and settings services. BeginBatch starts a batch with the optional cache directory,
 * and EndBatch only clears the DownloadCache busy flag.
 */
using SellaTor.Models;
using SellaTor.Services.Downloads;
using System.Linq;

namespace SellaTor.Services;

public abstract record DownloadPlan
{
    public sealed record Direct(MediaFormat Format) : DownloadPlan;
    public sealed record Merge(MediaFormat Video, MediaFormat Audio) : DownloadPlan;
    public sealed record Entries(IReadOnlyList<MediaFormat> Items) : DownloadPlan;
}

public sealed record DownloadProgress(DownloadPhase Phase, double? Value);

public sealed class DownloadService
{
    private readonly global::App.Fetching.MediaDownloader _executor;
    private readonly string? _isolatedCache;

    public DownloadService(FfmpegService ffmpeg, AppSettingsService settings, string? cacheDirectory = null)
    {
        _executor = new global::App.Fetching.MediaDownloader(ffmpeg, settings);
        _isolatedCache = cacheDirectory;
    }

    public void BeginBatch() => _executor.StartBatch(_isolatedCache);
    public void EndBatch() => DownloadCache.IsBusy = false;

    public static void EnsureMembership(IEnumerable<MediaFormat> formats, UserInfo? user)
    {
        // Throws code 1008, which RequiresMembership recognises, only when some format needs
        // member benefits and the user is null or has a MemberState other than 2 or 3.
        if (formats.Any(c => c.MemberBenefits) && user?.MemberState is not (2 or 3))
        {
            throw new ApiException(1008,
                LocalizationService.Text("当前资源需要会员权益，请先开通会员后重试。", "This resource requires an active membership."));
        }
    }

    public void SetApplicationActive(bool active) => _executor.IsApplicationActive = active;

    public Task<string> ExecuteAsync(DownloadPlan plan, int resourceNumber,
        IProgress<DownloadProgress>? progress = null, CancellationToken cancellationToken = default) =>
        _executor.DownloadPlanAsync(plan, resourceNumber, progress, cancellationToken);

    /// <summary>
    /// Example: with one video and one audio format, the result is Merge when the video's
    /// MergeAudio is set and otherwise Direct of the video alone. Three formats, or two videos,
    /// give null. With no formats, the resource's Entries are planned instead.
    /// </summary>
    public static DownloadPlan? TryCreateAutomaticPlan(ResourceData resource)
    {
        if (resource.Formats.Count == 0)
        {
            return new DownloadPlan.Entries(resource.Entries);
        }
        if (resource.Formats.Count == 1)
        {
            return new DownloadPlan.Direct(resource.Formats[0]);
        }
        var videos = resource.Formats.Where(c => c.IsVideo).ToList();
        var audios = resource.Formats.Where(c => c.IsAudio).ToList();
        return resource.Formats.Count == 2 && videos.Count == 1 && audios.Count == 1
            ? videos[0].MergeAudio ? new DownloadPlan.Merge(videos[0], audios[0]) : new DownloadPlan.Direct(videos[0])
            : null;
    }

    public static DownloadPlan? CreatePlanFromSelection(ResourceData resource, MediaFormat selected, MediaFormat? audio = null)
    {
        // Audio picks and videos that need no merge are fetched as they are. Otherwise the given
        // audio, or else the first audio format, is merged in, and the result falls back to Direct
        // when neither exists.
        if (selected.IsAudio || !selected.MergeAudio)
        {
            return new DownloadPlan.Direct(selected);
        }
        audio ??= resource.Formats.FirstOrDefault(c => c.IsAudio);
        return audio is null ? new DownloadPlan.Direct(selected) : new DownloadPlan.Merge(selected, audio);
    }
}

public sealed class DownloadException : Exception
{
    public DownloadException(string message) : base(message) { }
}
