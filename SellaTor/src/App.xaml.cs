using Microsoft.UI.Xaml;
using SellaTor.Services;

namespace SellaTor;

public partial class App : Application
{
    private Window? _window;

    public App()
    {
        InitializeComponent();
    }

    protected override void OnLaunched(LaunchActivatedEventArgs args)
    {
        LocalizationService.Language = new AppSettingsService().Language;
        _window = new MainWindow();
        _window.Activate();
    }
}
