/*
 * Copies a downloaded file into a user folder as a journaled step that can be resumed. A JSON
 * session record in the given directory holds the destination, the temp path, the expected size
 * and a state that moves from saving to committing to completed. Each call reads that record
 * first. It either returns the finished destination or reuses its path, so a repeat call with the
 * same directory resumes the save instead of making a second copy.
 */
using System.Text;
using SellaTor.Services.Downloads;
using Localization;

namespace App.Fetching;

internal sealed class FileSaver
{
    public async Task<string> SaveAsync(string source, string directory, string folder, CancellationToken token)
    {
        var path = Path.Combine(directory, "saved.session"); var record = DownloadCache.ReadJson<SaveRecord>(path);
        if (record is not null && File.Exists(record.Destination))
        {
            // An existing destination counts as changed, and is not reused, when the record still
            // says saving or the file size differs from the record.
            if (record.State == "saving" || DownloadCache.GetVerifiedSize(record.Destination) != record.Size) throw DownloadCache.CreateException("媒体文件已变更。", "download output");
            // Committing plus a file of the right size means the move finished before the
            // completed write, so only the state needs updating.
            DownloadCache.WriteJson(path, record with { State = "completed" }); return record.Destination;
        }
        Directory.CreateDirectory(folder);
        var type = Probe(source) ?? Path.GetExtension(source).TrimStart('.');
        // The name is the local time as yyyy-MM-dd HH-mm-ss, a space, then 8 uppercase hex
        // characters from a new GUID, for example ending " 3F9A0C1B.png".
        var name = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss", System.Globalization.CultureInfo.InvariantCulture) + " " + Guid.NewGuid().ToString("N")[..8].ToUpperInvariant() + "." + type;
        var destination = record?.Destination ?? Path.Combine(folder, name); var parent = Path.GetDirectoryName(destination)!; var temp = Path.Combine(parent, ".rallevio-" + Guid.NewGuid().ToString("N") + ".download");
        Directory.CreateDirectory(Path.GetDirectoryName(destination)!);
        var current = new SaveRecord(destination, temp, DownloadCache.GetVerifiedSize(source), "saving");
        // An old temp file is deleted only if it sits beside the destination and has the
        // .rallevio-*.download shape, so a tampered record cannot delete arbitrary files.
        if (record?.Temporary != null && Path.GetDirectoryName(record.Temporary) == Path.GetDirectoryName(destination) && Path.GetFileName(record.Temporary).StartsWith(".rallevio-", StringComparison.Ordinal) && record.Temporary.EndsWith(".download", StringComparison.Ordinal)) File.Delete(record.Temporary);
        // The saving record is stored before any bytes are copied, so an interrupted run leaves a
        // record that points at its temp file.
        DownloadCache.WriteJson(path, current);
        try
        {
            await using (var input = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.Read, 81920, true))
            await using (var output = new FileStream(temp, FileMode.CreateNew, FileAccess.Write, FileShare.None, 81920, true)) await input.CopyToAsync(output, token);
            token.ThrowIfCancellationRequested(); if (DownloadCache.GetVerifiedSize(temp) != current.Size) throw DownloadCache.CreateException("媒体大小不匹配。", "download size");
            // File.Move without overwrite throws if the destination exists. Recording committing
            // just before the move lets the next call recognise a crash between the move and the
            // final write.
            DownloadCache.WriteJson(path, current with { State = "committing" }); File.Move(temp, destination); DownloadCache.WriteJson(path, current with { State = "completed" }); return destination;
        }
        finally { if (File.Exists(temp)) File.Delete(temp); }
    }
    /// <summary>
    /// Reads up to 32 header bytes and matches signatures for JPEG, PNG, WEBP inside RIFF, TIFF in
    /// either byte order, and an ftyp or moov tag for mp4. Null means no match.
    /// </summary>
    private static string? Probe(string source) { using var stream = File.OpenRead(source); var header = new byte[32]; var count = stream.Read(header); if (count >= 3 && header[0] == 255 && header[1] == 216 && header[2] == 255) return "jpg"; if (count >= 8 && header[0] == 137 && header[1] == 80 && header[2] == 78 && header[3] == 71) return "png"; var text = Encoding.ASCII.GetString(header, 0, count); if (text.StartsWith("GIF", StringComparison.Ordinal) || text.StartsWith("BM", StringComparison.Ordinal)) return StringTable.Text104(); if (text.StartsWith("RIFF", StringComparison.Ordinal) && count >= 12 && text.Substring(8, 4) == "WEBP") return "webp"; if (text.StartsWith("MM\0*", StringComparison.Ordinal) || text.StartsWith("II*\0", StringComparison.Ordinal)) return "tif"; return text.Contains("ftyp", StringComparison.Ordinal) || text.Contains("moov", StringComparison.Ordinal) ? "mp4" : null; }
    public sealed record SaveRecord(string Destination, string? Temporary, long Size, string State);
}
