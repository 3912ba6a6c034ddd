/*
 * Names the stages of a download, declared from preparing through finished.
 */
namespace SellaTor.Services;

public enum DownloadPhase
{
    Preparing,
    Downloading,
    Merging,
    Saving,
    Finished
}
