using System.Diagnostics;

namespace SellaTor.Tests;

/// <summary>
/// A temporary folder for one test, removed when the test ends.
/// </summary>
public sealed class TestFolder : IDisposable
{
    public string Path { get; } = Directory.CreateDirectory(
        System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sellator-tests", Guid.NewGuid().ToString("N"))).FullName;

    public string this[string name] => System.IO.Path.Combine(Path, name);

    public void Dispose()
    {
        try { Directory.Delete(Path, true); } catch (IOException) { }
    }
}

/// <summary>
/// Makes tiny media with Debian's ffmpeg and reads it back with ffprobe.
/// </summary>
public static class Media
{
    public static string Run(string tool, params string[] arguments)
    {
        var startInfo = new ProcessStartInfo(tool) { RedirectStandardOutput = true, RedirectStandardError = true };
        foreach (var argument in arguments) startInfo.ArgumentList.Add(argument);
        using var process = Process.Start(startInfo)!;
        var error = process.StandardError.ReadToEndAsync();
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        if (process.ExitCode != 0) throw new InvalidOperationException(tool + " failed: " + error.Result);
        return output;
    }

    /// <summary>
    /// One second of a 64x48 test picture with no sound.
    /// </summary>
    public static string Video(string path, double seconds = 1)
    {
        Run("ffmpeg", "-v", "error", "-y", "-f", "lavfi", "-i", $"testsrc=size=64x48:rate=10:duration={seconds}",
            "-c:v", "libx264", "-pix_fmt", "yuv420p", path);
        return path;
    }

    public static string Audio(string path, double seconds = 1)
    {
        Run("ffmpeg", "-v", "error", "-y", "-f", "lavfi", "-i", $"sine=frequency=440:duration={seconds}", "-c:a", "aac", path);
        return path;
    }

    /// <summary>
    /// The codec types of the file's streams, e.g. "video,audio".
    /// </summary>
    public static string Streams(string path) =>
        string.Join(",", Run("ffprobe", "-v", "error", "-show_entries", "stream=codec_type", "-of", "csv=p=0", path)
            .Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));

    /// <summary>
    /// The height of the file's first video stream.
    /// </summary>
    public static int Height(string path) =>
        int.Parse(Run("ffprobe", "-v", "error", "-select_streams", "v:0", "-show_entries", "stream=height", "-of", "csv=p=0", path).Trim());

    public static double Duration(string path) =>
        double.Parse(Run("ffprobe", "-v", "error", "-show_entries", "format=duration", "-of", "csv=p=0", path),
            System.Globalization.CultureInfo.InvariantCulture);
}

/// <summary>
/// The API stand-in started in-process on a free loopback port, serving --media files too.
/// ApiClient reads SELLATOR_API_URL when it is made, so tests that start one run in the
/// "process-wide" collection, one at a time.
/// </summary>
public sealed class StandIn : IAsyncDisposable
{
    private readonly Microsoft.AspNetCore.Builder.WebApplication _app;
    public SellaTor.Stubs.ApiServer.StandInState State { get; } = new();
    public string Url { get; }

    private StandIn(string[] options)
    {
        _app = SellaTor.Stubs.ApiServer.StandInApi.Create(["--urls", "http://127.0.0.1:0", .. options], State);
        _app.StartAsync().GetAwaiter().GetResult();
        Url = _app.Urls.First() + "/";
        Environment.SetEnvironmentVariable("SELLATOR_API_URL", Url);
    }

    public static StandIn Start(params string[] options) => new(options);

    /// <summary>
    /// Signs the settings' account in through the API as a user would: send a code, read it off
    /// the stand-in's console, log in.
    /// </summary>
    public async Task<SellaTor.Services.ApiClient> SignInAsync(SellaTor.Services.AppSettingsService settings, string account,
        SellaTor.Services.AppUpdateStore? updates = null)
    {
        var api = new SellaTor.Services.ApiClient(settings, null, updates ?? new SellaTor.Services.AppUpdateStore());
        await api.SendCodeAsync(account);
        await api.LoginAsync(account, State.LastCode(account)!);
        return api;
    }

    public ValueTask DisposeAsync() => _app.DisposeAsync();
}

/// <summary>
/// Tests that touch process-wide state (SELLATOR_API_URL, the current language,
/// DownloadCache.IsBusy) run here, alone.
/// </summary>
[CollectionDefinition("process-wide", DisableParallelization = true)]
public sealed class ProcessWideCollection;
