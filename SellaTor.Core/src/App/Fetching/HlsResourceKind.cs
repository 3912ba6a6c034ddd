/*
 * Names the kinds of HLS resource: playlists, keys, initialization data and media segments.
 */
namespace App.Fetching;

internal enum HlsResourceKind
{
    MainPlaylist,
    VariantPlaylist,
    AudioPlaylist,
    Key,
    Initialization,
    Segment
}
