using System;
using System.Threading.Tasks;
using Microsoft.UI.Xaml.Controls;

namespace SellaTor.Services;

public static class WebViewUserAgentService
{
    public const string ApplicationUserAgent = "SytemexMacApp/1.0";

    public static async Task NavigateAsync(WebView2 webView, string url)
    {
        // Awaits browser initialization first, because CoreWebView2 and its settings are not
        // available before this completes.
        await webView.EnsureCoreWebView2Async();

        var currentUserAgent = webView.CoreWebView2.Settings.UserAgent;
        // The token is appended only if it is missing (case-insensitive), so repeated navigations
        // on one control don't stack duplicates.
        if (!currentUserAgent.Contains(ApplicationUserAgent, StringComparison.OrdinalIgnoreCase))
        {
            webView.CoreWebView2.Settings.UserAgent = $"{currentUserAgent} {ApplicationUserAgent}".Trim();
        }

        // Setting Source after the user-agent change makes this navigation send the updated agent;
        // a malformed url throws here.
        webView.Source = new Uri(url);
    }
}
