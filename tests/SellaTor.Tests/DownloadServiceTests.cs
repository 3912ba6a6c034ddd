using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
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
            // The media folder must exist before the server starts serving it.
            Directory.CreateDirectory(Folder["media"]);
            Server = StandIn.Start("--media", Folder["media"]);
            Settings = new AppSettingsService(Folder["settings"]);
            Settings.DownloadFolder = Folder["saved"];
            // A private cache folder keeps batches from other tests from resuming into this one.
            Service = new DownloadService(new FfmpegService(Settings), Settings, Folder["cache"]);
        }

        public string MediaPath(string name) => Path.Combine(Folder["media"], name);

        public MediaFormat Format(string name, string mediaType = "video") =>
            new() { Url = Server.Url + "media/" + name, MediaType = mediaType };

        /// <summary>
        /// One batch around one plan, as the home page runs it. The isolated cache folder resumes
        /// one batch, so each plan gets its own resource number.
        /// </summary>
        public async Task<string> SaveAsync(DownloadPlan plan, CancellationToken token = default)
        {
            // Every ExecuteAsync runs inside a batch. EndBatch is in finally, so a failed plan
            // still closes it.
            Service.BeginBatch();
            try
            {
                // A fresh resource number per plan. Reusing one inside a batch returns the earlier
                // saved file, as the receipts test shows.
                return await Service.ExecuteAsync(plan, ++_resourceNumber, new ActionProgress<DownloadProgress>(Reports.Add), token);
            }
            finally
            {
                Service.EndBatch();
            }
        }

        /// <summary>
        /// The server is stopped before its folder is deleted.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            await Server.DisposeAsync();
            Folder.Dispose();
        }
    }

    [Fact]
    public async Task Direct_file_is_saved_with_its_sniffed_extension_and_a_rerun_is_served_from_the_receipts()
    {
        await using var setup = new Setup();
        Media.Video(setup.MediaPath("clip.mp4"));
        // With a .bin name, the .mp4 extension of the saved file must come from the content.
        File.Move(setup.MediaPath("clip.mp4"), setup.MediaPath("clip.bin"));
        var plan = new DownloadPlan.Direct(setup.Format("clip.bin"));

        setup.Service.BeginBatch();
        try
        {
            var saved = await setup.Service.ExecuteAsync(plan, 1, new ActionProgress<DownloadProgress>(setup.Reports.Add));
            Assert.Equal(setup.Folder["saved"], Path.GetDirectoryName(saved));
            Assert.EndsWith(".mp4", saved);
            Assert.Equal(File.ReadAllBytes(setup.MediaPath("clip.bin")), File.ReadAllBytes(saved));
            var phases = setup.Reports.Select(r => r.Phase).ToList();
            // Each phase appears as one unbroken run in this order, and the last report reaches 1.
            Assert.Equal([DownloadPhase.Preparing, DownloadPhase.Downloading, DownloadPhase.Saving, DownloadPhase.Finished], phases.Distinct());
            Assert.Equal(phases.Order(), phases);
            Assert.Equal(1, setup.Reports[^1].Value);

            // The batch keeps its receipts: the same plan again needs no fetch.
            File.Delete(setup.MediaPath("clip.bin"));
            // The same resource number in the same batch returns the same path after the source is
            // gone, without a second file.
            Assert.Equal(saved, await setup.Service.ExecuteAsync(plan, 1));
            Assert.Single(Directory.GetFiles(setup.Folder["saved"]));
            // Clearing the cache while a batch is open throws.
            Assert.Throws<DownloadException>(DownloadCache.Clear);
        }
        finally
        {
            setup.Service.EndBatch();
        }
    }

    [Fact]
    public async Task Html_pages_empty_bodies_and_missing_files_are_refused()
    {
        await using var setup = new Setup();
        // A 200 HTML page and a zero-byte body are refused, so error pages are never saved as
        // media.
        File.WriteAllText(setup.MediaPath("page.mp4"), "<!DOCTYPE html><html><body>Not found</body></html>");
        File.WriteAllText(setup.MediaPath("empty.mp4"), "");

        await Assert.ThrowsAsync<DownloadException>(() => setup.SaveAsync(new DownloadPlan.Direct(setup.Format("page.mp4"))));
        await Assert.ThrowsAsync<DownloadException>(() => setup.SaveAsync(new DownloadPlan.Direct(setup.Format("empty.mp4"))));
        await Assert.ThrowsAsync<DownloadException>(() => setup.SaveAsync(new DownloadPlan.Direct(setup.Format("missing.mp4"))));
        // An .m3u8 URL takes the HLS route. A 404 there is a StreamException carrying its stage
        // and status, not a DownloadException.
        var missingStream = await Assert.ThrowsAsync<App.Fetching.StreamException>(() => setup.SaveAsync(new DownloadPlan.Direct(setup.Format("missing.m3u8"))));
        Assert.Equal((App.Fetching.HlsResourceKind.MainPlaylist, 404), (missingStream.Stage, missingStream.StatusCode));
        Assert.Contains("404", missingStream.Message);
        // With one stream, a missing stream list or audio list is named in the plain phrase.
        File.WriteAllText(setup.MediaPath("video.m3u8"), "#EXTM3U\n#EXT-X-TARGETDURATION:1\n#EXTINF:1,\nvideo.ts\n#EXT-X-ENDLIST\n");
        File.WriteAllText(setup.MediaPath("no-video.m3u8"), "#EXTM3U\n#EXT-X-STREAM-INF:BANDWIDTH=1\nmissing/video.m3u8\n");
        File.WriteAllText(setup.MediaPath("no-audio.m3u8"), "#EXTM3U\n#EXT-X-MEDIA:TYPE=AUDIO,GROUP-ID=\"a\",NAME=\"a\",URI=\"missing/audio.m3u8\"\n#EXT-X-STREAM-INF:BANDWIDTH=1,AUDIO=\"a\"\nvideo.m3u8\n");
        Assert.Contains("selected stream list", (await Assert.ThrowsAsync<App.Fetching.StreamException>(() => setup.SaveAsync(new DownloadPlan.Direct(setup.Format("no-video.m3u8"))))).Message);
        Assert.Contains("selected audio list", (await Assert.ThrowsAsync<App.Fetching.StreamException>(() => setup.SaveAsync(new DownloadPlan.Direct(setup.Format("no-audio.m3u8"))))).Message);
        // None of the refusals leaves a file behind.
        Assert.False(Directory.Exists(setup.Folder["saved"]) && Directory.EnumerateFiles(setup.Folder["saved"]).Any());
    }

    [Fact]
    public async Task Video_and_audio_are_merged_into_one_file()
    {
        await using var setup = new Setup();
        Media.Video(setup.MediaPath("video.mp4"));
        Media.Audio(setup.MediaPath("audio.m4a"));

        // The output holds both streams, Merging reaches 1, and phases never go back.
        var saved = await setup.SaveAsync(new DownloadPlan.Merge(setup.Format("video.mp4"), setup.Format("audio.m4a", "audio")));

        Assert.Equal("video,audio", Media.Streams(saved));
        Assert.Contains(setup.Reports, r => r.Phase == DownloadPhase.Merging && r.Value == 1);
        Assert.Equal(setup.Reports.Select(r => r.Phase).Order(), setup.Reports.Select(r => r.Phase));
    }

    [Fact]
    public async Task Download_progress_holds_while_the_other_format_converts_its_hls_stream()
    {
        await using var setup = new Setup();
        Hls(setup.MediaPath("hls"), "testsrc=size=64x48:rate=10:duration=2", "-c:v", "libx264", "-pix_fmt", "yuv420p");
        var audio = File.ReadAllBytes(Media.Audio(setup.Folder["audio.m4a"]));
        // The audio sends its second half only once the HLS conversion has begun, and the FFmpeg
        // named in Settings waits a second before it starts, so that half arrives mid-conversion.
        var converting = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        // A separate server lets the audio body pause halfway.
        var builder = WebApplication.CreateBuilder();
        builder.Logging.ClearProviders();
        await using var app = builder.Build();
        app.Urls.Add("http://127.0.0.1:0");
        app.MapGet("/audio", async context =>
        {
            // The full length is declared up front, so the client can report fractions during the
            // pause.
            context.Response.ContentLength = audio.Length;
            await context.Response.Body.WriteAsync(audio.AsMemory(0, audio.Length / 2));
            await context.Response.Body.FlushAsync();
            // Bounded wait: if Merging is never reported, the test fails instead of hanging.
            await converting.Task.WaitAsync(TimeSpan.FromSeconds(30));
            await context.Response.Body.WriteAsync(audio.AsMemory(audio.Length / 2));
        });
        await app.StartAsync();
        // The wrapper delays FFmpeg by a second. It needs sh, chmod and an ffmpeg on PATH.
        File.WriteAllText(setup.Folder["ffmpeg"], "#!/bin/sh\nsleep 1\nexec ffmpeg \"$@\"\n");
        Media.Run("chmod", "+x", setup.Folder["ffmpeg"]);
        setup.Settings.FfmpegPath = setup.Folder["ffmpeg"];
        var plan = new DownloadPlan.Merge(setup.Format("hls/index.m3u8"), new MediaFormat { Url = app.Urls.First() + "/audio", Extension = "m4a", MediaType = "audio" });

        setup.Service.BeginBatch();
        try
        {
            var saved = await setup.Service.ExecuteAsync(plan, 1, new ActionProgress<DownloadProgress>(report =>
            {
                setup.Reports.Add(report);
                // The first Merging report releases the second half of the audio.
                if (report.Phase == DownloadPhase.Merging) converting.TrySetResult();
            }));
            Assert.Equal("video,audio", Media.Streams(saved));
        }
        finally
        {
            setup.Service.EndBatch();
        }
        // Fractions may start as null while the size is unknown. After the first number they must
        // stay numeric and never fall, even while the HLS side is converting.
        var fractions = setup.Reports.Where(r => r.Phase == DownloadPhase.Downloading).Select(r => r.Value).SkipWhile(v => v is null).ToList();
        Assert.DoesNotContain(null, fractions);
        Assert.Equal(fractions.Order(), fractions);
    }

    [Fact]
    public async Task Playlist_entries_are_joined_in_index_order_and_bad_indexes_are_refused()
    {
        await using var setup = new Setup();
        Media.Run("ffmpeg", "-v", "error", "-f", "lavfi", "-i", "testsrc=size=64x48:rate=10:duration=1", "-c:v", "libx264", "-pix_fmt", "yuv420p", setup.MediaPath("first.mp4"));
        Media.Run("ffmpeg", "-v", "error", "-f", "lavfi", "-i", "testsrc=size=96x72:rate=10:duration=2", "-c:v", "libx264", "-pix_fmt", "yuv420p", setup.MediaPath("second.mp4"));
        MediaFormat Entry(string name, int? index) { var format = setup.Format(name); format.PlaylistIndex = index; return format; }

        // Entries are given out of order. The joined file starts with first.mp4 (height 48) and
        // lasts about 1 + 2 seconds.
        var saved = await setup.SaveAsync(new DownloadPlan.Entries([Entry("second.mp4", 2), Entry("first.mp4", 1)]));
        Assert.Equal(48, Media.Height(saved));
        Assert.InRange(Media.Duration(saved), 2.8, 3.3);

        // A duplicate index, a missing index and an empty list are each refused.
        await Assert.ThrowsAsync<DownloadException>(() => setup.SaveAsync(new DownloadPlan.Entries([Entry("first.mp4", 1), Entry("second.mp4", 1)])));
        await Assert.ThrowsAsync<DownloadException>(() => setup.SaveAsync(new DownloadPlan.Entries([Entry("first.mp4", null)])));
        await Assert.ThrowsAsync<DownloadException>(() => setup.SaveAsync(new DownloadPlan.Entries([])));
    }

    [Fact]
    public async Task Cancelling_stops_the_download_as_cancellation()
    {
        await using var setup = new Setup();
        Media.Video(setup.MediaPath("video.mp4"));
        using var cancel = new CancellationTokenSource();
        var service = setup.Service;
        service.BeginBatch();
        try
        {
            // Cancelled as soon as the transfer reports, like the Cancel button mid-download.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => service.ExecuteAsync(new DownloadPlan.Direct(setup.Format("video.mp4")), 1,
                new ActionProgress<DownloadProgress>(report => { setup.Reports.Add(report); if (report.Phase == DownloadPhase.Downloading) cancel.Cancel(); }), cancel.Token));
        }
        finally
        {
            service.EndBatch();
        }
        // Only Preparing and Downloading are reported, and the saved folder is never created.
        Assert.Equal([DownloadPhase.Preparing, DownloadPhase.Downloading], setup.Reports.Select(r => r.Phase));
        Assert.False(Directory.Exists(setup.Folder["saved"]));
    }

    /// <summary>
    /// A VOD HLS stream made by ffmpeg in the folder, named index.m3u8.
    /// </summary>
    private static void Hls(string folder, string input, params string[] options)
    {
        Directory.CreateDirectory(folder);
        // One-second segments and a VOD playlist, so the list ends with EXT-X-ENDLIST and is
        // complete.
        Media.Run("ffmpeg", ["-v", "error", "-f", "lavfi", "-i", input, .. options, "-f", "hls", "-hls_time", "1",
            "-hls_playlist_type", "vod", Path.Combine(folder, "index.m3u8")]);
    }

    [Fact]
    public async Task Hls_master_playlist_takes_the_variant_by_height_with_its_audio_rendition_and_init_sections()
    {
        await using var setup = new Setup();
        // fMP4 segments make the playlists carry init sections.
        Hls(setup.MediaPath("low"), "testsrc=size=64x48:rate=10:duration=2", "-c:v", "libx264", "-pix_fmt", "yuv420p", "-hls_segment_type", "fmp4");
        Hls(setup.MediaPath("high"), "testsrc=size=128x96:rate=10:duration=2", "-c:v", "libx264", "-pix_fmt", "yuv420p", "-hls_segment_type", "fmp4");
        Hls(setup.MediaPath("audio"), "sine=duration=2", "-c:a", "aac");
        File.WriteAllText(setup.MediaPath("master.m3u8"), """
            #EXTM3U
            #EXT-X-MEDIA:TYPE=AUDIO,GROUP-ID="aud",NAME="main",DEFAULT=YES,URI="audio/index.m3u8"
            #EXT-X-STREAM-INF:BANDWIDTH=200000,RESOLUTION=128x96,AUDIO="aud"
            high/index.m3u8
            #EXT-X-STREAM-INF:BANDWIDTH=100000,RESOLUTION=64x48,AUDIO="aud"
            low/index.m3u8
            """);
        var format = setup.Format("master.m3u8");
        // Height 48 selects the low variant, though high is listed first with more bandwidth.
        format.Height = 48;

        var saved = await setup.SaveAsync(new DownloadPlan.Direct(format));

        Assert.Equal("video,audio", Media.Streams(saved));
        Assert.Equal(48, Media.Height(saved));
        Assert.InRange(Media.Duration(saved), 1.8, 2.3);
        var phases = setup.Reports.Select(r => r.Phase).ToList();
        // A Direct plan still passes through Merging when the stream has a separate audio
        // rendition.
        Assert.Equal([DownloadPhase.Preparing, DownloadPhase.Downloading, DownloadPhase.Merging, DownloadPhase.Saving, DownloadPhase.Finished], phases.Distinct());
    }

    [Fact]
    public async Task A_direct_link_that_answers_with_an_aes_128_playlist_is_fetched_and_decrypted_as_hls()
    {
        await using var setup = new Setup();
        Directory.CreateDirectory(setup.MediaPath("aes"));
        File.WriteAllBytes(setup.MediaPath("aes/enc.key"), System.Security.Cryptography.RandomNumberGenerator.GetBytes(16));
        // The key-info lines are: the key URI written into the playlist, the local key file, and
        // the IV. The relative "enc.key" resolves against the playlist's URL.
        File.WriteAllLines(setup.MediaPath("keyinfo"), ["enc.key", setup.MediaPath("aes/enc.key"), "0123456789abcdef0123456789abcdef"]);
        Hls(setup.MediaPath("aes"), "testsrc=size=64x48:rate=10:duration=2", "-c:v", "libx264", "-pix_fmt", "yuv420p", "-hls_key_info_file", setup.MediaPath("keyinfo"));
        // Served without the .m3u8 name, the body itself shows it is a playlist.
        File.Move(setup.MediaPath("aes/index.m3u8"), setup.MediaPath("aes/stream"));

        var saved = await setup.SaveAsync(new DownloadPlan.Direct(setup.Format("aes/stream")));

        // The source has no audio, so only a video stream is expected.
        Assert.Equal("video", Media.Streams(saved));
        Assert.InRange(Media.Duration(saved), 1.8, 2.3);
    }

    [Fact]
    public async Task An_interrupted_transfer_resumes_from_its_partial_file()
    {
        using var folder = new TestFolder();
        var bytes = File.ReadAllBytes(Media.Video(folder["clip.mp4"], 3));
        var requests = new List<string>();
        // The first answer promises the whole file, sends half and drops the connection.
        var builder = WebApplication.CreateBuilder();
        builder.Logging.ClearProviders();
        await using var app = builder.Build();
        app.Urls.Add("http://127.0.0.1:0");
        app.MapGet("/clip", async context =>
        {
            // Records each request's Range and If-Range, joined by "|".
            requests.Add($"{context.Request.Headers.Range}|{context.Request.Headers.IfRange}");
            if (requests.Count == 1)
            {
                context.Response.ContentLength = bytes.Length;
                context.Response.Headers.ETag = "\"v1\"";
                await context.Response.Body.WriteAsync(bytes.AsMemory(0, bytes.Length / 2));
                await context.Response.Body.FlushAsync();
                // Gives the half time to reach the client before the connection is reset.
                await Task.Delay(300);
                // Aborting resets the connection, so the client sees a failed transfer rather than
                // a short but complete body.
                context.Abort();
                return;
            }
            // Later answers honour ranges under the same ETag, so an If-Range of "v1" still
            // matches.
            await Results.File(bytes, "video/mp4", entityTag: new Microsoft.Net.Http.Headers.EntityTagHeaderValue("\"v1\""), enableRangeProcessing: true).ExecuteAsync(context);
        });
        await app.StartAsync();
        var settings = new AppSettingsService(folder["settings"]);
        settings.DownloadFolder = folder["saved"];
        var service = new DownloadService(new FfmpegService(settings), settings, folder["cache"]);
        var plan = new DownloadPlan.Direct(new MediaFormat { Url = app.Urls.First() + "/clip", Extension = "mp4" });

        service.BeginBatch();
        try
        {
            // The failed attempt leaves a partial file. The retry in the same batch with the same
            // number continues from it.
            await Assert.ThrowsAnyAsync<Exception>(() => service.ExecuteAsync(plan, 1));
            var saved = await service.ExecuteAsync(plan, 1);
            Assert.Equal(bytes, File.ReadAllBytes(saved));
        }
        finally
        {
            service.EndBatch();
        }
        // The first request has no range. The second starts at the half: for a 10000-byte clip
        // that is "bytes=5000-|\"v1\"".
        Assert.Equal([$"|", $"bytes={bytes.Length / 2}-|\"v1\""], requests);
    }
}
