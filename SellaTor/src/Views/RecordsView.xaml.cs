/*
 * Shows the signed-in user's extraction history as a paged list that grows as the user scrolls.
 * LoadFirstPageAsync resets paging and fetches page 1, and the list's container event asks
 * LoadPageAsync for the next page once a row near the end is realized. The fields _isLoading,
 * _hasLoaded, _hasMore and _currentPage are shared by loading, scrolling and deletion: while a
 * fetch runs, new load requests return at once, and scrolling fetches nothing until a page has
 * loaded. Each row can be reused (raising ReExtractRequested with its link), copied to the
 * clipboard or deleted through the API, and outcomes appear in a state panel or a short toast.
 */
using SellaTor.Models;
using SellaTor.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SellaTor.Views;

public sealed partial class RecordsView : Microsoft.UI.Xaml.Controls.UserControl
{
    /// <summary>
    /// Used both as the request size and as the end-of-data test: a page returning fewer than 20
    /// records stops further paging.
    /// </summary>
    private const int PageSize = 20;
    private readonly AppSettingsService _settings = new();
    private readonly ApiClient _apiClient;
    private int _currentPage;
    private bool _isLoading;
    private bool _hasLoaded;
    private bool _hasMore = true;
    /// <summary>
    /// Holds the timer of the toast now shown, so a newer toast can cancel the older one's pending
    /// hide.
    /// </summary>
    private CancellationTokenSource? _toastCancellation;

    public ObservableCollection<AnalyzeRecord> Records { get; } = new();

    public RecordsView()
    {
        InitializeComponent();
        _apiClient = new ApiClient(_settings);
        // Relabels the text set from code whenever the app language changes.
        LocalizationService.LanguageChanged += (_, _) => ApplyLanguage();
        ApplyLanguage();
    }

    private void ApplyLanguage()
    {
        LoadMoreText.Text = LocalizationService.Text("正在加载更多…", "Loading more…");
        NoMoreText.Text = LocalizationService.Text("没有更多了", "No more records");
        RetryButton.Content = LocalizationService.Text("重新加载", "Retry");
    }

    public event EventHandler<ReExtractRequestedEventArgs>? ReExtractRequested;

    private async void RefreshButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
    {
        await LoadFirstPageAsync();
    }

    /// <summary>
    /// Lets the hosting page reload the list each time this view is entered.
    /// </summary>
    public Task ReloadOnEnterAsync()
    {
        return LoadFirstPageAsync();
    }

    private async Task LoadFirstPageAsync()
    {
        // A reload asked for during a fetch is dropped rather than queued, so the list is not
        // cleared under a page still arriving.
        if (_isLoading)
        {
            return;
        }

        Records.Clear();
        _currentPage = 0;
        // Clearing _hasLoaded stops the scroll handler from requesting page 2 before page 1 has
        // returned.
        _hasLoaded = false;
        _hasMore = true;
        NoMoreText.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
        await LoadPageAsync(1);
    }

    private async void RecordsList_ContainerContentChanging(
        Microsoft.UI.Xaml.Controls.ListViewBase sender,
        Microsoft.UI.Xaml.Controls.ContainerContentChangingEventArgs args)
    {
        // Example: with 20 rows loaded, realizing index 17 or later asks for page 2; recycled
        // containers and any state that forbids a fetch are ignored.
        if (args.InRecycleQueue || _isLoading || !_hasMore || !_hasLoaded || args.ItemIndex < Records.Count - 3)
        {
            return;
        }

        await LoadPageAsync(_currentPage + 1);
    }

    private async Task LoadPageAsync(int page)
    {
        if (_isLoading)
        {
            return;
        }

        if (page > 1 && !_hasMore)
        {
            return;
        }

        // Without a token nothing is fetched and _isLoading is never set, so the sign-in message
        // stays until a later reload.
        if (string.IsNullOrWhiteSpace(_settings.Token))
        {
            ShowState(LocalizationService.Text("请先在首页登录账号。", "Please sign in on the home page first."), false);
            return;
        }

        _isLoading = true;
        // The first page uses the full-panel ring and message; later pages only show the small
        // footer panel.
        var isFirstPage = page == 1;
        if (isFirstPage)
        {
            LoadingRing.IsActive = true;
            LoadingRing.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            StateText.Text = LocalizationService.Text("正在加载提取记录…", "Loading extraction history…");
            StatePanel.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            RetryButton.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
            StateIcon.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
        }
        else
        {
            NoMoreText.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
            LoadMorePanel.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
        }

        try
        {
            var pageRecords = await _apiClient.GetRecordsAsync(PageSize, page);
            foreach (var record in pageRecords)
            {
                // Records already listed are skipped by Id, which absorbs overlap when server
                // pages shift after deletions; the check scans the whole list for each incoming
                // record.
                if (Records.All(item => item.Id != record.Id))
                {
                    Records.Add(record);
                }
            }

            _currentPage = page;
            _hasLoaded = true;
            // Example: a reply of 20 records keeps _hasMore true; a reply of 7 ends paging and
            // shows the no-more footer if any rows are listed.
            _hasMore = pageRecords.Count == PageSize;
            NoMoreText.Visibility = !_hasMore && Records.Count > 0
                ? Microsoft.UI.Xaml.Visibility.Visible
                : Microsoft.UI.Xaml.Visibility.Collapsed;
            StatePanel.Visibility = Records.Count == 0
                ? Microsoft.UI.Xaml.Visibility.Visible
                : Microsoft.UI.Xaml.Visibility.Collapsed;
            StateText.Text = Records.Count == 0
                ? LocalizationService.Text("暂无提取记录", "No extraction history")
                : string.Empty;
            StateIcon.Visibility = Records.Count == 0
                ? Microsoft.UI.Xaml.Visibility.Visible
                : Microsoft.UI.Xaml.Visibility.Collapsed;
        }
        catch (Exception ex)
        {
            // A failed first page shows the error with a retry button; a failed later page keeps
            // the rows and only toasts, and _currentPage is unchanged so the same page is asked
            // for again.
            if (isFirstPage)
            {
                ShowState(ex.Message, true);
            }
            else
            {
                ShowToast(LocalizationService.Text($"加载失败：{ex.Message}", $"Failed to load: {ex.Message}"));
            }
        }
        finally
        {
            // Runs on success and failure alike; if _isLoading were not reset here, every later
            // load would be refused.
            _isLoading = false;
            LoadingRing.IsActive = false;
            LoadingRing.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
            LoadMorePanel.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
        }
    }

    private void ReuseRecordButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
    {
        // The button's Tag carries the record's link; a missing Tag becomes an empty string, which
        // is still passed on.
        if (sender is Microsoft.UI.Xaml.Controls.Button button &&
            (button.Tag?.ToString() ?? string.Empty) is var link)
        {
            ReExtractRequested?.Invoke(this, new ReExtractRequestedEventArgs(link));
        }
    }

    private void CopyRecordButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
    {
        if (sender is not Microsoft.UI.Xaml.Controls.Button button)
        {
            return;
        }

        // Tag holds the text to copy; blank text is ignored without a toast.
        var text = button.Tag?.ToString() ?? string.Empty;
        if (string.IsNullOrWhiteSpace(text))
        {
            return;
        }

        try
        {
            var package = new Windows.ApplicationModel.DataTransfer.DataPackage();
            package.SetText(text);
            Windows.ApplicationModel.DataTransfer.Clipboard.SetContent(package);
            // Flush keeps the copied text on the clipboard after the app closes.
            Windows.ApplicationModel.DataTransfer.Clipboard.Flush();
            ShowToast(LocalizationService.Text("复制成功", "Copied"));
        }
        catch (Exception ex)
        {
            ShowToast(LocalizationService.Text($"复制失败：{ex.Message}", $"Copy failed: {ex.Message}"));
        }
    }

    private async void DeleteRecordButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
    {
        // The Tag must parse as an integer record id; otherwise the click does nothing.
        if (sender is not Microsoft.UI.Xaml.Controls.Button button ||
            !int.TryParse(button.Tag?.ToString(), out var id))
        {
            return;
        }

        // Disabled while the request runs so one row cannot be deleted twice at once; finally
        // re-enables it even if its row has been removed.
        button.IsEnabled = false;
        try
        {
            await _apiClient.DeleteRecordsAsync(new[] { id });
            // The local row is removed only after the server call returns without throwing, so a
            // failed delete leaves the list as it was.
            var record = Records.FirstOrDefault(item => item.Id == id);
            if (record is not null)
            {
                Records.Remove(record);
            }

            // The server's pages shift up after a deletion, so the next load asks again for the
            // page that now holds the first record not shown; the rows already listed are skipped.
            _currentPage = Records.Count / PageSize;
            // Deleting the last row shows the empty state directly when no page is left; otherwise
            // the next page is fetched, since with no rows realized scrolling never asks for it.
            if (Records.Count == 0 && _hasMore)
            {
                // Example: deleting the only row leaves Count at 0, so _currentPage becomes 0 and
                // page 1 is fetched again.
                await LoadPageAsync(_currentPage + 1);
            }
            else if (Records.Count == 0)
            {
                ShowState(LocalizationService.Text("暂无提取记录", "No extraction history"), false);
            }

            ShowToast(LocalizationService.Text("删除成功", "Deleted"));
        }
        catch (Exception ex)
        {
            ShowToast(LocalizationService.Text($"删除失败：{ex.Message}", $"Delete failed: {ex.Message}"));
        }
        finally
        {
            button.IsEnabled = true;
        }
    }

    private void ShowState(string message, bool showRetry)
    {
        // During a forced update, state messages and toasts are both suppressed.
        if (AppUpdateStore.Shared.IsForceUpdateRequired)
        {
            return;
        }

        StatePanel.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
        StateText.Text = message;
        StateIcon.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
        RetryButton.Visibility = showRetry
            ? Microsoft.UI.Xaml.Visibility.Visible
            : Microsoft.UI.Xaml.Visibility.Collapsed;
    }

    private async void ShowToast(string message)
    {
        if (AppUpdateStore.Shared.IsForceUpdateRequired)
        {
            return;
        }

        // Cancelling the previous token makes the older toast's delay throw
        // OperationCanceledException, so it cannot hide this message early; this toast hides
        // itself after 1.5 seconds.
        _toastCancellation?.Cancel();
        _toastCancellation?.Dispose();
        _toastCancellation = new CancellationTokenSource();
        var cancellation = _toastCancellation.Token;
        ToastText.Text = message;
        ToastBorder.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
        try
        {
            await Task.Delay(1500, cancellation);
            ToastBorder.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
        }
        catch (OperationCanceledException)
        {
        }
    }
}
