using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using SellaTor.Models;
using SellaTor.Services;
using SellaTor.Services.Downloads;
using SellaTor.Views.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SellaTor.Views;

/// <summary>
/// One row of the formats list: a format of a resource, or a resource's playlist entries when it
/// has no formats (Format is null).
/// </summary>
public sealed class FormatChoice(int number, ResourceData resource, MediaFormat? format, string title, string detail)
{
    public int Number { get; } = number;
    public ResourceData Resource { get; } = resource;
    public MediaFormat? Format { get; } = format;
    public string Title { get; } = title;
    public string Detail { get; } = detail;
}

public sealed partial class HomeView : UserControl
{
    private readonly AppSettingsService _settings = new();
    private readonly ApiClient _apiClient;
    private readonly NetworkRouteService _route = new();
    private readonly DownloadService _downloads;
    private List<ResourceData> _resources = new();
    private CancellationTokenSource? _activeTask;
    private bool _downloading;

    public ObservableCollection<FormatChoice> Choices { get; } = new();

    public HomeView()
    {
        InitializeComponent();
        _apiClient = new ApiClient(_settings);
        _downloads = new DownloadService(new FfmpegService(_settings), _settings);
        LocalizationService.LanguageChanged += (_, _) => ApplyLanguage();
        ApplyLanguage();
    }

    public bool IsLoggedIn => !string.IsNullOrWhiteSpace(_settings.Token);

    public UserInfo? CurrentUserInfo { get; private set; }

    /// <summary>
    /// Raised whenever IsLoggedIn or CurrentUserInfo may have changed.
    /// </summary>
    public event EventHandler? AccountStateChanged;

    /// <summary>
    /// A text while a link is being analyzed, null otherwise; MainWindow shows its busy overlay
    /// from it.
    /// </summary>
    public string? ProcessingLoadingText { get; private set; }

    public event EventHandler? ProcessingLoadingChanged;

    private void ApplyLanguage()
    {
        TitleText.Text = LocalizationService.Text("粘贴链接，提取并保存媒体", "Paste a link to extract and save its media");
        LinkTextBox.PlaceholderText = LocalizationService.Text("请粘贴视频或音频链接", "Paste a video or audio link");
        ExtractButton.Content = LocalizationService.Text("提取", "Extract");
        DownloadButton.Content = LocalizationService.Text("下载", "Download");
        CancelButton.Content = LocalizationService.Text("取消", "Cancel");
        ShowResources();
    }

    public async Task RefreshTokenThenUserInfoAsync()
    {
        if (!IsLoggedIn) return;
        try
        {
            await _apiClient.RefreshTokenAsync();
        }
        catch
        {
            // A 1003 reply has already signed out in ApiClient; any other failure keeps the
            // stored sign-in, so the user info is still tried.
        }
        await LoadUserInfoAsync();
    }

    public async Task HandleAccountButtonAsync()
    {
        var dialog = new LoginDialog(_apiClient) { XamlRoot = XamlRoot };
        await UpdatePresentationService.ShowAsync(dialog);
        if (dialog.LoginSucceeded)
        {
            await LoadUserInfoAsync();
        }
    }

    public void SignOut()
    {
        _settings.SignOut();
        CurrentUserInfo = null;
        AccountStateChanged?.Invoke(this, EventArgs.Empty);
    }

    public void SetLink(string link) => LinkTextBox.Text = link;

    public void SetApplicationActive(bool active) => _downloads.SetApplicationActive(active);

    public void CancelActiveTask() => _activeTask?.Cancel();

    /// <summary>
    /// A failure other than a sign-in refusal keeps the user info that was shown.
    /// </summary>
    private async Task LoadUserInfoAsync()
    {
        if (IsLoggedIn)
        {
            try
            {
                CurrentUserInfo = await _apiClient.GetUserInfoAsync();
            }
            catch
            {
            }
        }
        if (!IsLoggedIn) CurrentUserInfo = null;
        AccountStateChanged?.Invoke(this, EventArgs.Empty);
    }

    private void SetProcessing(string? text)
    {
        ProcessingLoadingText = text;
        ProcessingLoadingChanged?.Invoke(this, EventArgs.Empty);
    }

    private async void ExtractButton_Click(object sender, RoutedEventArgs e)
    {
        var link = LinkTextBox.Text.Trim();
        if (link.Length == 0)
        {
            ShowMessage(LocalizationService.Text("请先粘贴链接。", "Paste a link first."), InfoBarSeverity.Warning);
            return;
        }
        if (!IsLoggedIn)
        {
            await HandleAccountButtonAsync();
            if (!IsLoggedIn) return;
        }

        using var task = BeginTask();
        MessageBar.IsOpen = false;
        SavedPathText.Text = string.Empty;
        SetProcessing(LocalizationService.Text("正在解析链接…", "Analyzing the link…"));
        try
        {
            var country = await _route.GetCountryCodeAsync(task.Token);
            var result = await _apiClient.AnalyzeAsync(link, country, task.Token);
            _resources = result.Resources;
            ShowResources();
            if (_resources.Count == 0)
            {
                ShowMessage(LocalizationService.Text("没有找到可下载的资源。", "No downloadable media was found."), InfoBarSeverity.Informational);
            }
            // Each analysis changes the extraction count on the account card.
            await LoadUserInfoAsync();
        }
        catch (Exception ex)
        {
            ShowFailure(ex);
        }
        finally
        {
            SetProcessing(null);
            EndTask(task);
        }
    }

    private async void DownloadButton_Click(object sender, RoutedEventArgs e)
    {
        // A picked row downloads that choice; with none, every resource takes its automatic plan.
        var jobs = FormatsList.SelectedItem is FormatChoice choice
            ? [(choice.Number, choice.Format is null
                ? DownloadService.TryCreateAutomaticPlan(choice.Resource)
                : DownloadService.CreatePlanFromSelection(choice.Resource, choice.Format))]
            : _resources.Select((resource, index) => (Number: index + 1, Plan: DownloadService.TryCreateAutomaticPlan(resource))).ToList();
        if (jobs.Count == 0 || jobs.Any(job => job.Plan is null))
        {
            ShowMessage(LocalizationService.Text("请选择要下载的格式。", "Choose a format to download."), InfoBarSeverity.Warning);
            return;
        }

        using var task = BeginTask();
        SetDownloading(true);
        MessageBar.IsOpen = false;
        SavedPathText.Text = string.Empty;
        var saved = new List<string>();
        var progress = new Progress<DownloadProgress>(ShowProgress);
        var batchStarted = false;
        try
        {
            foreach (var job in jobs)
            {
                DownloadService.EnsureMembership(PlanFormats(job.Plan!), CurrentUserInfo);
            }
            _downloads.BeginBatch();
            batchStarted = true;
            foreach (var job in jobs)
            {
                saved.Add(await _downloads.ExecuteAsync(job.Plan!, job.Number, progress, task.Token));
            }
            SavedPathText.Text = LocalizationService.Text("已保存到：", "Saved to: ") + string.Join(Environment.NewLine, saved);
            ShowMessage(LocalizationService.Text("下载完成。", "Download finished."), InfoBarSeverity.Success);
        }
        catch (Exception ex)
        {
            ShowFailure(ex);
        }
        finally
        {
            if (batchStarted) _downloads.EndBatch();
            SetDownloading(false);
            EndTask(task);
        }
    }

    private void CancelButton_Click(object sender, RoutedEventArgs e) => CancelActiveTask();

    private static IEnumerable<MediaFormat> PlanFormats(DownloadPlan plan) => plan switch
    {
        DownloadPlan.Direct direct => [direct.Format],
        DownloadPlan.Merge merge => [merge.Video, merge.Audio],
        DownloadPlan.Entries entries => entries.Items,
        _ => []
    };

    /// <summary>
    /// A new task cancels the one before it, so the overlay or the progress belongs to one task.
    /// </summary>
    private CancellationTokenSource BeginTask()
    {
        _activeTask?.Cancel();
        return _activeTask = new CancellationTokenSource();
    }

    private void EndTask(CancellationTokenSource task)
    {
        if (ReferenceEquals(_activeTask, task)) _activeTask = null;
    }

    private void SetDownloading(bool downloading)
    {
        _downloading = downloading;
        // The cache holds one batch at a time, so a second download cannot start while one runs.
        ExtractButton.IsEnabled = !downloading;
        DownloadButton.IsEnabled = !downloading && Choices.Count > 0;
        CancelButton.Visibility = downloading ? Visibility.Visible : Visibility.Collapsed;
        ProgressPanel.Visibility = downloading ? Visibility.Visible : Visibility.Collapsed;
        if (downloading) ShowProgress(new DownloadProgress(DownloadPhase.Preparing, null));
    }

    private void ShowProgress(DownloadProgress progress)
    {
        if (!_downloading) return;
        var phase = progress.Phase switch
        {
            DownloadPhase.Preparing => LocalizationService.Text("准备中", "Preparing"),
            DownloadPhase.Downloading => LocalizationService.Text("下载中", "Downloading"),
            DownloadPhase.Merging => LocalizationService.Text("合并中", "Merging"),
            DownloadPhase.Saving => LocalizationService.Text("保存中", "Saving"),
            _ => LocalizationService.Text("已完成", "Finished")
        };
        PhaseText.Text = progress.Value is double value ? $"{phase} {value:P0}" : phase;
        DownloadProgressBar.IsIndeterminate = progress.Value is null;
        DownloadProgressBar.Value = progress.Value ?? 0;
    }

    /// <summary>
    /// Rebuilds the list in the current language; the resource number is the resource's place in
    /// the analysis, starting at 1.
    /// </summary>
    private void ShowResources()
    {
        Choices.Clear();
        for (var index = 0; index < _resources.Count; index++)
        {
            var resource = _resources[index];
            var label = _resources.Count > 1 ? LocalizationService.Text($"资源 {index + 1}", $"Resource {index + 1}") : string.Empty;
            if (resource.Formats.Count == 0)
            {
                Choices.Add(new FormatChoice(index + 1, resource, null,
                    LocalizationService.Text($"播放列表（{resource.Entries.Count} 个条目）", $"Playlist ({resource.Entries.Count} entries)"), label));
                continue;
            }
            foreach (var format in resource.Formats)
            {
                var kind = format.IsAudio ? LocalizationService.Text("音频", "Audio")
                    : format.IsVideo ? LocalizationService.Text("视频", "Video")
                    : LocalizationService.Text("文件", "File");
                var title = string.Join(" · ", new[] { kind, format.Resolution, format.FormatNote, format.Extension.ToUpperInvariant() }
                    .Where(part => !string.IsNullOrWhiteSpace(part)));
                var detail = string.Join(" · ", new[]
                {
                    label,
                    format.VideoCodec,
                    format.AudioCodec,
                    format.MemberBenefits ? LocalizationService.Text("会员专享", "Members only") : string.Empty
                }.Where(part => !string.IsNullOrWhiteSpace(part)));
                Choices.Add(new FormatChoice(index + 1, resource, format, title, detail));
            }
        }
        DownloadButton.IsEnabled = !_downloading && Choices.Count > 0;
    }

    private void ShowFailure(Exception ex)
    {
        switch (ex)
        {
            case OperationCanceledException:
            case ForceUpdateRequiredException:
                // Cancelling is the user's own choice, and a forced update shows its own prompt.
                return;
            case ApiException { RequiresLogin: true }:
                SignOut();
                ShowMessage(LocalizationService.Text("登录已失效，请重新登录。", "Your sign-in has expired. Please sign in again."), InfoBarSeverity.Warning);
                return;
            case ApiException { RequiresMembership: true }:
                ShowMessage(LocalizationService.Text("该资源需要会员，请开通会员后重试。", "A membership is needed for this resource."), InfoBarSeverity.Warning);
                return;
            default:
                ShowMessage(ex.Message, InfoBarSeverity.Error);
                return;
        }
    }

    private void ShowMessage(string message, InfoBarSeverity severity)
    {
        // While a forced update is pending, the update prompt is the only message.
        if (AppUpdateStore.Shared.IsForceUpdateRequired) return;
        MessageBar.Message = message;
        MessageBar.Severity = severity;
        MessageBar.IsOpen = true;
    }
}
