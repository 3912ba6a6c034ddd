using SellaTor.Models;
using SellaTor.Services;
using SellaTor.Services.Downloads;

namespace SellaTor.Tests;

/// <summary>
/// Downloads through DownloadService as the app joins it, from the stand-in's /media folder, with
/// an isolated cache and settings under the test's folder.
/// </summary>
[Collection("process-wide")]
public class DownloadServiceTests
{
    private sealed class Setup : IAsyncDisposable
    {
        public TestFolder Folder { get; } = new();
        public StandIn Server { get; }
        public AppSettingsService Settings { get; }
        public DownloadService Service { get; }
        public List<DownloadProgress> Reports { get; } = new();
        private int _resourceNumber;

        public Setup()
        {
            Directory.CreateDirectory(Folder["media"]);
            Server = StandIn.Start("--media", Folder["media"]);
            Settings = new AppSettingsService(Folder["settings"]);
            Settings.DownloadFolder = Folder["saved"];
            Service = new DownloadService(new FfmpegService(Settings), Settings, Folder["cache"]);
        }

        public string Media(string name) => Path.Combine(Folder["media"], name);

        public MediaFormat Format(string name, string mediaType = "video") =>
            new() { Url = Server.Url + "media/" + name, MediaType = mediaType };

        /// <summary>
        /// One batch around one plan, as the home page runs it. The isolated cache folder resumes
        /// one batch, so each plan gets its own resource number.
        /// </summary>
        public async Task<string> SaveAsync(DownloadPlan plan, CancellationToken token = default)
        {
            Service.BeginBatch();
            try
            {
                return await Service.ExecuteAsync(plan, ++_resourceNumber, new ActionProgress<DownloadProgress>(Reports.Add), token);
            }
            finally
            {
                Service.EndBatch();
            }
        }

        public async ValueTask DisposeAsync()
        {
            await Server.DisposeAsync();
            if (Environment.GetEnvironmentVariable("KEEP") == null) Folder.Dispose(); else Console.WriteLine("KEPT " + Folder.Path);
        }
    }

    [Fact]
    public async Task Direct_file_is_saved_with_its_sniffed_extension_and_a_rerun_is_served_from_the_receipts()
    {
        await using var setup = new Setup();
        Media.Video(setup.Media("clip.mp4"));
        File.Move(setup.Media("clip.mp4"), setup.Media("clip.bin"));
        var plan = new DownloadPlan.Direct(setup.Format("clip.bin"));

        setup.Service.BeginBatch();
        try
        {
            var saved = await setup.Service.ExecuteAsync(plan, 1, new ActionProgress<DownloadProgress>(setup.Reports.Add));
            Assert.Equal(setup.Folder["saved"], Path.GetDirectoryName(saved));
            Assert.EndsWith(".mp4", saved);
            Assert.Equal(File.ReadAllBytes(setup.Media("clip.bin")), File.ReadAllBytes(saved));
            var phases = setup.Reports.Select(r => r.Phase).ToList();
            Assert.Equal([DownloadPhase.Preparing, DownloadPhase.Downloading, DownloadPhase.Saving, DownloadPhase.Finished], phases.Distinct());
            Assert.Equal(phases.Order(), phases);
            Assert.Equal(1, setup.Reports[^1].Value);

            // The batch keeps its receipts: the same plan again needs no fetch.
            File.Delete(setup.Media("clip.bin"));
            Assert.Equal(saved, await setup.Service.ExecuteAsync(plan, 1));
            Assert.Single(Directory.GetFiles(setup.Folder["saved"]));
            Assert.Throws<DownloadException>(DownloadCache.Clear);
        }
        finally
        {
            setup.Service.EndBatch();
        }
    }

    [Fact]
    public async Task Html_pages_and_empty_bodies_are_refused()
    {
        await using var setup = new Setup();
        File.WriteAllText(setup.Media("page.mp4"), "<!DOCTYPE html><html><body>Not found</body></html>");
        File.WriteAllText(setup.Media("empty.mp4"), "");

        await Assert.ThrowsAsync<DownloadException>(() => setup.SaveAsync(new DownloadPlan.Direct(setup.Format("page.mp4"))));
        await Assert.ThrowsAsync<DownloadException>(() => setup.SaveAsync(new DownloadPlan.Direct(setup.Format("empty.mp4"))));
        await Assert.ThrowsAsync<DownloadException>(() => setup.SaveAsync(new DownloadPlan.Direct(setup.Format("missing.mp4"))));
        Assert.False(Directory.Exists(setup.Folder["saved"]) && Directory.EnumerateFiles(setup.Folder["saved"]).Any());
    }

    [Fact]
    public async Task Video_and_audio_are_merged_into_one_file()
    {
        await using var setup = new Setup();
        Media.Video(setup.Media("video.mp4"));
        Media.Audio(setup.Media("audio.m4a"));

        var saved = await setup.SaveAsync(new DownloadPlan.Merge(setup.Format("video.mp4"), setup.Format("audio.m4a", "audio")));

        Assert.Equal("video,audio", Media.Streams(saved));
        Assert.Contains(setup.Reports, r => r.Phase == DownloadPhase.Merging && r.Value == 1);
        Assert.Equal(setup.Reports.Select(r => r.Phase).Order(), setup.Reports.Select(r => r.Phase));
    }

    [Fact]
    public async Task Playlist_entries_are_joined_in_index_order_and_bad_indexes_are_refused()
    {
        await using var setup = new Setup();
        Media.Run("ffmpeg", "-v", "error", "-f", "lavfi", "-i", "testsrc=size=64x48:rate=10:duration=1", "-c:v", "libx264", "-pix_fmt", "yuv420p", setup.Media("first.mp4"));
        Media.Run("ffmpeg", "-v", "error", "-f", "lavfi", "-i", "testsrc=size=96x72:rate=10:duration=2", "-c:v", "libx264", "-pix_fmt", "yuv420p", setup.Media("second.mp4"));
        MediaFormat Entry(string name, int? index) { var format = setup.Format(name); format.PlaylistIndex = index; return format; }

        var saved = await setup.SaveAsync(new DownloadPlan.Entries([Entry("second.mp4", 2), Entry("first.mp4", 1)]));
        Assert.Equal(48, Media.Height(saved));
        Assert.InRange(Media.Duration(saved), 2.8, 3.3);

        await Assert.ThrowsAsync<DownloadException>(() => setup.SaveAsync(new DownloadPlan.Entries([Entry("first.mp4", 1), Entry("second.mp4", 1)])));
        await Assert.ThrowsAsync<DownloadException>(() => setup.SaveAsync(new DownloadPlan.Entries([Entry("first.mp4", null)])));
        await Assert.ThrowsAsync<DownloadException>(() => setup.SaveAsync(new DownloadPlan.Entries([])));
    }

    [Fact]
    public async Task Cancelling_stops_the_download_as_cancellation()
    {
        await using var setup = new Setup();
        Media.Video(setup.Media("video.mp4"));
        using var cancel = new CancellationTokenSource();
        cancel.Cancel();

        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => setup.SaveAsync(new DownloadPlan.Direct(setup.Format("video.mp4")), cancel.Token));
        Assert.False(Directory.Exists(setup.Folder["saved"]));
    }
}
