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

    public static double Duration(string path) =>
        double.Parse(Run("ffprobe", "-v", "error", "-show_entries", "format=duration", "-of", "csv=p=0", path),
            System.Globalization.CultureInfo.InvariantCulture);
}
