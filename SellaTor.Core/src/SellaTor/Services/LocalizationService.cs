namespace SellaTor.Services;

/// <summary>
/// Holds the current language in memory, so Text never reads the settings file.
/// </summary>
public static class LocalizationService
{
    private static string _language = new AppSettingsService().Language;

    public static event EventHandler? LanguageChanged;

    /// <summary>
    /// The value AppSettingsService stores for English; "zh-CN" is the other one.
    /// </summary>
    public static string EnglishLanguage => global::Localization.StringTable.Text25();

    /// <summary>
    /// "zh-CN" or the English value, as AppSettingsService.Language gives them. Setting it raises
    /// LanguageChanged so every page re-texts.
    /// </summary>
    public static string Language
    {
        get => _language;
        set
        {
            _language = value;
            LanguageChanged?.Invoke(null, EventArgs.Empty);
        }
    }

    public static string Text(string zh, string en) => _language == "zh-CN" ? zh : en;
}
