/*
 * Exercises FfmpegService against the real ffmpeg and ffprobe programs, with inputs built by Media
 * inside a per-test TestFolder. The first test probes a one-second clip, then merges it with a
 * separate audio track while collecting progress values. The second checks how a missing input, a
 * cancelled run and an unreachable program path each fail.
 */
using SellaTor.Services;

namespace SellaTor.Tests;

public class FfmpegServiceTests
{
    [Fact]
    public async Task Merges_video_and_audio_reporting_progress_and_probes_duration()
    {
        using var folder = new TestFolder();
        var ffmpeg = new FfmpegService(new AppSettingsService(folder["settings"]));
        var video = Media.Video(folder["video.mp4"]);
        var audio = Media.Audio(folder["audio.m4a"]);
        var duration = await ffmpeg.ProbeDurationAsync(video, default);
        // The clip is generated one second long, so the probe should land near 1.0; the tolerance
        // allows small container timing differences.
        Assert.InRange(duration!.Value.TotalSeconds, 0.9, 1.1);

        var reports = new List<double>();
        // Passing the probed duration lets progress be reported relative to it, which is why the
        // largest report is checked against 0.5 to 1.2; -c copy puts the video of input 0 and the
        // audio of input 1 into one file.
        await ffmpeg.RunAsync(["-i", video, "-i", audio, "-map", "0:v", "-map", "1:a", "-c", "copy", folder["out.mp4"]],
            duration, new ActionProgress<double>(reports.Add), default);

        Assert.Equal("video,audio", Media.Streams(folder["out.mp4"]));
        Assert.NotEmpty(reports);
        Assert.InRange(reports.Max(), 0.5, 1.2);
    }

    [Fact]
    public async Task Failures_cancellation_and_a_missing_program_surface_as_their_own_errors()
    {
        using var folder = new TestFolder();
        var settings = new AppSettingsService(folder["settings"]);
        var ffmpeg = new FfmpegService(settings);
        // A missing file gives null from the probe rather than an exception, while running ffmpeg
        // on it throws FfmpegException.
        Assert.Null(await ffmpeg.ProbeDurationAsync(folder["missing.mp4"], default));
        await Assert.ThrowsAsync<FfmpegException>(() => ffmpeg.RunAsync(["-i", folder["missing.mp4"], folder["out.mp4"]], null, null, default));

        using var cancel = new CancellationTokenSource(TimeSpan.FromMilliseconds(300));
        // -re reads the 30-second tone at real-time speed, so the run is still going when the 300
        // ms token fires.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => ffmpeg.RunAsync(
            ["-re", "-f", "lavfi", "-i", "sine=duration=30", "-f", "null", "-"], null, null, cancel.Token));

        // The changed setting must be seen by the service built earlier; a program that cannot be
        // started surfaces as DownloadException, not FfmpegException.
        settings.FfmpegPath = folder["no-such-ffmpeg"];
        Assert.Null(await ffmpeg.ProbeDurationAsync(folder["missing.mp4"], default));
        await Assert.ThrowsAsync<DownloadException>(() => ffmpeg.RunAsync(["-version"], null, null, default));
    }
}
