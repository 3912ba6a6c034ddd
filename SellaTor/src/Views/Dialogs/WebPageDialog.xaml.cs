/*
 * Content dialog that shows a title, navigates its Browser control to the given URL once loaded,
 * hides the loading ring when navigation completes, and hides itself from the close button.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using SellaTor.Services;

namespace SellaTor.Views.Dialogs;

public sealed partial class WebPageDialog : ContentDialog
{
    public WebPageDialog(string title, string url)
    {
        InitializeComponent();
        TitleText.Text = title;

        Loaded += async (_, _) =>
            await WebViewUserAgentService.NavigateAsync(Browser, url);

        // Hide loading when navigation completes
        Browser.NavigationCompleted += (_, _) =>
        {
            LoadingRing.IsActive = false;
            LoadingRing.Visibility = Visibility.Collapsed;
        };
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e) => Hide();
}
