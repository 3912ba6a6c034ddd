/*
 * Hosts the main window's three pages (home, records, settings), switching between them by
 * visibility, with a sidebar, a hover account card and a processing overlay. The constructor wires
 * window events: language changes, home-page account and loading changes, activation (forwarded to
 * the home page and the update presenter) and close (disposes the presenter and cancels the home
 * page's task). While AppUpdateStore.Shared reports a forced update, the popup, toolbar flyouts
 * and overlay stay hidden, and the update presenter's callback closes any that are open. On the
 * home page's first Loaded event, the update check runs alongside token and user-info refresh.
 */
using SellaTor.Models;
using SellaTor.Services;
using SellaTor.Views;
using Microsoft.UI;
using Microsoft.UI.Input;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using System;
using System.IO;
using System.Threading.Tasks;

namespace SellaTor;

public sealed partial class MainWindow : Window
{
    /// <summary>
    /// Built in the constructor with a callback that closes the account popup, any toolbar flyout,
    /// the loading overlay and the records page's toast, so none of them covers the update UI.
    /// </summary>
    private readonly UpdatePresentationService _updatesPresentation;
    /// <summary>
    /// Colors as "#AARRGGBB" strings parsed by Brush: Brand and Secondary color the selected and
    /// unselected sidebar icon and text, and BrandSoft fills the selected button's background.
    /// </summary>
    private const string Brand = "#FF1681E5";
    private const string Secondary = "#FF636F8C";
    private const string BrandSoft = "#FFE6F2FF";
    /// <summary>
    /// ShowToolbarFlyout hides this flyout before showing another, and ToolbarFlyout_Closed clears
    /// it only if the closing flyout is still this one.
    /// </summary>
    private Flyout? _activeFlyout;
    /// <summary>
    /// A delayed close of the account popup is skipped while the pointer is over either the button
    /// or the card.
    /// </summary>
    private bool _pointerOverAccountButton;
    private bool _pointerOverAccountCard;
    /// <summary>
    /// Bumped on every hover enter, scheduled close and sign-out, so a delayed close acts only if
    /// nothing bumped it during its wait.
    /// </summary>
    private int _accountHoverVersion;
    /// <summary>
    /// Loaded can fire more than once, so this flag keeps the startup requests to a single run.
    /// </summary>
    private bool _didRunStartupRequests;

    public MainWindow()
    {
        InitializeComponent();
        _updatesPresentation = new UpdatePresentationService(
            this,
            AppUpdateStore.Shared,
            () =>
            {
                AccountPopup.IsOpen = false;
                _activeFlyout?.Hide();
                ProcessingLoadingOverlay.Visibility = Visibility.Collapsed;
                ProcessingLoadingRing.IsActive = false;
                // The toast lives inside RecordsPage and is found by name; if the lookup fails,
                // nothing is hidden.
                var toast = RecordsPage.FindName("ToastBorder") as FrameworkElement;
                if (toast != null) toast.Visibility = Visibility.Collapsed;
            });
        // ApplyLanguage also refreshes the account texts, so a language switch updates them as
        // well.
        LocalizationService.LanguageChanged += (_, _) => ApplyLanguage();
        ApplyLanguage();
        HomePage.AccountStateChanged += (_, _) => UpdateAccountVisual();
        HomePage.ProcessingLoadingChanged += (_, _) =>
        {
            // A null loading text hides the overlay, and so does a pending forced update; showing
            // the overlay closes the popup and any flyout.
            var isLoading = HomePage.ProcessingLoadingText != null && !AppUpdateStore.Shared.IsForceUpdateRequired;
            ProcessingLoadingText.Text = HomePage.ProcessingLoadingText ?? string.Empty;
            ProcessingLoadingRing.IsActive = isLoading;
            ProcessingLoadingOverlay.Visibility = isLoading ? Visibility.Visible : Visibility.Collapsed;
            if (isLoading)
            {
                AccountPopup.IsOpen = false;
                _activeFlyout?.Hide();
            }
        };
        Activated += (_, args) =>
        {
            // Any state other than Deactivated counts as active.
            var isActiveWindow = args.WindowActivationState != WindowActivationState.Deactivated;
            HomePage.SetApplicationActive(isActiveWindow);
            if (isActiveWindow)
            {
                _updatesPresentation.OnWindowActivated();
            }
        };
        Closed += (_, _) =>
        {
            _updatesPresentation.Dispose();
            HomePage.CancelActiveTask();
        };
        // TitleBarDragRegion becomes the drag area, and the caption buttons get transparent
        // backgrounds so the content shows through them.
        ExtendsContentIntoTitleBar = true;
        SetTitleBar(TitleBarDragRegion);
        AppWindow.TitleBar.ButtonBackgroundColor = Colors.Transparent;
        AppWindow.TitleBar.ButtonInactiveBackgroundColor = Colors.Transparent;
        var iconPath = Path.Combine(AppContext.BaseDirectory, "Assets", "SyteMex.ico");
        AppWindow.SetIcon(iconPath);
        // The minimum size applies only when the presenter is an OverlappedPresenter; the window
        // then starts at that same size.
        if (AppWindow.Presenter is OverlappedPresenter presenter)
        {
            presenter.PreferredMinimumWidth = 1000;
            presenter.PreferredMinimumHeight = 680;
        }
        AppWindow.Resize(new Windows.Graphics.SizeInt32(1000, 680));
        HomePage.Loaded += async (_, _) =>
        {
            if (_didRunStartupRequests) return;
            _didRunStartupRequests = true;
            // Started without awaiting so that it runs during the token and user-info refresh; it
            // is awaited only after the account visual has been updated.
            var updateCheck = CheckStartupUpdateAsync();
            await HomePage.RefreshTokenThenUserInfoAsync();
            UpdateAccountVisual();
            await updateCheck;
        };
    }

    private async Task CheckStartupUpdateAsync()
    {
        try
        {
            var api = new ApiClient(new AppSettingsService());
            // A null result means there is no update task to await.
            var update = AppUpdateStore.Shared.CheckAtLaunch(api);
            if (update != null)
            {
                await update;
            }
        }
        catch
        {
            // Startup updates are best-effort and must not block or fail the app.
        }
    }

    private async void SidebarButton_Click(object sender, RoutedEventArgs e)
    {
        if (sender is Button button)
        {
            // A button without a Tag goes to the home page.
            var pageName = button.Tag?.ToString() ?? "home";
            // The history page needs a signed-in user: the account flow runs first, and navigation
            // stops if the user is still signed out.
            if (pageName == "records" && !HomePage.IsLoggedIn)
            {
                await HomePage.HandleAccountButtonAsync();
                if (!HomePage.IsLoggedIn) return;
                UpdateAccountVisual();
            }
            ShowPage(pageName);
            // The entry hooks run after ShowPage, so each page is already visible when it reloads.
            if (pageName == "settings") await SettingsPage.OnEnterAsync();
            if (pageName == "records") await RecordsPage.ReloadOnEnterAsync();
        }
    }

    /// <summary>
    /// At most one page is visible; an unknown name hides all three and deselects every sidebar
    /// button.
    /// </summary>
    private void ShowPage(string pageName)
    {
        HomePage.Visibility = pageName == "home" ? Visibility.Visible : Visibility.Collapsed;
        RecordsPage.Visibility = pageName == "records" ? Visibility.Visible : Visibility.Collapsed;
        SettingsPage.Visibility = pageName == "settings" ? Visibility.Visible : Visibility.Collapsed;
        UpdateSidebarVisual(HomeSidebarButton, HomeSidebarIcon, HomeSidebarText, pageName == "home");
        UpdateSidebarVisual(RecordsSidebarButton, RecordsSidebarIcon, RecordsSidebarText, pageName == "records");
        UpdateSidebarVisual(SettingsSidebarButton, SettingsSidebarIcon, SettingsSidebarText, pageName == "settings");
    }

    private static void UpdateSidebarVisual(Button button, FontIcon icon, TextBlock text, bool selected)
    {
        var selectedBrush = Brush(selected ? Brand : Secondary);
        button.Background = selected ? Brush(BrandSoft) : new SolidColorBrush(Colors.Transparent);
        icon.Foreground = selectedBrush;
        text.Foreground = selectedBrush;
    }

    /// <summary>
    /// Reads two hex digits at offsets 1, 3, 5 and 7 as alpha, red, green and blue; for example
    /// "#80102030" gives 128, 16, 32, 48. A string shorter than nine characters throws.
    /// </summary>
    private static SolidColorBrush Brush(string value) => new(
        ColorHelper.FromArgb(
            Convert.ToByte(value.Substring(1, 2), 16),
            Convert.ToByte(value.Substring(3, 2), 16),
            Convert.ToByte(value.Substring(5, 2), 16),
            Convert.ToByte(value.Substring(7, 2), 16)));

    /// <summary>
    /// Hands the link from the history page to the home page and switches to it, and ShowPage
    /// updates the sidebar selection.
    /// </summary>
    private void RecordsPage_ReExtractRequested(object sender, ReExtractRequestedEventArgs e)
    {
        HomePage.SetLink(e.Link);
        ShowPage("home");
    }

    private async void AccountButton_Click(object sender, RoutedEventArgs e)
    {
        // When signed in, a click only opens the card; otherwise it runs the account flow and then
        // refreshes the visuals.
        if (HomePage.IsLoggedIn)
        {
            ShowAccountPopup();
            return;
        }
        await HomePage.HandleAccountButtonAsync();
        UpdateAccountVisual();
    }

    private void CustomerToolTip_PointerEntered(object sender, PointerRoutedEventArgs e) => CustomerServiceToolTip.IsOpen = true;

    private void CustomerToolTip_PointerExited(object sender, PointerRoutedEventArgs e) => CustomerServiceToolTip.IsOpen = false;

    private void AppDownloadToolTip_PointerEntered(object sender, PointerRoutedEventArgs e) => AppDownloadToolTip.IsOpen = true;

    private void AppDownloadToolTip_PointerExited(object sender, PointerRoutedEventArgs e) => AppDownloadToolTip.IsOpen = false;

    private void AccountToolTip_PointerEntered(object sender, PointerRoutedEventArgs e)
    {
        _pointerOverAccountButton = true;
        // Bumping the version cancels any close that an earlier exit scheduled.
        _accountHoverVersion++;
        if (HomePage.IsLoggedIn)
        {
            UpdateAccountVisual();
            ShowAccountPopup();
        }
    }

    private void ShowAccountPopup()
    {
        if (AppUpdateStore.Shared.IsForceUpdateRequired)
        {
            return;
        }
        // Places the card 4 px right of the button and centers it vertically using an estimated
        // height of 166. For a button at Y=600, 40 high, in a 680-high layout: preferred
        // 600+(40-166)/2=537, upper bound max(36, 680-166-8)=506, so the card goes to 506.
        // Math.Max keeps the bound at least 36, because Math.Clamp throws when its minimum exceeds
        // its maximum.
        var origin = AccountButton.TransformToVisual(RootLayout).TransformPoint(new Windows.Foundation.Point(0, 0));
        AccountPopup.HorizontalOffset = origin.X + AccountButton.ActualWidth + 4;
        var estimatedCardHeight = 166d;
        var preferredTop = origin.Y + (AccountButton.ActualHeight - estimatedCardHeight) / 2;
        AccountPopup.VerticalOffset = Math.Clamp(
            preferredTop,
            36,
            Math.Max(36, RootLayout.ActualHeight - estimatedCardHeight - 8));
        AccountPopup.IsOpen = true;
    }

    private void AccountToolTip_PointerExited(object sender, PointerRoutedEventArgs e)
    {
        _pointerOverAccountButton = false;
        ScheduleAccountFlyoutClose();
    }

    private void AccountFlyoutCard_PointerEntered(object sender, PointerRoutedEventArgs e)
    {
        _pointerOverAccountCard = true;
        _accountHoverVersion++;
    }

    private void AccountFlyoutCard_PointerExited(object sender, PointerRoutedEventArgs e)
    {
        _pointerOverAccountCard = false;
        ScheduleAccountFlyoutClose();
    }

    private async void ScheduleAccountFlyoutClose()
    {
        // The 140 ms wait lets the pointer cross the gap between button and card; the popup closes
        // only if the version is unchanged and neither flag is set.
        var version = ++_accountHoverVersion;
        await Task.Delay(140);
        if (version != _accountHoverVersion || _pointerOverAccountButton || _pointerOverAccountCard)
        {
            return;
        }
        AccountPopup.IsOpen = false;
    }

    private void ToolbarFlyout_Closed(object? sender, object e)
    {
        if (ReferenceEquals(sender, _activeFlyout))
        {
            _activeFlyout = null;
        }
    }

    private void ShowToolbarFlyout(Flyout flyout, FrameworkElement anchor, FlyoutShowMode showMode = FlyoutShowMode.Standard)
    {
        // Returns early during a forced update, and also when this flyout is already the active
        // one.
        if (AppUpdateStore.Shared.IsForceUpdateRequired)
        {
            return;
        }
        if (ReferenceEquals(_activeFlyout, flyout))
        {
            return;
        }
        if (_activeFlyout != null && !ReferenceEquals(_activeFlyout, flyout))
        {
            _activeFlyout.Hide();
        }
        _activeFlyout = flyout;
        flyout.ShowAt(anchor, new FlyoutShowOptions
        {
            Placement = FlyoutPlacementMode.Right,
            ShowMode = showMode
        });
    }

    private void UpdateAccountVisual()
    {
        var loggedIn = HomePage.IsLoggedIn;
        // The tooltip is always disabled and closed, because the popup card replaces it.
        AccountToolTip.IsEnabled = false;
        AccountToolTip.IsOpen = false;
        if (!loggedIn) AccountPopup.IsOpen = false;
        LoggedOutAccountIcon.Visibility = loggedIn ? Visibility.Collapsed : Visibility.Visible;
        LoggedInLogo.Visibility = loggedIn ? Visibility.Visible : Visibility.Collapsed;
        if (!loggedIn) return;
        var info = HomePage.CurrentUserInfo;
        // A missing or blank name falls back to a default label; with null info, the phone number
        // concatenates as empty.
        AccountNameText.Text = string.IsNullOrWhiteSpace(info?.Name) ? LocalizationService.Text("快存用户", "SyteMex User") : info.Name;
        AccountPhoneText.Text = LocalizationService.Text("账号：" + info?.PhoneNumber, "Account: " + info?.PhoneNumber);
        // MemberState 2 or 3 shows unlimited extractions and the VIP badge; 2 also shows the
        // expiry date, 3 a lifetime label, and any other value "not a member".
        AccountTimesText.Text = info?.MemberState is 2 or 3
            ? LocalizationService.Text("次数：无限次", "Extractions: Unlimited")
            : LocalizationService.Text("次数：" + (info?.ExtractCount ?? 0), "Extractions: " + (info?.ExtractCount ?? 0));
        VipBadge.Visibility = info?.MemberState is 2 or 3 ? Visibility.Visible : Visibility.Collapsed;
        AccountMemberText.Text = info?.MemberState switch
        {
            2 => LocalizationService.Text(info.MemberExpireDate + " 到期", "Expires " + info.MemberExpireDate),
            3 => LocalizationService.Text("永久会员", "Lifetime Member"),
            _ => LocalizationService.Text("您还不是会员", "Not a member")
        };
        // The hover card mirrors the texts just computed, so both stay in step.
        AccountHoverNameText.Text = AccountNameText.Text;
        AccountHoverPhoneText.Text = AccountPhoneText.Text;
        AccountHoverTimesText.Text = AccountTimesText.Text;
        AccountHoverMemberText.Text = AccountMemberText.Text;
        AccountHoverVipBadge.Visibility = VipBadge.Visibility;
    }

    private void ApplyLanguage()
    {
        // Each label passes Chinese and English variants to LocalizationService.Text.
        HomeSidebarText.Text = LocalizationService.Text("提取", "Extract");
        RecordsSidebarText.Text = LocalizationService.Text("提取记录", "History");
        CustomerSidebarText.Text = LocalizationService.Text("联系客服", "Support");
        CustomerPopupTitleText.Text = LocalizationService.Text("联系客服", "Contact Support");
        AppDownloadSidebarText.Text = LocalizationService.Text("App下载", "App");
        AppDownloadHintText.Text = LocalizationService.Text("使用手机扫码下载", "Scan with your phone to download");
        AccountSidebarText.Text = LocalizationService.Text("个人信息", "Account");
        SettingsSidebarText.Text = LocalizationService.Text("设置", "Settings");
        SignOutText.Text = LocalizationService.Text("退出登录", "Sign Out");
        // The account texts are localized too, so they are rebuilt after the labels.
        UpdateAccountVisual();
    }

    private void SignOutButton_Click(object sender, RoutedEventArgs e)
    {
        // Clearing the hover flags and bumping the version voids any pending delayed close before
        // the popup is closed and the account is signed out.
        _pointerOverAccountButton = false;
        _pointerOverAccountCard = false;
        _accountHoverVersion++;
        AccountPopup.IsOpen = false;
        HomePage.SignOut();
        UpdateAccountVisual();
    }
}
