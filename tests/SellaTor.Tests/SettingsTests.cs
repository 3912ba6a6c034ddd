using SellaTor.Services;

namespace SellaTor.Tests;

public class SettingsTests
{
    [Fact]
    public async Task Settings_saved_at_once_keep_each_other_and_a_locked_file_is_not_reset()
    {
        using var folder = new TestFolder();
        var settings = new AppSettingsService(folder.Path);
        // Two settings saved at the same moment both stay.
        for (var round = 0; round < 50; round++)
        {
            // The barrier starts both writes together, so a save that overwrote the other setting
            // would show.
            using var start = new Barrier(2);
            var value = round.ToString();
            await Task.WhenAll(
                Task.Run(() => { start.SignalAndWait(); settings.FfmpegPath = value; }),
                Task.Run(() => { start.SignalAndWait(); settings.DownloadFolder = value; }));
            Assert.Equal((value, value), (settings.FfmpegPath, settings.DownloadFolder));
        }

        // A settings file that another program holds open is not overwritten with defaults.
        settings.Token = "token";
        // FileShare.None blocks the save, which must throw instead of writing defaults.
        using (new FileStream(folder["settings.json"], FileMode.Open, FileAccess.Read, FileShare.None))
        {
            Assert.ThrowsAny<IOException>(() => settings.Language = LocalizationService.EnglishLanguage);
        }
        // The failed save leaves the values in memory as they were: FfmpegPath "49" is from the
        // last round.
        Assert.Equal(("token", "49", "zh-CN"), (settings.Token, settings.FfmpegPath, settings.Language));
    }
}
