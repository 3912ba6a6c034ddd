using System.Net;
using System.Text.Json;
using Localization;
using SellaTor.Services;
using SellaTor.Services.Downloads;

namespace SellaTor.Tests;

public class ApiRulesTests
{
    /// <summary>
    /// Builds a reply the way the API wraps it: the inner object as JSON, sealed with AesGcmService
    /// and carried as a string under "secretData".
    /// </summary>
    private static HttpResponseMessage Envelope(HttpStatusCode status, object inner) => new(status)
    {
        Content = new StringContent(JsonSerializer.Serialize(new Dictionary<string, string>
        {
            ["secretData"] = new AesGcmService("<encryption-passphrase>").Encrypt(JsonSerializer.Serialize(inner))
        }))
    };

    [Fact]
    public async Task Replies_outside_the_envelope_become_api_errors_and_a_1001_body_forces_the_update()
    {
        using var folder = new TestFolder();
        // Every client shares the folder's settings and one AppUpdateStore, so a force-update flag
        // set by one reply is still visible to the later assertions.
        ApiClient Client(Func<HttpResponseMessage> reply, AppUpdateStore updates) =>
            new(new AppSettingsService(folder.Path), new HttpClient(new Answer(_ => reply())), updates);
        var updates = new AppUpdateStore();

        // A non-success status without an envelope surfaces as that status (500). A 200 body with
        // no envelope gives 1000001. An envelope without data gives 1000004, and data of the wrong
        // shape gives 1000003.
        Assert.Equal(500, (await Assert.ThrowsAsync<ApiException>(() => Client(() => new(HttpStatusCode.InternalServerError) { Content = new StringContent("<html>") }, updates).GetUserInfoAsync())).Code);
        Assert.Equal(1000001, (await Assert.ThrowsAsync<ApiException>(() => Client(() => new(HttpStatusCode.OK) { Content = new StringContent("{}") }, updates).GetUserInfoAsync())).Code);
        Assert.Equal(1000004, (await Assert.ThrowsAsync<ApiException>(() => Client(() => Envelope(HttpStatusCode.OK, new { code = 200, msg = "ok" }), updates).GetUserInfoAsync())).Code);
        Assert.Equal(1000003, (await Assert.ThrowsAsync<ApiException>(() => Client(() => Envelope(HttpStatusCode.OK, new { code = 200, msg = "ok", data = 5 }), updates).GetUserInfoAsync())).Code);
        // Code 402 marks a membership refusal. The blank msg is replaced, so the message is never
        // only whitespace.
        var rejected = await Assert.ThrowsAsync<ApiException>(() => Client(() => Envelope(HttpStatusCode.OK, new { code = 402, msg = " " }), updates).GetUserInfoAsync());
        Assert.True(rejected.RequiresMembership);
        Assert.NotEqual(" ", rejected.Message);
        // Checked before the 1001 call, so the flag set below can only come from that reply.
        Assert.False(updates.IsForceUpdateRequired);

        // The envelope's 1001 wins over the 400 status: it raises ForceUpdateRequiredException,
        // not an ApiException for 400.
        await Assert.ThrowsAsync<ForceUpdateRequiredException>(() => Client(() => Envelope(HttpStatusCode.BadRequest, new { code = 1001 }), updates).GetUserInfoAsync());
        Assert.True(updates.IsForceUpdateRequired);
    }

    [Fact]
    public void The_envelope_round_trips_and_refuses_tampered_text()
    {
        var crypto = new AesGcmService("passphrase");
        var sealedText = crypto.Encrypt("{\"code\":200,\"msg\":\"好\"}");
        Assert.Equal("{\"code\":200,\"msg\":\"好\"}", crypto.Decrypt(sealedText));
        // Sealing is randomized, so the same text sealed twice differs. Compare decrypted text,
        // never ciphertext.
        Assert.NotEqual(sealedText, crypto.Encrypt("{\"code\":200,\"msg\":\"好\"}"));

        var bytes = Convert.FromBase64String(sealedText);
        // Changing one bit at the end must make decryption fail rather than return altered text.
        bytes[^1] ^= 1;
        Assert.ThrowsAny<Exception>(() => crypto.Decrypt(Convert.ToBase64String(bytes)));
        // A wrong passphrase, a body too short to hold a sealed message, and null all throw. Only
        // the fact of a throw is fixed, not its type.
        Assert.ThrowsAny<Exception>(() => new AesGcmService("other").Decrypt(sealedText));
        Assert.ThrowsAny<Exception>(() => crypto.Decrypt("AAAA"));
        Assert.ThrowsAny<Exception>(() => crypto.Decrypt(null));
    }

    [Fact]
    public async Task Network_route_reads_a_two_letter_country_and_clears_it_when_the_probe_answers()
    {
        var probed = 0;
        NetworkRouteService Route(string country, bool probeAnswers) => new(new HttpClient(new Answer(request =>
        {
            // Two endpoints are answered. The country lookup gets an object keyed by Text395.
            // Every other request must be exactly the Text397 probe.
            if (request.RequestUri!.AbsoluteUri.StartsWith(StringTable.Text394()))
            {
                return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(JsonSerializer.Serialize(new Dictionary<string, string> { [StringTable.Text395()] = country })) };
            }
            Assert.Equal(new Uri(StringTable.Text397()), request.RequestUri);
            probed++;
            return new HttpResponseMessage(probeAnswers ? HttpStatusCode.OK : HttpStatusCode.ServiceUnavailable);
        })));

        // Picks a two-letter code unlike Text396, so this case never reaches the probe.
        var other = new[] { "de", "fr" }.First(code => code != StringTable.Text396().ToLowerInvariant());
        // The code is trimmed and upper-cased. "USA" and "1A" are not two letters and give "".
        Assert.Equal(other.ToUpperInvariant(), await Route(" " + other + " ", true).GetCountryCodeAsync());
        Assert.Equal("", await Route("USA", true).GetCountryCodeAsync());
        Assert.Equal("", await Route("1A", true).GetCountryCodeAsync());
        // None of the three lookups above probes. Only the Text396 country does.
        Assert.Equal(0, probed);
        // For the Text396 country the probe decides. An answer clears the code; a 503 keeps it.
        // That makes two probes in all.
        Assert.Equal("", await Route(StringTable.Text396(), true).GetCountryCodeAsync());
        Assert.Equal(StringTable.Text396(), await Route(StringTable.Text396(), false).GetCountryCodeAsync());
        Assert.Equal(2, probed);

        // A failed lookup degrades to "". A cancelled token still throws, so cancellation is not
        // treated as a network failure.
        var failing = new NetworkRouteService(new HttpClient(new Answer(_ => throw new HttpRequestException("down"))));
        Assert.Equal("", await failing.GetCountryCodeAsync());
        using var cancelled = new CancellationTokenSource();
        cancelled.Cancel();
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => Route("us", true).GetCountryCodeAsync(cancelled.Token));
    }

    [Fact]
    public void Login_session_allows_one_operation_and_ignores_stale_tokens()
    {
        using var session = new VerificationLoginSession();
        // No operation can start before Begin.
        Assert.False(session.TryBeginOperation(out _));

        session.Begin();
        Assert.True(session.TryBeginOperation(out var first));
        // While one operation runs, another attempt fails but returns the running token.
        Assert.False(session.TryBeginOperation(out var same));
        Assert.Equal(first, same);
        Assert.True(session.IsCurrent(first));

        // Calling Begin again cancels and retires the previous token, and a new operation can
        // start at once.
        session.Begin();
        Assert.True(first.IsCancellationRequested);
        Assert.False(session.IsCurrent(first));
        Assert.True(session.TryBeginOperation(out var second));
        // Finishing a retired token leaves the current operation busy.
        session.FinishOperation(first);
        Assert.True(session.IsBusy);
        session.FinishOperation(second);
        Assert.False(session.IsBusy);

        // End deactivates the session and retires every token.
        session.End();
        Assert.False(session.IsActive);
        Assert.False(session.IsCurrent(second));

        // An address is trimmed and lower-cased. A plain id is trimmed but keeps its case.
        Assert.Equal("user@example.com", VerificationLoginSession.NormalizeAccount("  User@Example.COM "));
        Assert.Equal("Abc123", VerificationLoginSession.NormalizeAccount(" Abc123 "));
        // Only digits are kept, then cut to six: " 12-34 567 " has 1234567, which gives 123456. No
        // digits gives "".
        Assert.Equal("123456", VerificationLoginSession.NormalizeCode(" 12-34 567 "));
        Assert.Equal("", VerificationLoginSession.NormalizeCode("abc"));
    }
}
