using SellaTor.Models;
using SellaTor.Services;

namespace SellaTor.Tests;

public class DownloadPlanTests
{
    /// <summary>
    /// MergeAudio defaults to true here, so the video needs a separate audio track.
    /// </summary>
    private static MediaFormat Video(bool mergeAudio = true) => new() { MediaType = "video", MergeAudio = mergeAudio, Url = "https://cdn.example/v" };
    private static MediaFormat Audio() => new() { MediaType = "audio", Url = "https://cdn.example/a" };

    [Fact]
    public void Automatic_plans_cover_one_format_a_video_audio_pair_and_entries_only()
    {
        var entries = new List<MediaFormat> { Video(), Video() };
        // Entries take priority over Formats and come back as the same list instance.
        Assert.Same(entries, Assert.IsType<DownloadPlan.Entries>(DownloadService.TryCreateAutomaticPlan(new ResourceData { Entries = entries })).Items);
        var single = Audio();
        Assert.Same(single, Assert.IsType<DownloadPlan.Direct>(DownloadService.TryCreateAutomaticPlan(new ResourceData { Formats = [single] })).Format);

        var (video, audio) = (Video(), Audio());
        // List order does not matter: audio listed first still gives Merge(video, audio).
        Assert.Equal(new DownloadPlan.Merge(video, audio), DownloadService.TryCreateAutomaticPlan(new ResourceData { Formats = [audio, video] }));
        var complete = Video(mergeAudio: false);
        // A video that carries its own audio is saved directly, and the spare audio is ignored.
        Assert.Equal(new DownloadPlan.Direct(complete), DownloadService.TryCreateAutomaticPlan(new ResourceData { Formats = [complete, Audio()] }));
        // Ambiguous sets, such as two videos or two audios for one video, give null and leave the
        // choice open.
        Assert.Null(DownloadService.TryCreateAutomaticPlan(new ResourceData { Formats = [Video(), Video()] }));
        Assert.Null(DownloadService.TryCreateAutomaticPlan(new ResourceData { Formats = [Video(), Audio(), Audio()] }));
    }

    [Fact]
    public void A_chosen_video_that_needs_audio_is_merged_with_the_given_or_first_audio()
    {
        var (video, first, second) = (Video(), Audio(), Audio());
        var resource = new ResourceData { Formats = [video, first, second] };

        // An audio or a complete video is saved directly. A video needing audio takes the given
        // audio, else the first in Formats. With no audio at all it goes direct.
        Assert.Equal(new DownloadPlan.Direct(first), DownloadService.CreatePlanFromSelection(resource, first));
        var complete = Video(mergeAudio: false);
        Assert.Equal(new DownloadPlan.Direct(complete), DownloadService.CreatePlanFromSelection(resource, complete));
        Assert.Equal(new DownloadPlan.Merge(video, first), DownloadService.CreatePlanFromSelection(resource, video));
        Assert.Equal(new DownloadPlan.Merge(video, second), DownloadService.CreatePlanFromSelection(resource, video, second));
        Assert.Equal(new DownloadPlan.Direct(video), DownloadService.CreatePlanFromSelection(new ResourceData { Formats = [video] }, video));
    }

    [Fact]
    public void Membership_formats_need_a_member()
    {
        var member = new MediaFormat { MemberBenefits = true };
        // MemberState 2 and 3 count as members, and plain formats pass even without a user. A
        // member format throws when there is no user, and with code 1008 for state 1.
        DownloadService.EnsureMembership([new MediaFormat()], null);
        DownloadService.EnsureMembership([member], new UserInfo { MemberState = 2 });
        DownloadService.EnsureMembership([member], new UserInfo { MemberState = 3 });

        Assert.True(Assert.Throws<ApiException>(() => DownloadService.EnsureMembership([new MediaFormat(), member], null)).RequiresMembership);
        Assert.Equal(1008, Assert.Throws<ApiException>(() => DownloadService.EnsureMembership([member], new UserInfo { MemberState = 1 })).Code);
    }
}
