// Stand-in for the service's API (see Program.cs): the endpoints ApiClient calls.
using System.Globalization;
using System.Text.Json;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Net.Http.Headers;
using SellaTor.Models;
using SellaTor.Services;

namespace SellaTor.Stubs.ApiServer;

public static class StandInApi
{
    /// <summary>
    /// The passphrase ApiClient builds its envelope with; both sides must use the same one.
    /// </summary>
    private const string Passphrase = "<encryption-passphrase>";
    private static readonly AesGcmService Crypto = new(Passphrase);
    private static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);

    /// <summary>
    /// Start options: --urls, --media (the folder served under /media), --min-version (a lower
    /// versionCode is a forced update) and --latest-version (a lower one is offered an update).
    /// </summary>
    public static WebApplication Create(string[] args, StandInState state)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();
        var media = app.Configuration["media"] is { Length: > 0 } folder ? Path.GetFullPath(folder) : null;
        var minimumVersion = app.Configuration.GetValue("min-version", 0);
        var latestVersion = app.Configuration.GetValue("latest-version", 0);

        app.MapPost("/v3/send-code", async context =>
        {
            var account = (await ReadAsync(context)).Text("account");
            if (account.Length == 0) { await ReplyAsync(context, 400, Message(context, "请输入账号", "Enter an account")); return; }
            var code = state.SendCode(account);
            Console.WriteLine($"Verification code for {account}: {code}");
            await ReplyAsync(context, 200, "ok");
        });

        app.MapPost("/v3/email-login", async context =>
        {
            var body = await ReadAsync(context);
            var token = state.Login(body.Text("account"), body.Text("code"));
            if (token is null) { await ReplyAsync(context, 400, Message(context, "验证码错误", "The verification code is wrong")); return; }
            await ReplyAsync(context, 200, "ok", new LoginResult { Token = token });
        });

        app.MapPost("/v3/refresh-token", async context =>
        {
            var token = state.Refresh(Token(context));
            if (token is null) { await RequireLoginAsync(context); return; }
            await ReplyAsync(context, 200, "ok", new LoginResult { Token = token });
        });

        app.MapPost("/v3/member-query", async context =>
        {
            var info = state.UserInfo(Token(context));
            if (info is null) { await RequireLoginAsync(context); return; }
            await ReplyAsync(context, 200, "ok", info);
        });

        app.MapPost("/v3/check-version", async context =>
        {
            var version = int.TryParse(context.Request.Headers["versionCode"], out var value) ? value : 0;
            if (version < minimumVersion) { await ReplyAsync(context, 1001, Message(context, "版本过低", "Update required")); return; }
            await ReplyAsync(context, 200, "ok", new UpdateInfo { UpdateState = version < latestVersion ? 1 : 0 });
        });

        app.MapPost("/v4/analyze", async context =>
        {
            var link = (await ReadAsync(context)).Text("link");
            if (!Uri.TryCreate(link, UriKind.Absolute, out var uri) || uri.Scheme is not ("http" or "https"))
            {
                await ReplyAsync(context, 400, Message(context, "链接无效", "The link is not valid")); return;
            }
            switch (state.Analyze(Token(context), link))
            {
                case StandInState.AnalyzeOutcome.SignedOut: await RequireLoginAsync(context); return;
                case StandInState.AnalyzeOutcome.NoneLeft:
                    await ReplyAsync(context, 1008, Message(context, "免费次数已用完，请开通会员", "No free extractions left; a membership is needed")); return;
            }
            var extension = Path.GetExtension(uri.AbsolutePath).TrimStart('.').ToLowerInvariant();
            var format = new MediaFormat
            {
                Url = link,
                Format = extension,
                FormatId = "0",
                Extension = extension,
                UrlProtocol = extension == "m3u8" ? "m3u8" : uri.Scheme,
                MediaType = extension switch
                {
                    "mp4" or "m4v" or "mov" or "mkv" or "webm" or "ts" or "m3u8" => "video",
                    "m4a" or "mp3" or "aac" or "wav" or "ogg" or "opus" or "flac" => "audio",
                    _ => string.Empty
                }
            };
            await ReplyAsync(context, 200, "ok", new AnalyzeResult { Resources = [new ResourceData { Formats = [format] }] });
        });

        app.MapPost("/v3/analyze-records/get", async context =>
        {
            var body = await ReadAsync(context);
            var records = state.Records(Token(context), body.Number("pageSize"), body.Number("pageNumber"));
            if (records is null) { await RequireLoginAsync(context); return; }
            await ReplyAsync(context, 200, "ok", records);
        });

        app.MapPost("/v3/analyze-records/delete", async context =>
        {
            var body = await ReadAsync(context);
            var ids = body.TryGetProperty("ids", out var list) && list.ValueKind == JsonValueKind.Array
                ? list.EnumerateArray().Select(item => item.GetInt32()).ToList()
                : [];
            if (!state.DeleteRecords(Token(context), ids)) { await RequireLoginAsync(context); return; }
            await ReplyAsync(context, 200, "ok");
        });

        // The framework's file result answers Range and If-Range against these validators, so an
        // interrupted download resumes.
        var contentTypes = new FileExtensionContentTypeProvider();
        app.MapGet("/media/{**path}", (string path) =>
        {
            var file = media is null ? null : Path.GetFullPath(Path.Combine(media, path));
            if (file is null || !file.StartsWith(media + Path.DirectorySeparatorChar, StringComparison.Ordinal) || !File.Exists(file))
            {
                return Results.NotFound();
            }
            var info = new FileInfo(file);
            return Results.File(file,
                contentTypes.TryGetContentType(file, out var type) ? type : "application/octet-stream",
                lastModified: info.LastWriteTimeUtc,
                entityTag: new EntityTagHeaderValue($"\"{info.Length:x}-{info.LastWriteTimeUtc.Ticks:x}\""),
                enableRangeProcessing: true);
        });
        return app;
    }

    private static string Token(HttpContext context) => context.Request.Headers.Authorization.ToString();

    private static string Message(HttpContext context, string zh, string en) =>
        context.Request.Headers.AcceptLanguage.ToString() == "zh-CN" ? zh : en;

    private static Task RequireLoginAsync(HttpContext context) =>
        ReplyAsync(context, 1003, Message(context, "请重新登录", "Please sign in again"));

    /// <summary>
    /// The request body is {"secretData": encrypted JSON}, or empty for calls without parameters.
    /// </summary>
    private static async Task<JsonElement> ReadAsync(HttpContext context)
    {
        using var reader = new StreamReader(context.Request.Body);
        var text = await reader.ReadToEndAsync();
        if (string.IsNullOrWhiteSpace(text)) return default;
        using var outer = JsonDocument.Parse(text);
        using var inner = JsonDocument.Parse(Crypto.Decrypt(outer.RootElement.GetProperty("secretData").GetString()));
        return inner.RootElement.Clone();
    }

    private static string Text(this JsonElement body, string name) =>
        body.ValueKind == JsonValueKind.Object && body.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String
            ? value.GetString()!.Trim()
            : string.Empty;

    private static int Number(this JsonElement body, string name) =>
        body.ValueKind == JsonValueKind.Object && body.TryGetProperty(name, out var value) && value.TryGetInt32(out var number) ? number : 0;

    private static Task ReplyAsync(HttpContext context, int code, string message, object? data = null)
    {
        var inner = JsonSerializer.Serialize(new { code, msg = message, data }, Json);
        return context.Response.WriteAsJsonAsync(new Dictionary<string, string> { ["secretData"] = Crypto.Encrypt(inner) });
    }
}
