// Stand-in for the service's API (see Program.cs): accounts, codes, tokens and records, in memory.
using System.Globalization;
using System.Security.Cryptography;
using SellaTor.Models;

namespace SellaTor.Stubs.ApiServer;

public sealed class StandInState
{
    /// <summary>
    /// The analyses a non-member gets for free.
    /// </summary>
    public const int FreeExtractions = 3;

    private readonly object _gate = new();
    private readonly Dictionary<string, string> _codes = new();
    private readonly Dictionary<string, Account> _accounts = new();
    private readonly Dictionary<string, Account> _tokens = new();
    private int _nextRecordId = 1;

    private sealed class Account(string name)
    {
        public string Name { get; } = name;
        public int Used { get; set; }
        public int MemberState { get; set; }
        public string? MemberExpireDate { get; set; }
        public List<AnalyzeRecord> Records { get; } = new();
        public bool IsMember => MemberState is 2 or 3;
    }

    public enum AnalyzeOutcome { Counted, SignedOut, NoneLeft }

    public string SendCode(string account)
    {
        var code = RandomNumberGenerator.GetInt32(0, 1_000_000).ToString("D6", CultureInfo.InvariantCulture);
        lock (_gate) _codes[account] = code;
        return code;
    }

    /// <summary>
    /// The code that SendCode last printed for the account, as a user would read it off the console.
    /// </summary>
    public string? LastCode(string account)
    {
        lock (_gate) return _codes.GetValueOrDefault(account);
    }

    /// <summary>
    /// Only the last code sent to the account signs in, once; the first login creates the account.
    /// </summary>
    public string? Login(string account, string code)
    {
        lock (_gate)
        {
            if (code.Length == 0 || !_codes.TryGetValue(account, out var expected) || expected != code) return null;
            _codes.Remove(account);
            if (!_accounts.TryGetValue(account, out var user)) _accounts[account] = user = new Account(account);
            return Issue(user);
        }
    }

    public string? Refresh(string token)
    {
        lock (_gate)
        {
            if (!_tokens.Remove(token, out var user)) return null;
            return Issue(user);
        }
    }

    public UserInfo? UserInfo(string token)
    {
        lock (_gate)
        {
            if (!_tokens.TryGetValue(token, out var user)) return null;
            return new UserInfo
            {
                PhoneNumber = user.Name,
                MemberState = user.MemberState,
                ExtractCount = Math.Max(0, FreeExtractions - user.Used),
                MemberExpireDate = user.IsMember ? user.MemberExpireDate : null
            };
        }
    }

    /// <summary>
    /// Membership is a purchase: nothing in the stand-in's endpoints or options grants it, only a
    /// test's own in-process call.
    /// </summary>
    public void SetMembership(string account, int memberState, string? expireDate)
    {
        lock (_gate)
        {
            var user = _accounts[account];
            user.MemberState = memberState;
            user.MemberExpireDate = expireDate;
        }
    }

    public AnalyzeOutcome Analyze(string token, string link)
    {
        lock (_gate)
        {
            if (!_tokens.TryGetValue(token, out var user)) return AnalyzeOutcome.SignedOut;
            if (!user.IsMember)
            {
                if (user.Used >= FreeExtractions) return AnalyzeOutcome.NoneLeft;
                user.Used++;
            }
            user.Records.Add(new AnalyzeRecord
            {
                Id = _nextRecordId++,
                Link = link,
                CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
            });
            return AnalyzeOutcome.Counted;
        }
    }

    /// <summary>
    /// One page of the account's records, newest first; page numbers start at 1.
    /// </summary>
    public List<AnalyzeRecord>? Records(string token, int pageSize, int pageNumber)
    {
        lock (_gate)
        {
            if (!_tokens.TryGetValue(token, out var user)) return null;
            return Enumerable.Reverse(user.Records).Skip(Math.Max(0, pageNumber - 1) * pageSize).Take(Math.Max(0, pageSize)).ToList();
        }
    }

    public bool DeleteRecords(string token, IReadOnlyCollection<int> ids)
    {
        lock (_gate)
        {
            if (!_tokens.TryGetValue(token, out var user)) return false;
            user.Records.RemoveAll(record => ids.Contains(record.Id));
            return true;
        }
    }

    private string Issue(Account user)
    {
        var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
        _tokens[token] = user;
        return token;
    }
}
