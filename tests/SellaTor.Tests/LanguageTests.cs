/*
 * Checks that refusal messages from ApiClient and the download services follow
 * LocalizationService.Language, switching between zh-CN and English and comparing what each action
 * throws.
 */
using SellaTor.Services;

namespace SellaTor.Tests;

/// <summary>
/// Texts are (Chinese, English) pairs; these switch the process-wide language, so they run in the
/// "process-wide" collection, which runs alone.
/// </summary>
[Collection("process-wide")]
public class LanguageTests
{
    /// <summary>
    /// A message counts as Chinese if any character lies in the CJK Unified Ideographs block,
    /// U+4E00 to U+9FFF.
    /// </summary>
    private static bool IsChinese(string text) => text.Any(c => c >= '\u4e00' && c <= '\u9fff');

    /// <summary>
    /// Sets the language, requires LanguageChanged to fire exactly once, then runs each action,
    /// which must throw, and collects the messages in order.
    /// </summary>
    private static async Task<string[]> MessagesAsync(string language, params Func<Task>[] actions)
    {
        var raised = 0;
        EventHandler handler = (_, _) => raised++;
        LocalizationService.LanguageChanged += handler;
        try
        {
            LocalizationService.Language = language;
            Assert.Equal(1, raised);
            var messages = new List<string>();
            foreach (var action in actions)
            {
                messages.Add((await Assert.ThrowsAnyAsync<Exception>(action)).Message);
            }
            return [.. messages];
        }
        finally
        {
            LocalizationService.LanguageChanged -= handler;
            // Restoring zh-CN and unhooking the handler in finally happen even when an assertion
            // fails, so later tests in the collection start from the same language.
            LocalizationService.Language = "zh-CN";
        }
    }

    [Fact]
    public async Task Login_refusals_speak_the_current_language()
    {
        using var folder = new TestFolder();
        // The handler throws on any request, so a message that passes the language check came from
        // the client's own refusal of a blank account or an empty code.
        var api = new ApiClient(new AppSettingsService(folder.Path), new HttpClient(new Answer(_ => throw new InvalidOperationException())), new AppUpdateStore());
        Func<Task>[] refusals = [() => api.SendCodeAsync(" "), () => api.LoginAsync("a@b.c", "")];

        Assert.All(await MessagesAsync("zh-CN", refusals), message => Assert.True(IsChinese(message), message));
        Assert.All(await MessagesAsync(LocalizationService.EnglishLanguage, refusals), message => Assert.False(IsChinese(message), message));
    }

    [Fact]
    public async Task Download_refusals_speak_the_current_language()
    {
        using var folder = new TestFolder();
        var settings = new AppSettingsService(folder["settings"]);
        var service = new DownloadService(new FfmpegService(settings), settings, folder["cache"]);
        Func<Task>[] refusals =
        [
            () => Task.Run(() => DownloadService.EnsureMembership([new SellaTor.Models.MediaFormat { MemberBenefits = true }], null)),
            () => Task.Run(SellaTor.Services.Downloads.DownloadCache.Clear),
            () => Task.Run(() => SellaTor.Services.Downloads.DownloadCache.GetVerifiedSize(folder["missing"])),
        ];
        // The cache refusals are checked while a batch is open; EndBatch in finally closes it even
        // if an assertion fails, since this state is process-wide.
        service.BeginBatch();
        try
        {
            Assert.All(await MessagesAsync("zh-CN", refusals), message => Assert.True(IsChinese(message), message));
            Assert.All(await MessagesAsync(LocalizationService.EnglishLanguage, refusals), message => Assert.False(IsChinese(message), message));
        }
        finally
        {
            service.EndBatch();
        }
    }
}
