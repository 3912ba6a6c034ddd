namespace App.Fetching;

/// <summary>
/// Thrown when a direct download turns out to be an HLS playlist; MediaDownloader catches it and
/// retries the format through the HLS path.
/// </summary>
internal sealed class InternalException : Exception;
