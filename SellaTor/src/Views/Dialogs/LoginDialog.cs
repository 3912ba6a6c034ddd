/*
 * Runs a sign-in dialog where the user enters a phone number or email, requests a one-time code
 * and logs in with it. Each opening starts a new `_session`. The send-code and login handlers each
 * take a token from the session and, after every await, apply results only while that token is
 * still current. `UpdateForm` rebuilds all control states from the session, the resend countdown
 * and the sending flag. A side panel loads the privacy page in a WebView2, widening the dialog
 * while it is open.
 */
using SellaTor.Services;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.Web.WebView2.Core;
using System;
using System.Threading.Tasks;

namespace SellaTor.Views.Dialogs;

public sealed partial class LoginDialog : ContentDialog
{
    private readonly ApiClient _apiClient;
    /// <summary>
    /// Each async handler gets a token from this session and checks `IsCurrent` after every await,
    /// so results arriving after the dialog closed or reopened change nothing.
    /// </summary>
    private readonly VerificationLoginSession _session = new();
    /// <summary>
    /// Seconds left before another code may be requested; only at 0 is the send button enabled.
    /// </summary>
    private int _remainingSeconds;
    /// <summary>
    /// True only while `SendCodeAsync` is awaited; it switches the button label for the loading
    /// spinner.
    /// </summary>
    private bool _sendingCode;

    public LoginDialog(ApiClient apiClient)
    {
        InitializeComponent();
        _apiClient = apiClient;
        ApplyLanguage();
        // Opened is raised on every showing, so each showing resets the flags and starts a fresh
        // session.
        Opened += async (_, _) => await BeginSessionAsync();
        Closed += (_, _) => _session.End();
        // Closing ends the session only when `UpdatePresentationService.IsBlocked` is false;
        // Closed ends it in every case.
        Closing += (_, _) => { if (!UpdatePresentationService.IsBlocked) _session.End(); };
    }

    public bool LoginSucceeded { get; private set; }

    /// <summary>
    /// The privacy page, shown here and by the settings page.
    /// </summary>
    public const string PrivacyPolicyUrl = "https://www.privacy-portal.example/html/agreementprivacy/";

    private void ApplyLanguage()
    {
        LoginTitleText.Text = LocalizationService.Text("验证码登录", "Verification Code Login");
        AccountTextBox.PlaceholderText = LocalizationService.Text("请输入手机号或邮箱", "Phone number or email");
        CodeTextBox.PlaceholderText = LocalizationService.Text("请输入验证码", "Verification code");
        SendCodeText.Text = LocalizationService.Text("获取", "Get Code");
        LoginButtonText.Text = LocalizationService.Text("登录", "Login");
        AgreementPrefixText.Text = LocalizationService.Text("登录即表示同意", "By logging in, you agree to");
        PrivacyLinkText.Text = LocalizationService.Text("《隐私协议》", "Privacy Policy");
        PrivacyTitleText.Text = LocalizationService.Text("隐私协议", "Privacy Policy");
        ErrorTitleText.Text = LocalizationService.Text("提示", "Notice");
        ErrorConfirmText.Text = LocalizationService.Text("确认", "Confirm");
        ToolTipService.SetToolTip(ClearAccountButton, LocalizationService.Text("清空", "Clear"));
        ToolTipService.SetToolTip(ClearCodeButton, LocalizationService.Text("清空", "Clear"));
        AutomationProperties.SetName(ClearAccountButton, LocalizationService.Text("清空账号", "Clear account"));
        AutomationProperties.SetName(ClearCodeButton, LocalizationService.Text("清空验证码", "Clear verification code"));
    }

    private async void SendCodeButton_Click(object sender, RoutedEventArgs e)
    {
        // Ignores the click during a countdown, for an empty account, or when the session refuses
        // a new operation.
        if (_remainingSeconds > 0 || !CheckAccount() || !_session.TryBeginOperation(out var token)) return;
        _sendingCode = true;
        // Records whether the finally block must still release the operation; it is released early
        // on success, so the countdown runs with the form usable for login.
        var operationPending = true;
        UpdateForm();
        try
        {
            await _apiClient.SendCodeAsync(AccountTextBox.Text, token);
            if (!_session.IsCurrent(token)) return;
            _session.FinishOperation(token);
            operationPending = false;
            _sendingCode = false;
            // The countdown starts at 60 and drops by one after each one-second delay, so the
            // label shows "60s" down to "1s", then the localized text returns at 0.
            _remainingSeconds = 60;
            UpdateForm();
            while (_remainingSeconds > 0)
            {
                // If the token is cancelled, Delay throws `OperationCanceledException`, which
                // `ShowFailure` ignores.
                await Task.Delay(1000, token);
                if (!_session.IsCurrent(token)) return;
                _remainingSeconds--;
                UpdateForm();
            }
        }
        catch (Exception ex)
        {
            if (_session.IsCurrent(token)) ShowFailure(ex);
        }
        finally
        {
            // A stale run leaves the session and controls alone, because a newer session now owns
            // them.
            if (_session.IsCurrent(token))
            {
                if (operationPending)
                {
                    _session.FinishOperation(token);
                    _sendingCode = false;
                }
                UpdateForm();
            }
        }
    }

    private async void LoginButton_Click(object sender, RoutedEventArgs e)
    {
        if (!CheckAccount()) return;
        if (CodeTextBox.Text.Length == 0)
        {
            ShowError(LocalizationService.Text("请输入验证码", "Please enter the verification code"));
            return;
        }
        // A started operation makes the session busy, so the following `UpdateForm` disables every
        // input.
        if (!_session.TryBeginOperation(out var token)) return;
        UpdateForm();
        try
        {
            await _apiClient.LoginAsync(AccountTextBox.Text, CodeTextBox.Text, token);
            if (!_session.IsCurrent(token)) return;
            LoginSucceeded = true;
            // `LoginSucceeded` is set before Hide, so it is already true when the dialog closes.
            Hide();
        }
        catch (Exception ex)
        {
            if (_session.IsCurrent(token)) ShowFailure(ex);
        }
        finally
        {
            if (_session.IsCurrent(token))
            {
                _session.FinishOperation(token);
                UpdateForm();
            }
        }
    }

    private bool CheckAccount()
    {
        if (!_session.IsActive || _session.IsBusy) return false;
        // Only the normalized account must be non-empty; the raw text box content is what gets
        // sent.
        if (VerificationLoginSession.NormalizeAccount(AccountTextBox.Text).Length > 0) return true;
        ShowError(LocalizationService.Text("请输入手机号或邮箱", "Please enter your phone number or email"));
        return false;
    }

    private void UpdateForm()
    {
        var sessionAvailable = _session.IsActive && !_session.IsBusy;
        AccountTextBox.IsEnabled = CodeTextBox.IsEnabled = LoginButton.IsEnabled = sessionAvailable;
        ClearAccountButton.IsEnabled = ClearCodeButton.IsEnabled = sessionAvailable;
        // Sending needs both a free session and an expired countdown.
        SendCodeButton.IsEnabled = sessionAvailable && _remainingSeconds == 0;
        SendCodeLoading.IsActive = _sendingCode;
        SendCodeLoading.Visibility = _sendingCode ? Visibility.Visible : Visibility.Collapsed;
        SendCodeText.Visibility = _sendingCode ? Visibility.Collapsed : Visibility.Visible;
        SendCodeText.Text = _remainingSeconds > 0 ? $"{_remainingSeconds}s" : LocalizationService.Text("获取", "Get Code");
        // Reuses the text-changed handler to refresh the clear buttons; the null arguments are
        // never read.
        Input_TextChanged(AccountTextBox, null!);
    }

    private void ShowFailure(Exception ex)
    {
        // Cancellations and API errors with codes 1001, 1003 or 1008 produce no message.
        if (ex is OperationCanceledException || ex is ApiException { Code: 1001 or 1003 or 1008 }) return;
        ShowError(ex.Message);
    }

    private void Input_TextChanged(object sender, TextChangedEventArgs e)
    {
        // Guards against running before the named clear buttons have been assigned.
        if (ClearAccountButton is null || ClearCodeButton is null) return;
        ClearAccountButton.Visibility = AccountTextBox.Text.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
        ClearCodeButton.Visibility = CodeTextBox.Text.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
    }

    private void CodeTextBox_TextChanging(TextBox sender, TextBoxTextChangingEventArgs args)
    {
        var normalized = VerificationLoginSession.NormalizeCode(sender.Text);
        // Returning when nothing changed also stops the assignment below from rewriting the text
        // again.
        if (normalized == sender.Text) return;
        // The new caret is the length of the normalized text before the old caret, so characters
        // removed ahead of it move it left by that many; Min keeps the slice inside the text.
        var caret = VerificationLoginSession.NormalizeCode(sender.Text[..Math.Min(sender.SelectionStart, sender.Text.Length)]).Length;
        sender.Text = normalized;
        sender.SelectionStart = caret;
    }

    private void ClearAccountButton_Click(object sender, RoutedEventArgs e)
    {
        AccountTextBox.Text = "";
        AccountTextBox.Focus(FocusState.Programmatic);
    }

    private void ClearCodeButton_Click(object sender, RoutedEventArgs e)
    {
        CodeTextBox.Text = "";
        CodeTextBox.Focus(FocusState.Programmatic);
    }

    private async Task BeginSessionAsync()
    {
        _session.Begin();
        LoginSucceeded = false;
        _remainingSeconds = 0;
        _sendingCode = false;
        ErrorOverlay.Visibility = Visibility.Collapsed;
        UpdateForm();
        // The begin/finish pair only obtains a token for this opening, so the check after the
        // yield can tell whether the dialog was closed or reopened meanwhile.
        _session.TryBeginOperation(out var openToken);
        _session.FinishOperation(openToken);
        // Returns control to the dispatcher once before focusing the account box.
        await Task.Yield();
        if (_session.IsCurrent(openToken) && !UpdatePresentationService.IsBlocked) AccountTextBox.Focus(FocusState.Programmatic);
    }

    private void ShowError(string message)
    {
        // While updates block the UI, errors are suppressed and any visible overlay is hidden.
        if (UpdatePresentationService.IsBlocked) { ErrorOverlay.Visibility = Visibility.Collapsed; return; }
        // A blank message is replaced with a generic retry notice.
        ErrorMessageText.Text = string.IsNullOrWhiteSpace(message) ? LocalizationService.Text("操作失败，请稍后重试。", "Operation failed. Please try again later.") : message;
        ErrorOverlay.Visibility = Visibility.Visible;
    }

    private void CloseErrorButton_Click(object sender, RoutedEventArgs e)
    {
        ErrorOverlay.Visibility = Visibility.Collapsed;
        AccountTextBox.Focus(FocusState.Programmatic);
    }
    private void CloseButton_Click(object sender, RoutedEventArgs e) => Hide();

    // 打开隐私协议面板
    private async void PrivacyButton_Click(object sender, RoutedEventArgs e)
    {
        // The panel needs the larger 720 by 560 size; closing it restores 400 by 430.
        MainBorder.Width = 720;
        MainBorder.Height = 560;
        PrivacyPanel.Visibility = Visibility.Visible;
        PrivacyLoadingRing.IsActive = true;
        // Removed first so that each opening leaves one handler, not one more.
        PrivacyBrowser.NavigationCompleted -= PrivacyBrowser_NavigationCompleted;
        PrivacyBrowser.NavigationCompleted += PrivacyBrowser_NavigationCompleted;
        await WebViewUserAgentService.NavigateAsync(PrivacyBrowser, PrivacyPolicyUrl);
    }

    // 隐私协议页面加载完成
    private void PrivacyBrowser_NavigationCompleted(WebView2 sender, CoreWebView2NavigationCompletedEventArgs args)
    {
        // NavigationCompleted is raised whether or not the load succeeded, so the ring stops
        // either way.
        PrivacyLoadingRing.IsActive = false;
        PrivacyLoadingRing.Visibility = Visibility.Collapsed;
    }

    // 关闭隐私协议面板
    private void ClosePrivacyButton_Click(object sender, RoutedEventArgs e)
    {
        PrivacyPanel.Visibility = Visibility.Collapsed;

        MainBorder.Width = 400;
        MainBorder.Height = 430;
        // Showing the ring again and clearing Source make the next opening display the spinner and
        // load the page anew.
        PrivacyLoadingRing.Visibility = Visibility.Visible;
        PrivacyBrowser.Source = null;
    }


}
