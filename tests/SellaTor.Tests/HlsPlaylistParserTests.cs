/*
 * Checks HlsPlaylistParser.ParsePlaylist on inline playlists resolved against one fixed base URI.
 * A media playlist comes back through Media with Variants null, and a master playlist through
 * Variants and Renditions with Media null. Every refused input is expected to throw
 * DownloadException.
 */
using App.Fetching;
using SellaTor.Services;

namespace SellaTor.Tests;

public class HlsPlaylistParserTests
{
    private static readonly Uri Base = new("https://cdn.example/path/index.m3u8?sig=1");

    private static string Playlist(params string[] lines) => string.Join("\n", lines);

    [Fact]
    public void Media_playlists_keep_keys_maps_and_chained_byte_ranges()
    {
        // The leading byte order mark must be tolerated before #EXTM3U, and the blank line near
        // the end must be skipped.
        var playlist = HlsPlaylistParser.ParsePlaylist("\uFEFF" + Playlist(
            "#EXTM3U", "#EXT-X-TARGETDURATION:4", "#EXT-X-MEDIA-SEQUENCE:7",
            "#EXT-X-MAP:URI=\"init.mp4\",BYTERANGE=\"100@0\"",
            "#EXTINF:4.0,", "#EXT-X-BYTERANGE:500@100", "media.mp4",
            "#EXTINF:3.5,title", "#EXT-X-BYTERANGE:300", "media.mp4",
            "#EXT-X-KEY:METHOD=AES-128,URI=\"/keys/k1\",IV=0x000102030405060708090a0b0c0d0e0f",
            "#EXT-X-DISCONTINUITY", "#EXTINF:2,", "https://other.example/seg3.ts",
            "#EXT-X-KEY:METHOD=NONE", "#EXTINF:1,", "seg4.ts", "", "#EXT-X-ENDLIST"), Base);

        var media = playlist.Media;
        Assert.Null(playlist.Variants);
        Assert.Equal((4, 7UL), (media.Target, media.Sequence));
        Assert.Equal([4.0, 3.5, 2, 1], media.Segments.Select(s => s.Duration));
        Assert.Equal(new Uri("https://cdn.example/path/media.mp4"), media.Segments[0].Url);
        // A byte range without @ continues from the one before it: the first is 500@100, so the
        // second, 300, starts at 100 + 500 = 600.
        Assert.Equal([(100L, 500L), (600L, 300L)], media.Segments.Take(2).Select(s => (s.Range!.Offset, s.Range.Length)));
        // The map tag stays in force for later segments, so segment 1 still carries init.mp4.
        Assert.Equal(new Uri("https://cdn.example/path/init.mp4"), media.Segments[1].Map!.Url);
        // The key and discontinuity tags attach to the next segment; the key lasts until
        // METHOD=NONE clears it for segment 3, while the discontinuity flag covers segment 2 only.
        Assert.Equal(new Uri("https://cdn.example/keys/k1"), media.Segments[2].Key!.Url);
        Assert.True(media.Segments[2].Discontinuity);
        Assert.Null(media.Segments[3].Key);
        Assert.False(media.Segments[3].Discontinuity);
    }

    [Fact]
    public void Master_playlists_list_variants_and_renditions()
    {
        var playlist = HlsPlaylistParser.ParsePlaylist(Playlist(
            "#EXTM3U",
            "#EXT-X-MEDIA:TYPE=AUDIO,GROUP-ID=\"aud\",NAME=\"en\",DEFAULT=YES,URI=\"a/en.m3u8\"",
            "#EXT-X-MEDIA:TYPE=AUDIO,GROUP-ID=\"aud\",NAME=\"fr\"",
            "#EXT-X-STREAM-INF:BANDWIDTH=1280000,CODECS=\"avc1.4d401f,mp4a.40.2\",RESOLUTION=1280x720,AUDIO=\"aud\"",
            "v720.m3u8",
            "#EXT-X-STREAM-INF:BANDWIDTH=640000",
            "v-unknown.m3u8"), Base);

        // Height is taken from the second half of RESOLUTION, so 1280x720 gives 720; a missing
        // RESOLUTION or AUDIO leaves null.
        Assert.Equal([(1280000L, (int?)720, "aud"), (640000L, null, null)], playlist.Variants.Select(v => (v.Bandwidth, v.Height, v.AudioGroup)));
        Assert.Equal(new Uri("https://cdn.example/path/v720.m3u8"), playlist.Variants[0].Url);
        // Only the en rendition has DEFAULT=YES and a URI.
        Assert.Equal([(true, true), (false, false)], playlist.Renditions.Select(r => (r.IsDefault, r.Url is not null)));
        Assert.Null(playlist.Media);
    }

    [Fact]
    public void Malformed_or_unhandled_playlists_are_refused()
    {
        // In order: no #EXTM3U header, no #EXT-X-ENDLIST, an #EXTINF with no URI after it, a
        // negative duration, no target duration, a byte range with no offset and nothing before
        // it, SAMPLE-AES, a repeated attribute, an AES-128 key combined with a byte range, an ftp
        // scheme, zero bandwidth, a variant with no URI, and a segment tag inside a master
        // playlist.
        string[][] refused =
        [
            ["#EXTINF:1,", "a.ts", "#EXT-X-ENDLIST"],
            ["#EXTM3U", "#EXT-X-TARGETDURATION:1", "#EXTINF:1,", "a.ts"],
            ["#EXTM3U", "#EXT-X-TARGETDURATION:1", "#EXTINF:1,", "a.ts", "#EXTINF:1,", "#EXT-X-ENDLIST"],
            ["#EXTM3U", "#EXT-X-TARGETDURATION:1", "#EXTINF:-1,", "a.ts", "#EXT-X-ENDLIST"],
            ["#EXTM3U", "#EXTINF:1,", "a.ts", "#EXT-X-ENDLIST"],
            ["#EXTM3U", "#EXT-X-TARGETDURATION:1", "#EXT-X-BYTERANGE:10", "#EXTINF:1,", "a.ts", "#EXT-X-ENDLIST"],
            ["#EXTM3U", "#EXT-X-TARGETDURATION:1", "#EXT-X-KEY:METHOD=SAMPLE-AES,URI=\"k\"", "#EXTINF:1,", "a.ts", "#EXT-X-ENDLIST"],
            ["#EXTM3U", "#EXT-X-TARGETDURATION:1", "#EXT-X-KEY:METHOD=AES-128,URI=\"k\",URI=\"j\"", "#EXTINF:1,", "a.ts", "#EXT-X-ENDLIST"],
            ["#EXTM3U", "#EXT-X-TARGETDURATION:1", "#EXT-X-KEY:METHOD=AES-128,URI=\"k\"", "#EXT-X-BYTERANGE:10@0", "#EXTINF:1,", "a.ts", "#EXT-X-ENDLIST"],
            ["#EXTM3U", "#EXT-X-TARGETDURATION:1", "#EXTINF:1,", "ftp://cdn.example/a.ts", "#EXT-X-ENDLIST"],
            ["#EXTM3U", "#EXT-X-STREAM-INF:BANDWIDTH=0", "v.m3u8"],
            ["#EXTM3U", "#EXT-X-STREAM-INF:BANDWIDTH=10"],
            ["#EXTM3U", "#EXT-X-STREAM-INF:BANDWIDTH=10", "#EXTINF:1,", "v.m3u8"],
        ];
        foreach (var lines in refused)
        {
            Assert.Throws<DownloadException>(() => HlsPlaylistParser.ParsePlaylist(Playlist(lines), Base));
        }
    }
}
