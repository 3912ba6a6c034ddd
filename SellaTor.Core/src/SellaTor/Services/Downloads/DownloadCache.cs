/*
 * Manages a per-user staging folder under local application data, plus small JSON files that
 * record progress and name the files kept there. BeginBatch wipes the whole staging root, and
 * refuses while IsBusy is set, then hands out a fresh subfolder named by a GUID.
 */
using System.Text.Json;

namespace SellaTor.Services.Downloads;

public static class DownloadCache
{
    public static string Root => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ".rallevio", "DownloadStaging");
    public static bool IsBusy { get; internal set; }
    public static string BeginBatch() { Clear(); var batch = Path.Combine(Root, Guid.NewGuid().ToString("N")); Directory.CreateDirectory(batch); return batch; }
    public static void Clear() { if (IsBusy) throw CreateException("临时下载缓存正被使用。", "download cache busy"); if (Directory.Exists(Root)) Remove(Root); }
    /// <summary>
    /// Removes depth-first, deleting files before subfolders. A directory that is a reparse point
    /// throws instead of being entered.
    /// </summary>
    private static void Remove(string path) { if ((File.GetAttributes(path) & FileAttributes.ReparsePoint) != 0) throw CreateException("临时下载缓存路径异常。", "download cache changed"); foreach (var f in Directory.GetFiles(path)) File.Delete(f); foreach (var d in Directory.GetDirectories(path)) Remove(d); Directory.Delete(path); }
    internal static DownloadException CreateException(string zh, string en) => new(LocalizationService.Text(zh, en));
    internal static T? ReadJson<T>(string path) where T : class { return File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path)) : null; }
    /// <summary>
    /// The JSON goes to path.tmp first and is then moved over path, so an interrupted write does
    /// not leave path half-written.
    /// </summary>
    internal static void WriteJson<T>(string path, T value) { File.WriteAllText(path + ".tmp", JsonSerializer.Serialize(value)); File.Move(path + ".tmp", path, true); }
    /// <summary>
    /// A missing file, an empty file and a reparse point all throw instead of returning 0.
    /// </summary>
    internal static long GetVerifiedSize(string path) { var info = new FileInfo(path); if (!info.Exists || info.Length <= 0 || (info.Attributes & FileAttributes.ReparsePoint) != 0) throw CreateException("缓存文件异常。", "download output"); return info.Length; }
    /// <summary>
    /// The receipt's Name must be a bare file name with no slash, backslash or colon. It returns
    /// null for a bad name, a missing receipt or a size mismatch.
    /// </summary>
    internal static string? FindCachedFile(string folder, string receipt) { var record = ReadJson<Receipt>(Path.Combine(folder, receipt)); if (record is null || record.Name != Path.GetFileName(record.Name) || record.Name.IndexOfAny(['/', '\\', ':']) >= 0) return null; var path = Path.Combine(folder, record.Name); return File.Exists(path) && GetVerifiedSize(path) == record.Size ? path : null; }
    internal static void WriteReceipt(string path, string receipt) => WriteJson(receipt, new Receipt(Path.GetFileName(path), GetVerifiedSize(path)));
    public sealed record Receipt(string Name, long Size);
}
