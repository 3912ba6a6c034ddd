using System;

namespace SellaTor.Views;

/// <summary>
/// Raised by RecordsView when a record's link should be extracted again on the home page.
/// </summary>
public sealed class ReExtractRequestedEventArgs(string link) : EventArgs
{
    public string Link { get; } = link;
}
