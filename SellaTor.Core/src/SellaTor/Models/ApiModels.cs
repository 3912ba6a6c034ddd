namespace SellaTor.Models;

// What the API's "data" deserializes into; ApiClient reads it with case-insensitive names.

public sealed class AnalyzeResult
{
    public List<ResourceData> Resources { get; set; } = new();
}

/// <summary>
/// One analyzed resource: its downloadable formats, or for a playlist the entries that are joined.
/// </summary>
public sealed class ResourceData
{
    public List<MediaFormat> Formats { get; set; } = new();
    public List<MediaFormat> Entries { get; set; } = new();
}

public sealed class MediaFormat
{
    public string Format { get; set; } = string.Empty;
    public string FormatId { get; set; } = string.Empty;
    public string FormatNote { get; set; } = string.Empty;
    public string Resolution { get; set; } = string.Empty;
    public string VideoCodec { get; set; } = string.Empty;
    public string AudioCodec { get; set; } = string.Empty;
    public string Url { get; set; } = string.Empty;
    public string Extension { get; set; } = string.Empty;
    public string UrlProtocol { get; set; } = string.Empty;
    public string MediaType { get; set; } = string.Empty;
    public Dictionary<string, string> HttpHeaders { get; set; } = new();
    /// <summary>
    /// A video-only format that must be joined with an audio format to be complete.
    /// </summary>
    public bool MergeAudio { get; set; }
    public bool MemberBenefits { get; set; }
    public int? PlaylistIndex { get; set; }
    public int? Height { get; set; }

    public bool IsVideo => string.Equals(MediaType, "video", StringComparison.OrdinalIgnoreCase);
    public bool IsAudio => string.Equals(MediaType, "audio", StringComparison.OrdinalIgnoreCase);
}

public sealed class AnalyzeRecord
{
    public int Id { get; set; }
    public string Link { get; set; } = string.Empty;
    public string CreateTime { get; set; } = string.Empty;
}

public sealed class LoginResult
{
    public string? Token { get; set; }
}

public sealed class UserInfo
{
    public string? Name { get; set; }
    public string? PhoneNumber { get; set; }
    /// <summary>
    /// 2 is a member until MemberExpireDate, 3 a lifetime member; any other value is not a member.
    /// </summary>
    public int MemberState { get; set; }
    public int ExtractCount { get; set; }
    public string? MemberExpireDate { get; set; }
}

public sealed class UpdateInfo
{
    /// <summary>
    /// 1 when a newer version is available.
    /// </summary>
    public int UpdateState { get; set; }
}
