/*
 * Turns HLS playlist text into HlsPlaylist records and checks it along the way, throwing a
 * DownloadException on malformed or unsupported input instead of returning partial results.
 * ParsePlaylist normalizes the lines and rejects a fixed list of tags. It then chooses master or
 * media parsing by whether any line begins with one particular tag. Both parsers walk the lines
 * once, holding tag values in locals until the next URI line consumes them. ParseAttributeList,
 * ResolveUri and ParseByteRange are the shared helpers, and relative URIs are resolved against the
 * base URI passed in.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using SellaTor.Services;
using SellaTor.Services.Downloads;
using Localization;

namespace App.Fetching;

/// <summary>
/// Holds no fields, so all parse state lives in the locals of each call.
/// </summary>
internal static class HlsPlaylistParser
{
    /// <summary>
    /// Both builders append the same detail to two different string-table prefixes.
    /// </summary>
    internal static DownloadException BuildDownloadException(string detail) =>
        DownloadCache.CreateException(StringTable.Text171() + detail, StringTable.Text172() + detail);

    /// <summary>
    /// Used below for rejected tags and rejected tag combinations, while the other builder covers
    /// malformed values.
    /// </summary>
    internal static DownloadException BuildPlaylistException(string detail) =>
        DownloadCache.CreateException(StringTable.Text173() + detail, StringTable.Text174() + detail);

    /// <summary>
    /// An absolute value overrides baseUri. The result is accepted only if its scheme is one of two
    /// fixed schemes and its host is non-empty, and anything else throws.
    /// </summary>
    internal static Uri ResolveUri(string value, Uri baseUri)
    {
        if (!Uri.TryCreate(baseUri, value, out var resolved) ||
            (resolved.Scheme != StringTable.Text54() && resolved.Scheme != StringTable.Text53()) ||
            string.IsNullOrEmpty(resolved.Host))
        {
            throw BuildDownloadException(StringTable.Text175());
        }

        return resolved;
    }

    /// <summary>
    /// Parses a comma-separated NAME=VALUE list where a value is either a double-quoted string
    /// taken verbatim or an unquoted run up to the next comma, trimmed. For example, A=1,B="x,y"
    /// yields A→1 and B→x,y, because the comma inside quotes does not split. Names compare
    /// ordinally, so case matters. Empty text returns an empty dictionary.
    /// </summary>
    internal static Dictionary<string, string> ParseAttributeList(string text)
    {
        Dictionary<string, string> attributes =
            new Dictionary<string, string>(StringComparer.Ordinal);
        int position = 0;
        while (position < text.Length)
        {
            int equalsIndex = text.IndexOf('=', position);
            // The check equalsIndex <= position catches both a missing '=' (index -1) and an empty
            // name, where '=' sits at the current position.
            if (equalsIndex <= position)
            {
                throw BuildDownloadException(StringTable.Text176());
            }

            string name = text[position..equalsIndex].Trim();
            position = equalsIndex + 1;
            string value;
            if (position < text.Length && text[position] == '"')
            {
                // The pre-increment skips the opening quote so the search starts inside the value.
                // Quoted values are not trimmed and cannot contain a quote.
                int closingQuote = text.IndexOf('"', ++position);
                if (closingQuote < 0)
                {
                    throw BuildDownloadException(StringTable.Text177());
                }

                value = text[position..closingQuote];
                position = closingQuote + 1;
            }
            else
            {
                int commaIndex = text.IndexOf(',', position);
                if (commaIndex < 0)
                {
                    commaIndex = text.Length;
                }

                value = text[position..commaIndex].Trim();
                // Position stays on the comma, or at the end, so the separator check below
                // consumes it.
                position = commaIndex;
            }

            // A repeated name throws rather than overwriting the first value.
            if (!attributes.TryAdd(name, value))
            {
                throw BuildDownloadException(StringTable.Text178());
            }

            // After each value the next character must be a comma, which is consumed. A trailing
            // comma simply ends the loop with no further pair.
            if (position < text.Length && text[position++] != ',')
            {
                throw BuildDownloadException(StringTable.Text179());
            }
        }

        return attributes;
    }

    /// <summary>
    /// Returns everything after the first colon. With no colon, IndexOf gives -1, so the whole line
    /// is returned.
    /// </summary>
    private static string ValueAfterColon(string line) => line[(line.IndexOf(':') + 1)..];

    public static HlsPlaylist ParsePlaylist(string text, Uri baseUri)
    {
        // Byte-order marks are stripped from both ends of the text, lines are split on LF only,
        // each line is trimmed (which also removes a CR), and blank lines are dropped.
        string[] lines = text.Trim('\uFEFF').Split('\n')
            .Select(static line => line.Trim())
            .Where(static line => line.Length > 0).ToArray();
        // The first non-blank line must equal a fixed header, and more than 200000 non-blank lines
        // are rejected.
        if (lines.Length == 0 || lines[0] != StringTable.Text180() || lines.Length > 200000)
        {
            throw BuildDownloadException(StringTable.Text181());
        }

        string[] unsupportedTags =
        [
            StringTable.Text182(), StringTable.Text183(), StringTable.Text184(), StringTable.Text185(),
            StringTable.Text186(), StringTable.Text187(), StringTable.Text188(), StringTable.Text189(),
            StringTable.Text190(), StringTable.Text191()
        ];
        foreach (string line in lines)
        {
            // A line beginning with any of these tags aborts the whole parse, and the text before
            // its first colon becomes the exception detail.
            if (unsupportedTags.Any(tag => line.StartsWith(tag, StringComparison.Ordinal)))
            {
                throw BuildPlaylistException(line.Split(':')[0]);
            }
        }

        // One tag appearing anywhere selects master parsing. Otherwise the lines are parsed as a
        // media playlist and wrapped with null variant and rendition lists.
        return lines.Any(static line => line.StartsWith(StringTable.Text193())) ? ParseMasterPlaylist(lines, baseUri) :
            new HlsPlaylist(null, null, ParseMediaPlaylist(lines, baseUri));
    }

    private static HlsPlaylist ParseMasterPlaylist(
        string[] lines, Uri baseUri)
    {
        // Variants come from pairing each variant tag with the next URI line, while rendition tags
        // are collected on their own.
        List<HlsVariant> variants = [];
        List<HlsRendition> renditions = [];
        Dictionary<string, string>? pendingVariant = null;
        foreach (string line in lines.Skip(1))
        {
            // Either of these two tags, which the media parser handles, makes a master playlist
            // invalid.
            if (line.StartsWith(StringTable.Text126()) || line.StartsWith(StringTable.Text120()))
            {
                throw BuildDownloadException(StringTable.Text192());
            }

            if (line.StartsWith(StringTable.Text193()))
            {
                // A second variant tag before the first one's URI line throws, so each tag is
                // consumed by exactly one URI.
                if (pendingVariant != null)
                {
                    throw BuildDownloadException(StringTable.Text194());
                }

                pendingVariant = ParseAttributeList(ValueAfterColon(line));
                continue;
            }

            if (line.StartsWith(StringTable.Text195()))
            {
                Dictionary<string, string> attributes = ParseAttributeList(ValueAfterColon(line));
                // Two attributes are required for a rendition. Its URI is optional and resolved
                // when present. The flag is true only when one attribute equals a fixed string
                // exactly.
                if (!attributes.TryGetValue(StringTable.Text196(), out string? type) ||
                    !attributes.TryGetValue(StringTable.Text197(), out string? groupId))
                {
                    throw BuildDownloadException(StringTable.Text198());
                }

                renditions.Add(new HlsRendition(type, groupId,
                    attributes.TryGetValue(StringTable.Text175(), out string? uri) ? ResolveUri(uri, baseUri) : null,
                    attributes.GetValueOrDefault(StringTable.Text199()) == StringTable.Text200()));
                continue;
            }

            // Other tags and comments are ignored, so every remaining line is treated as a variant
            // URI.
            if (line.StartsWith('#'))
            {
                continue;
            }

            // A URI line needs a pending variant tag with a positive integer bandwidth. A stray
            // URI, or a bandwidth that is zero, negative or unparseable, throws.
            if (pendingVariant == null ||
                !long.TryParse(pendingVariant.GetValueOrDefault(StringTable.Text201()), out long bandwidth) ||
                bandwidth <= 0)
            {
                throw BuildDownloadException(StringTable.Text202());
            }

            // Height is the text after the last 'x' of one attribute, so 1280x720 gives 720. If
            // the attribute is missing or that part is not an integer, height is null rather than
            // an error.
            int? height = pendingVariant.GetValueOrDefault(StringTable.Text203())?.Split('x').Last() is { } heightText &&
                          int.TryParse(heightText, out int parsedHeight)
                    ? parsedHeight
                    : null;
            variants.Add(new HlsVariant(ResolveUri(line, baseUri), bandwidth, height,
                pendingVariant.GetValueOrDefault(StringTable.Text204()),
                pendingVariant.GetValueOrDefault(StringTable.Text205())));
            // Clearing the pending tag lets the next variant tag be accepted.
            pendingVariant = null;
        }

        // A variant tag left without a URI at the end, or no variants at all, makes the playlist
        // invalid.
        if (pendingVariant != null || variants.Count == 0)
        {
            throw BuildDownloadException(StringTable.Text206());
        }

        return new HlsPlaylist(variants, renditions, null);
    }

    /// <summary>
    /// Parses LENGTH or LENGTH@OFFSET. Without an offset, the range continues the previous one,
    /// which must exist and have the same URI: a previous range of 1000@0 followed by 500 gives
    /// offset 1000 and length 500. The final check keeps offset plus length within long.
    /// </summary>
    private static HlsRange ParseByteRange(
        string text, (Uri, HlsRange)? previous, Uri uri)
    {
        string[] parts = text.Split('@');
        if (parts.Length is < 1 or > 2 || !long.TryParse(parts[0], out long length) || length <= 0)
        {
            throw BuildDownloadException(StringTable.Text207());
        }

        long offset;
        if (parts.Length == 2)
        {
            if (!long.TryParse(parts[1], out offset) || offset < 0)
            {
                throw BuildDownloadException(StringTable.Text208());
            }
        }
        else
        {
            if (!previous.HasValue || previous.Value.Item1 != uri)
            {
                throw BuildDownloadException(StringTable.Text209());
            }

            // The checked context makes an overflowing continuation throw OverflowException
            // instead of wrapping.
            offset = checked(previous.Value.Item2.Offset + previous.Value.Item2.Length);
        }

        if (offset > long.MaxValue - length)
        {
            throw BuildDownloadException(StringTable.Text210());
        }

        return new HlsRange(offset, length);
    }

    /// <summary>
    /// Per-segment tags (duration, byte range, discontinuity) are held in locals until a URI line
    /// consumes and resets them. Key and map persist and apply to every later segment until they
    /// are replaced.
    /// </summary>
    private static HlsMedia ParseMediaPlaylist(string[] lines, Uri baseUri)
    {
        // This line, the same one that sets closed below, must appear somewhere in the playlist or
        // it is rejected.
        if (!lines.Contains(StringTable.Text128()))
        {
            throw BuildPlaylistException(StringTable.Text211());
        }

        int? targetDuration = null;
        ulong mediaSequence = 0, discontinuitySequence = 0;
        double? duration = null;
        string? byteRange = null;
        HlsKey? key = null;
        HlsMap? map = null;
        bool discontinuity = false, closed = false;
        (Uri, HlsRange)? previousSegmentRange = null;
        (Uri, HlsRange)? previousMapRange = null;
        List<HlsSegment> segments = [];
        foreach (string line in lines.Skip(1))
        {
            switch (line)
            {
                case var tag when tag == StringTable.Text128():
                    // Once set, any later URI line throws.
                    closed = true;
                    continue;
                case var tag when tag.StartsWith(StringTable.Text120()):
                    // Target duration may appear only once and must be a positive integer.
                    if (targetDuration.HasValue || !int.TryParse(ValueAfterColon(tag), out int parsedTarget) ||
                        parsedTarget <= 0)
                    {
                        throw BuildDownloadException(StringTable.Text212());
                    }

                    targetDuration = parsedTarget;
                    continue;
                case var tag when tag.StartsWith(StringTable.Text121()):
                    // Must come before the first segment. A repeat before any segment overwrites
                    // the earlier value.
                    if (segments.Count != 0 || !ulong.TryParse(ValueAfterColon(tag), out mediaSequence))
                    {
                        throw BuildDownloadException(StringTable.Text213());
                    }

                    continue;
                case var tag when tag.StartsWith(StringTable.Text122()):
                    // Same rule as the media sequence: the value is allowed only before the first
                    // segment.
                    if (segments.Count != 0 || !ulong.TryParse(ValueAfterColon(tag), out discontinuitySequence))
                    {
                        throw BuildDownloadException(StringTable.Text214());
                    }

                    continue;
                case var tag when tag.StartsWith(StringTable.Text126()):
                    // Only the number before the first comma is read, in invariant culture. It
                    // must be finite and positive, and a second duration before the segment URI
                    // throws.
                    if (duration.HasValue || !double.TryParse(ValueAfterColon(tag).Split(',')[0], NumberStyles.Float,
                            CultureInfo.InvariantCulture, out double parsedDuration) ||
                        !double.IsFinite(parsedDuration) || parsedDuration <= 0)
                    {
                        throw BuildDownloadException(StringTable.Text215());
                    }

                    duration = parsedDuration;
                    continue;
                case var tag when tag.StartsWith(StringTable.Text216()):
                    // The raw text is kept and parsed only once the segment URI is known, because
                    // a continuation offset depends on that URI.
                    if (byteRange != null)
                    {
                        throw BuildDownloadException(StringTable.Text217());
                    }

                    byteRange = ValueAfterColon(tag);
                    continue;
                case var tag when tag == StringTable.Text123():
                    // Applies only to the next segment, since the flag is reset after that segment
                    // is added.
                    discontinuity = true;
                    continue;
                case var tag when tag.StartsWith(StringTable.Text218()):
                {
                    Dictionary<string, string> attributes = ParseAttributeList(ValueAfterColon(tag));
                    // One method value clears the key for later segments. Otherwise only one
                    // method value is accepted, and two optional attributes must equal fixed
                    // strings whenever present.
                    if (attributes.GetValueOrDefault(StringTable.Text219()) == StringTable.Text220())
                    {
                        key = null;
                        continue;
                    }

                    if (attributes.GetValueOrDefault(StringTable.Text219()) != StringTable.Text221() ||
                        attributes.GetValueOrDefault(StringTable.Text222(), StringTable.Text60()) !=
                        StringTable.Text60() ||
                        attributes.GetValueOrDefault(StringTable.Text223(), StringTable.Text224()) !=
                        StringTable.Text224())
                    {
                        throw BuildPlaylistException(StringTable.Text225());
                    }

                    if (!attributes.TryGetValue(StringTable.Text175(), out string? keyUri))
                    {
                        throw BuildDownloadException(StringTable.Text226());
                    }

                    string? iv = attributes.GetValueOrDefault(StringTable.Text227());
                    // An IV, when present, must match a pattern from the string table.
                    if (iv != null && !Regex.IsMatch(iv, StringTable.Text228()))
                    {
                        throw BuildDownloadException(StringTable.Text229());
                    }

                    key = new HlsKey(ResolveUri(keyUri, baseUri), iv);
                    continue;
                }
                case var tag when tag.StartsWith(StringTable.Text230()):
                {
                    Dictionary<string, string> attributes = ParseAttributeList(ValueAfterColon(tag));
                    if (!attributes.TryGetValue(StringTable.Text175(), out string? mapUriText))
                    {
                        throw BuildDownloadException(StringTable.Text231());
                    }

                    Uri mapUri = ResolveUri(mapUriText, baseUri);
                    HlsRange? mapRange = attributes.TryGetValue(StringTable.Text232(), out string? mapRangeText)
                        ? ParseByteRange(mapRangeText, previousMapRange, mapUri)
                        : null;
                    // A map under an active key is accepted only when the key has an IV and the
                    // map has no byte range.
                    if (key != null && (key.Iv == null || mapRange != null))
                    {
                        throw BuildPlaylistException(StringTable.Text233());
                    }

                    map = new HlsMap(mapUri, mapRange, key);
                    // A map without a range resets the continuation, so a later map range with no
                    // offset throws.
                    previousMapRange = mapRange != null ? (mapUri, mapRange) : null;
                    continue;
                }
                case var tag when tag.StartsWith('#'):
                    continue;
                default:
                {
                    // A URI line is rejected after the closing line, without a pending duration,
                    // past 50000 segments, or when mediaSequence plus the segment count would
                    // exceed ulong.
                    if (closed || !duration.HasValue || segments.Count >= 50000 ||
                        mediaSequence > ulong.MaxValue - (ulong)segments.Count)
                    {
                        throw BuildDownloadException(StringTable.Text234());
                    }

                    Uri segmentUri = ResolveUri(line, baseUri);
                    HlsRange? segmentRange = byteRange == null
                        ? null
                        : ParseByteRange(byteRange, previousSegmentRange, segmentUri);
                    // A byte range and a key cannot both apply to one segment.
                    if (segmentRange != null && key != null)
                    {
                        throw BuildPlaylistException(StringTable.Text235());
                    }

                    segments.Add(new HlsSegment(segmentUri, duration.Value, segmentRange, key, map, discontinuity));
                    // As with maps, a segment without a range breaks the offset continuation for
                    // the next one.
                    previousSegmentRange = segmentRange != null ? (segmentUri, segmentRange) : null;
                    duration = null;
                    byteRange = null;
                    discontinuity = false;
                    break;
                }
            }
        }

        // A target duration and at least one segment are required, and per-segment tags left over
        // after the last URI make the playlist invalid.
        if (!targetDuration.HasValue || segments.Count == 0 || duration.HasValue || byteRange != null || discontinuity)
        {
            throw BuildDownloadException(StringTable.Text236());
        }

        return new HlsMedia(targetDuration.Value, mediaSequence, discontinuitySequence, segments);
    }
}
