/*
 * Immutable records for a parsed HLS playlist: master-level variants and alternate renditions,
 * plus one media playlist whose segments each carry their own range, key, initialization map and
 * discontinuity flag.
 */
namespace SellaTor.Services.Downloads;

internal sealed record HlsKey(Uri? Url, string? Iv);

internal sealed record HlsMap(Uri Url, HlsRange? Range, HlsKey? Key);

internal sealed record HlsSegment(
    Uri Url,
    double Duration,
    HlsRange? Range,
    HlsKey? Key,
    HlsMap? Map,
    bool Discontinuity);

/// <summary>
/// Sequence and DiscontinuitySequence are unsigned, so negative values cannot be stored.
/// </summary>
internal sealed record HlsMedia(
    int Target,
    ulong Sequence,
    ulong DiscontinuitySequence,
    List<HlsSegment> Segments);

internal sealed record HlsVariant(
    Uri Url,
    long Bandwidth,
    int? Height,
    string? AudioGroup,
    string? VideoGroup);

internal sealed record HlsRendition(
    string Type,
    string Group,
    Uri Url,
    bool IsDefault);

internal sealed record HlsPlaylist(
    List<HlsVariant> Variants,
    List<HlsRendition> Renditions,
    HlsMedia Media);
