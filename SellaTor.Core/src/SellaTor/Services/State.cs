/*
 * Holds a cancellable verification-login session, a shared update-check store and settings saved
 * as JSON. The session ties each operation to the token from the latest Begin, so work started
 * before End or before a new Begin cannot clear the current busy flag. The update store guards its
 * flags and its in-flight check with one lock and raises Changed outside that lock. Settings are
 * read from disk on every get and rewritten through a temporary file on every set, under one
 * static lock shared by all instances.
 */
using System.Linq;

namespace SellaTor.Services;

public sealed class VerificationLoginSession : IDisposable
{
    private CancellationTokenSource? _source;
    private CancellationToken _token;

    public bool IsActive => _source is not null;
    public bool IsBusy { get; private set; }

    public void Begin()
    {
        // Ending first cancels and disposes any earlier source, so tokens handed out before this
        // call are cancelled and fail IsCurrent.
        End();
        _source = new CancellationTokenSource();
        _token = _source.Token;
    }

    /// <summary>
    /// _token keeps its old value after End, so IsActive is what rejects a token once the session
    /// has ended.
    /// </summary>
    public bool IsCurrent(CancellationToken token) =>
        IsActive && token == _token && !token.IsCancellationRequested;

    public bool TryBeginOperation(out CancellationToken token)
    {
        // The token is assigned even when false is returned, but callers should use it only on
        // true. While one operation is busy, a second call gets false.
        token = _token;
        if (!IsActive || IsBusy)
        {
            return false;
        }

        IsBusy = true;
        return true;
    }

    public void FinishOperation(CancellationToken token)
    {
        // A stale token from an earlier session leaves IsBusy untouched, so it cannot free the
        // slot held by the current session's operation.
        if (IsCurrent(token))
        {
            IsBusy = false;
        }
    }

    public void End()
    {
        // _source is cleared before Cancel, so IsActive is already false when cancellation
        // callbacks run.
        var previous = _source;
        _source = null;
        IsBusy = false;
        previous?.Cancel();
        previous?.Dispose();
    }

    public void Dispose() => End();

    public static string NormalizeAccount(string account)
    {
        var trimmed = account.Trim();
        return trimmed.Contains('@') ? trimmed.ToLowerInvariant() : trimmed;
    }

    public static string NormalizeCode(string code) =>
        new(code.Where(static value => value is >= '0' and <= '9').Take(6).ToArray());
}

public sealed class AppUpdateStore
{
    public static AppUpdateStore Shared { get; } = new();
    private readonly object _gate = new();
    private bool _forceRequired;
    private bool _hasNewVersion;
    private bool _hasChecked;
    private bool _didCheckAtLaunch;
    private Task<SellaTor.Models.UpdateInfo>? _pendingCheck;

    public event EventHandler? Changed;
    public bool IsForceUpdateRequired { get { lock (_gate) return _forceRequired; } }
    public bool HasNewVersion { get { lock (_gate) return _hasNewVersion; } }
    public bool HasCheckedVersion { get { lock (_gate) return _hasChecked; } }

    public void RequireForceUpdate()
    {
        lock (_gate)
        {
            // Only the first call raises Changed; repeat calls return early.
            if (_forceRequired)
            {
                return;
            }
            _forceRequired = true;
        }
        // Changed is raised after _gate is released, so handlers run without holding the lock.
        Changed?.Invoke(this, EventArgs.Empty);
    }

    public void ApplyVersionResult(SellaTor.Models.UpdateInfo result)
    {
        lock (_gate)
        {
            // Only UpdateState 1 sets the new-version flag, and any other value clears it.
            // _hasChecked stays true once a result has arrived.
            _hasNewVersion = result.UpdateState == 1;
            _hasChecked = true;
        }
        Changed?.Invoke(this, EventArgs.Empty);
    }

    public Task<SellaTor.Models.UpdateInfo>? CheckAtLaunch(ApiClient api)
    {
        lock (_gate)
        {
            // Only the first call on this store starts a check. Later calls get null, even if that
            // first check failed.
            if (_didCheckAtLaunch)
            {
                return null;
            }
            _didCheckAtLaunch = true;
        }
        return CheckVersionAsync(api);
    }

    public Task<SellaTor.Models.UpdateInfo> CheckVersionAsync(ApiClient api)
    {
        TaskCompletionSource<SellaTor.Models.UpdateInfo> completion;
        lock (_gate)
        {
            // Callers arriving while a check runs share its task, so at most one CheckUpdateAsync
            // is in flight. Once it finishes, the next call starts a fresh check.
            if (_pendingCheck is not null)
            {
                return _pendingCheck;
            }
            // Asynchronous continuations keep awaiting callers from resuming inline inside
            // TrySetResult or TrySetException within RunAsync.
            completion = new(TaskCreationOptions.RunContinuationsAsynchronously);
            _pendingCheck = completion.Task;
        }
        // RunAsync's own task is discarded, and its catch routes every exception to callers
        // through completion.
        _ = RunAsync();
        return completion.Task;

        async Task RunAsync()
        {
            try
            {
                var result = await api.CheckUpdateAsync().ConfigureAwait(false);
                lock (_gate)
                {
                    // The pending task is cleared before completion is set, so a caller that
                    // resumes and asks again starts a new check rather than receiving the finished
                    // one.
                    _pendingCheck = null;
                }
                completion.TrySetResult(result);
            }
            catch (Exception exception)
            {
                lock (_gate)
                {
                    // Failures clear the pending check too, so one error does not stay cached for
                    // later callers.
                    _pendingCheck = null;
                }
                completion.TrySetException(exception);
            }
        }
    }
}

public sealed class AppSettingsService
{
    private readonly string? _settingsDirectory;
    /// <summary>
    /// Static, so instances with different directories still share one lock.
    /// </summary>
    private static readonly object SyncRoot = new();
    private static readonly System.Text.Json.JsonSerializerOptions JsonOptions = new() { WriteIndented = true };
    public AppSettingsService(string? settingsDirectory = null) => _settingsDirectory = settingsDirectory;

    private string SettingsFolder => _settingsDirectory ?? Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "快存 获取工具");
    private string SettingsPath => Path.Combine(SettingsFolder, "settings.json");

    private sealed class SettingsData
    {
        public string Token { get; set; } = string.Empty;
        public string DownloadFolder { get; set; } = string.Empty;
        public string FfmpegPath { get; set; } = string.Empty;
        public string Language { get; set; } = "zh-CN";
    }

    public string Token
    {
        get => Read().Token;
        // Each setter reads the whole file and writes it back under one lock, so each property
        // change is a full round trip that a change made at the same time cannot undo.
        set { lock (SyncRoot) { var state = Read(true); state.Token = value; Write(state); } }
    }

    public string DownloadFolder
    {
        get
        {
            var value = Read().DownloadFolder;
            // A blank saved value yields a Downloads subfolder under the user profile, and that
            // default is not written back to the file.
            return string.IsNullOrWhiteSpace(value)
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads", "快存")
                : value;
        }
        set { lock (SyncRoot) { var state = Read(true); state.DownloadFolder = value; Write(state); } }
    }

    public string FfmpegPath
    {
        get => Read().FfmpegPath;
        set { lock (SyncRoot) { var state = Read(true); state.FfmpegPath = value; Write(state); } }
    }

    public string Language
    {
        get
        {
            var value = Read().Language;
            // Two StringTable values are accepted and both map to the Text25 value; any other
            // value reads as "zh-CN". The setter applies the same mapping, so a null value is also
            // saved as "zh-CN".
            return value == global::Localization.StringTable.Text25() || value == global::Localization.StringTable.Text37()
                ? global::Localization.StringTable.Text25()
                : "zh-CN";
        }
        set
        {
            lock (SyncRoot)
            {
                var state = Read(true);
                state.Language = value == global::Localization.StringTable.Text25() || value == global::Localization.StringTable.Text37()
                    ? global::Localization.StringTable.Text25()
                    : "zh-CN";
                Write(state);
            }
        }
    }

    /// <summary>
    /// Goes through the Token setter, so signing out is a full read-modify-write of the settings
    /// file.
    /// </summary>
    public void SignOut() => Token = string.Empty;

    /// <summary>
    /// A file that cannot be read gives the defaults; for a setter only a corrupt one does, and one
    /// held by another program throws, so the defaults are never written over saved settings.
    /// </summary>
    private SettingsData Read(bool forUpdate = false)
    {
        lock (SyncRoot)
        {
            try
            {
                // A missing file, or one holding JSON null, gives the defaults.
                return File.Exists(SettingsPath)
                    ? System.Text.Json.JsonSerializer.Deserialize<SettingsData>(File.ReadAllText(SettingsPath), JsonOptions) ?? new()
                    : new();
            }
            catch (Exception exception) when (!forUpdate || exception is System.Text.Json.JsonException)
            {
                return new();
            }
        }
    }

    private void Write(SettingsData state)
    {
        lock (SyncRoot)
        {
            // The folder is created on every write, so a first save works when nothing exists yet.
            Directory.CreateDirectory(SettingsFolder);
            // Serialising into a .tmp file and then moving it over settings.json means a failed
            // write leaves the old file in place rather than a partly written one.
            var temporary = SettingsPath + ".tmp";
            File.WriteAllText(temporary, System.Text.Json.JsonSerializer.Serialize(state, JsonOptions));
            File.Move(temporary, SettingsPath, true);
        }
    }
}
