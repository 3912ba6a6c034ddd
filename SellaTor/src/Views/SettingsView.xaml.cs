using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using SellaTor.Services;
using SellaTor.Services.Downloads;
using SellaTor.Views.Dialogs;
using System;
using System.Threading.Tasks;

namespace SellaTor.Views;

public sealed partial class SettingsView : UserControl
{
    private readonly AppSettingsService _settings = new();
    private readonly ApiClient _apiClient;
    private bool _showingSettings;
    private string? _versionStatus;

    public SettingsView()
    {
        InitializeComponent();
        _apiClient = new ApiClient(_settings);
        LocalizationService.LanguageChanged += (_, _) => ApplyLanguage();
        ApplyLanguage();
    }

    private void ApplyLanguage()
    {
        TitleText.Text = LocalizationService.Text("设置", "Settings");
        LanguageLabel.Text = LocalizationService.Text("语言", "Language");
        DownloadFolderLabel.Text = LocalizationService.Text("下载文件夹", "Download folder");
        FfmpegLabel.Text = LocalizationService.Text("FFmpeg 路径", "FFmpeg path");
        FfmpegHintText.Text = LocalizationService.Text("留空时使用 PATH 中的 ffmpeg。", "Leave empty to use ffmpeg from the PATH.");
        ClearCacheButton.Content = LocalizationService.Text("清理下载缓存", "Clear download cache");
        PrivacyButton.Content = LocalizationService.Text("隐私协议", "Privacy Policy");
        VersionLabel.Text = LocalizationService.Text("版本", "Version");
        UpdateButton.Content = LocalizationService.Text("立即更新", "Update Now");
        CacheStatusText.Text = string.Empty;
        ShowVersionState();
    }

    /// <summary>
    /// Shows the stored settings, then checks the version.
    /// </summary>
    public async Task OnEnterAsync()
    {
        // The selection set here is the stored one, so the change handler must not store it again.
        _showingSettings = true;
        LanguageComboBox.SelectedIndex = _settings.Language == "zh-CN" ? 0 : 1;
        _showingSettings = false;
        DownloadFolderTextBox.Text = _settings.DownloadFolder;
        FfmpegPathTextBox.Text = _settings.FfmpegPath;
        CacheStatusText.Text = string.Empty;

        _versionStatus = null;
        UpdateButton.Visibility = Visibility.Collapsed;
        VersionStatusText.Text = LocalizationService.Text("正在检查更新…", "Checking for updates…");
        try
        {
            await AppUpdateStore.Shared.CheckVersionAsync(_apiClient);
        }
        catch (ForceUpdateRequiredException)
        {
            // The update prompt covers the window.
        }
        catch (Exception ex)
        {
            _versionStatus = ex.Message;
        }
        ShowVersionState();
    }

    private void ShowVersionState()
    {
        if (_versionStatus != null)
        {
            VersionStatusText.Text = LocalizationService.Text("检查更新失败：", "Update check failed: ") + _versionStatus;
        }
        else if (AppUpdateStore.Shared.HasCheckedVersion)
        {
            var hasNewVersion = AppUpdateStore.Shared.HasNewVersion;
            VersionStatusText.Text = hasNewVersion
                ? LocalizationService.Text("发现新版本", "A new version is available")
                : LocalizationService.Text("已是最新版本", "You are up to date");
            UpdateButton.Visibility = hasNewVersion ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    private void LanguageComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_showingSettings || LanguageComboBox.SelectedIndex < 0) return;
        _settings.Language = LanguageComboBox.SelectedIndex == 0 ? "zh-CN" : LocalizationService.EnglishLanguage;
        // Every page re-texts through LanguageChanged.
        LocalizationService.Language = _settings.Language;
    }

    private void DownloadFolderTextBox_LostFocus(object sender, RoutedEventArgs e)
    {
        _settings.DownloadFolder = DownloadFolderTextBox.Text.Trim();
        // An empty folder falls back to the default one, which is shown in its place.
        DownloadFolderTextBox.Text = _settings.DownloadFolder;
    }

    private void FfmpegPathTextBox_LostFocus(object sender, RoutedEventArgs e)
    {
        _settings.FfmpegPath = FfmpegPathTextBox.Text.Trim();
    }

    private void ClearCacheButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            DownloadCache.Clear();
            CacheStatusText.Text = LocalizationService.Text("下载缓存已清理。", "The download cache was cleared.");
        }
        catch (Exception ex)
        {
            // Clear refuses while a download runs.
            CacheStatusText.Text = ex.Message;
        }
    }

    private async void PrivacyButton_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new WebPageDialog(LocalizationService.Text("隐私协议", "Privacy Policy"), LoginDialog.PrivacyPolicyUrl) { XamlRoot = XamlRoot };
        await UpdatePresentationService.ShowAsync(dialog);
    }

    private void UpdateButton_Click(object sender, RoutedEventArgs e) => UpdatePresentationService.OpenOfficialWebsite();
}
