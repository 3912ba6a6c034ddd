/*
 * Wraps the window's existing content in a ContentControl inside a new root Grid. While the update
 * store reports a forced update, it disables that content and opens a popup overlay whose one
 * button opens the product website. Store and language changes are queued to the UI thread and
 * rerun Refresh, which hides notice dialogs, disables the other tracked dialogs, and resets the
 * overlay's text, size and focus. Dialogs shown through the static ShowAsync pass one at a time
 * through a semaphore and are tracked in a shared list. If one opens during a forced update, the
 * popup is closed and reopened so it sits above it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;

namespace SellaTor.Services;

/// <summary>
/// Keeps the modal inside the current host container and blocks UI interaction outside it.
/// </summary>
public sealed class UpdatePresentationService : IDisposable
{
    /// <summary>
    /// Set by each constructor and cleared by Dispose only while it still points at the disposed
    /// instance; ShowAsync shows dialogs directly when it is null.
    /// </summary>
    public static UpdatePresentationService? Current { get; private set; }
    public static bool IsBlocked => AppUpdateStore.Shared.IsForceUpdateRequired;

    private readonly ContentControl _guard;
    private readonly Grid _shell;
    private readonly AppUpdateStore _updates;
    private readonly Action _beforeForce;
    /// <summary>
    /// Dialogs currently shown through ShowAsync; Notice marks those that Refresh hides instead of
    /// disabling during a forced update.
    /// </summary>
    private readonly List<(ContentDialog Dialog, bool Notice)> _dialogs = [];
    /// <summary>
    /// Lets one dialog through ShowAsync at a time; it is released either on ShowAsync's early exit
    /// or in its finally block.
    /// </summary>
    private readonly SemaphoreSlim _dialogGate = new(1, 1);
    private Popup? _popup;
    private Grid? _layer;
    private TextBlock? _title, _message;
    private Button? _updateButton;
    /// <summary>
    /// _reordering is true only while ShowAsync closes and reopens the popup, so the Closed handler
    /// skips its restore for that close.
    /// </summary>
    private bool _disposed, _reordering;

    public UpdatePresentationService(Window window, AppUpdateStore updates, Action beforeForce)
    {
        _updates = updates; _beforeForce = beforeForce;
        // The content is detached from the window first so it can become the child of another
        // element.
        var original = window.Content;
        window.Content = null;
        _guard = new ContentControl
        {
            HorizontalContentAlignment = HorizontalAlignment.Stretch,
            VerticalContentAlignment = VerticalAlignment.Stretch,
            Content = original
        };
        _shell = new Grid();
        _shell.Children.Add(_guard);
        window.Content = _shell;
        // Registered with handledEventsToo set to true, so Tab and Escape are caught even after an
        // inner control handled them.
        _shell.AddHandler(UIElement.KeyDownEvent, new KeyEventHandler((_, e) =>
        {
            if (_updates.IsForceUpdateRequired && e.Key is Windows.System.VirtualKey.Tab or Windows.System.VirtualKey.Escape)
            {
                e.Handled = true;
                FocusUpdateButton();
            }
        }), true);
        Current = this;
        _updates.Changed += StateChanged;
        LocalizationService.LanguageChanged += StateChanged;
        // Refresh needs a XamlRoot, which exists only after load, so a forced update signalled
        // earlier is applied here.
        _guard.Loaded += (_, _) => Refresh();
        _guard.SizeChanged += (_, _) => ResizeOverlay();
    }

    /// <summary>
    /// Change events are queued onto the dispatcher so Refresh runs on the UI thread; the disposed
    /// check covers disposal between queueing and running.
    /// </summary>
    private void StateChanged(object? sender, EventArgs args) => _guard.DispatcherQueue.TryEnqueue(() => { if (!_disposed) Refresh(); });

    private void Refresh()
    {
        // Returns early unless an update is forced, the service is live and the content has a
        // XamlRoot to host the popup.
        if (!_updates.IsForceUpdateRequired || _disposed || _guard.XamlRoot == null) return;
        _beforeForce();
        _guard.IsEnabled = false;
        // Iterates a snapshot because ShowAsync removes entries from _dialogs as dialogs close.
        foreach (var item in _dialogs.ToArray())
        {
            if (item.Notice) item.Dialog.Hide(); else BlockDialog(item.Dialog);
        }
        // The overlay is built once, on the first forced refresh; later calls only update its
        // text, size and focus.
        if (_popup == null) CreateOverlay();
        _title!.Text = LocalizationService.Text("版本更新", "Update Required");
        _message!.Text = LocalizationService.Text("版本过低，请更新至最新版本！", "Your version is too old. Please update to the latest version!");
        _updateButton!.Content = LocalizationService.Text("立即更新", "Update Now");
        ResizeOverlay();
        if (!_popup!.IsOpen) _popup.IsOpen = true;
        FocusUpdateButton();
    }

    /// <summary>Popup overlays are not light-dismissed and physical input remains with the non-interactive app content.</summary>
    private void CreateOverlay()
    {
        // MAUI DisplayAlert mask: Color.FromRgba(0,0,0,0.35), not a custom theme mix.
        _layer = new Grid { Background = Brush(89, 0, 0, 0), RequestedTheme = ElementTheme.Light };
        _title = new TextBlock { FontSize = 18, FontWeight = FontWeights.Bold, HorizontalAlignment = HorizontalAlignment.Center, Foreground = Brush(255, 20, 28, 43) };
        _message = new TextBlock { FontSize = 13, TextWrapping = TextWrapping.Wrap, TextAlignment = TextAlignment.Left, Foreground = Brush(255, 99, 111, 140) };
        _updateButton = new Button { HorizontalAlignment = HorizontalAlignment.Stretch, HorizontalContentAlignment = HorizontalAlignment.Center, Background = Brush(255, 22, 129, 229), Foreground = Brush(255, 255, 255, 255), MinHeight = 38, CornerRadius = new CornerRadius(8) };
        // Remove WinUI chrome so this is a rectangular MAUI-equivalent control.
        _updateButton.Template = (ControlTemplate)XamlReader.Load(
            "<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' TargetType='Button'>" +
            "<Border Background='{TemplateBinding Background}' CornerRadius='{TemplateBinding CornerRadius}'>" +
            "<ContentPresenter Content='{TemplateBinding Content}' Foreground='{TemplateBinding Foreground}' HorizontalAlignment='Center' VerticalAlignment='Center'/>" +
            "</Border></ControlTemplate>");
        // Exceptions from launching the browser are caught so the click handler does not throw.
        _updateButton.Click += (_, _) => { try { OpenOfficialWebsite(); } catch { } };
        var stack = new StackPanel { Spacing = 20 };
        stack.Children.Add(_title);
        stack.Children.Add(_message);
        stack.Children.Add(_updateButton);
        _layer.Children.Add(new Border { Width = 290, MinHeight = 180, Padding = new Thickness(22), HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Background = Brush(255, 255, 255, 255), CornerRadius = new CornerRadius(16), Child = stack });
        _layer.KeyDown += (_, e) => { if (e.Key is Windows.System.VirtualKey.Tab or Windows.System.VirtualKey.Escape) { e.Handled = true; _updateButton.Focus(FocusState.Programmatic); } };
        // With light dismiss off, clicks outside the card cannot close the popup; VerticalOffset
        // matches the 32 pixels that ResizeOverlay subtracts from the height.
        _popup = new Popup { XamlRoot = _guard.XamlRoot, Child = _layer, IsLightDismissEnabled = false, ShouldConstrainToRootBounds = true, VerticalOffset = 32 };
        _shell.Children.Add(_popup);
        // Focus is requested on a later dispatcher turn, once the popup and button are in the
        // visual tree.
        _popup.Opened += (_, _) => _shell.DispatcherQueue.TryEnqueue(FocusUpdateButton);
        _updateButton.Loaded += (_, _) => _shell.DispatcherQueue.TryEnqueue(FocusUpdateButton);
        _popup.Closed += (_, _) =>
        {
            // A modal update overlay must restore itself when it gets closed.
            if (!_disposed && !_reordering && _updates.IsForceUpdateRequired)
                _guard.DispatcherQueue.TryEnqueue(() => { if (!_disposed) Refresh(); });
        };
    }

    private void ResizeOverlay()
    {
        if (_layer == null || _guard.XamlRoot == null) return;
        _layer.Width = _guard.XamlRoot.Size.Width;
        // Preserve Windows' visible title-bar band / maximize controls (~32px).
        _layer.Height = Math.Max(0, _guard.XamlRoot.Size.Height - 32);
    }

    /// <summary>Call when the owning WinUI window becomes active. Moves focus back to the update button.</summary>
    public void OnWindowActivated()
    {
        _shell.DispatcherQueue.TryEnqueue(FocusUpdateButton);
    }

    private async void FocusUpdateButton()
    {
        try
        {
            // Moves focus only while the overlay is open for a forced update, so callers may
            // invoke it at any time.
            if (!_disposed && _updates.IsForceUpdateRequired && _popup?.IsOpen == true && _updateButton is { } button)
                await FocusManager.TryFocusAsync(button, FocusState.Programmatic);
        }
        catch { }
    }

    /// <summary>
    /// Disables the dialog, then walks its whole visual tree depth-first, collapsing each WebView2
    /// and each element named ErrorOverlay.
    /// </summary>
    private static void BlockDialog(ContentDialog dialog)
    {
        dialog.IsEnabled = false;
        void Visit(DependencyObject node)
        {
            if (node is WebView2 web) web.Visibility = Visibility.Collapsed;
            if (node is FrameworkElement frame && frame.Name == "ErrorOverlay") frame.Visibility = Visibility.Collapsed;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(node); i++) Visit(VisualTreeHelper.GetChild(node, i));
        }
        Visit(dialog);
    }

    /// <summary>Opens every user dialog through one UI-thread gate; force update leaves login as an inert backdrop below the overlay.</summary>
    public static async Task<ContentDialogResult> ShowAsync(ContentDialog dialog, bool notice = false)
    {
        var host = Current;
        // Without a host instance, the dialog is shown directly, with no gate or tracking.
        if (host == null) return await dialog.ShowAsync();
        if (notice && host._updates.IsForceUpdateRequired) return ContentDialogResult.None;
        await host._dialogGate.WaitAsync();
        // The checks repeat after the wait because disposal or the forced flag may have changed
        // while this call was queued.
        if (host._disposed || (notice && host._updates.IsForceUpdateRequired)) { host._dialogGate.Release(); return ContentDialogResult.None; }
        host._dialogs.Add((dialog, notice));
        // When a dialog opens during a forced update, Refresh disables it. On the next dispatcher
        // turn the popup closes and reopens so it shows above the dialog, and _reordering stops
        // that close from triggering a restore.
        void reorder(ContentDialog _, ContentDialogOpenedEventArgs args)
        {
            if (!host._updates.IsForceUpdateRequired) return;
            host.Refresh();
            host._guard.DispatcherQueue.TryEnqueue(() =>
            {
                if (host._disposed) return;
                host.Refresh();
                host._reordering = true;
                try { host._popup!.IsOpen = false; host._popup.IsOpen = true; }
                finally { host._reordering = false; }
            });
        }
        // Non-notice dialogs are kept from closing while an update is forced, so they stay as a
        // disabled backdrop beneath the overlay.
        void block(ContentDialog _, ContentDialogClosingEventArgs args) { if (!host._disposed && !notice && host._updates.IsForceUpdateRequired) args.Cancel = true; }
        dialog.Opened += reorder;
        dialog.Closing += block;
        // The finally block unhooks the handlers, untracks the dialog and reapplies the overlay
        // before releasing the gate, so the next queued dialog waits for this cleanup.
        try { return await dialog.ShowAsync(); }
        finally
        {
            dialog.Opened -= reorder;
            dialog.Closing -= block;
            host._dialogs.RemoveAll(p => ReferenceEquals(p.Dialog, dialog));
            try { host.Refresh(); } finally { host._dialogGate.Release(); }
        }
    }

    public static void OpenOfficialWebsite() => System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = "https://www.product-site.example/", UseShellExecute = true });
    private static SolidColorBrush Brush(byte a, byte r, byte g, byte b) => new(ColorHelper.FromArgb(a, r, g, b));

    public void Dispose()
    {
        // Set first so queued Refresh and focus callbacks do nothing, and so closing the popup
        // below does not make its Closed handler reopen it.
        _disposed = true;
        _updates.Changed -= StateChanged;
        LocalizationService.LanguageChanged -= StateChanged;
        if (_popup != null) _popup.IsOpen = false;
        if (Current == this) Current = null;
    }
}
