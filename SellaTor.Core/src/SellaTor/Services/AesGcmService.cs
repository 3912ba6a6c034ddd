using System.Security.Cryptography;
using System.Text;

namespace SellaTor.Services;

/// <summary>
/// The API's envelope: AES-GCM over UTF-8 text, sent as Base64 of nonce, ciphertext and tag. The
/// key is the SHA-256 of the passphrase's UTF-8 bytes.
/// </summary>
public sealed class AesGcmService(string passphrase)
{
    private const int NonceSize = 12;
    private const int TagSize = 16;
    private readonly byte[] _key = SHA256.HashData(Encoding.UTF8.GetBytes(passphrase));

    public string Encrypt(string plainText)
    {
        var plain = Encoding.UTF8.GetBytes(plainText);
        var packed = new byte[NonceSize + plain.Length + TagSize];
        var nonce = packed.AsSpan(0, NonceSize);
        RandomNumberGenerator.Fill(nonce);
        using var aes = new AesGcm(_key, TagSize);
        aes.Encrypt(nonce, plain, packed.AsSpan(NonceSize, plain.Length), packed.AsSpan(NonceSize + plain.Length));
        return Convert.ToBase64String(packed);
    }

    /// <summary>
    /// Throws on null, malformed Base64, a short input or a failed authentication.
    /// </summary>
    public string Decrypt(string? cipherText)
    {
        ArgumentNullException.ThrowIfNull(cipherText);
        var packed = Convert.FromBase64String(cipherText);
        if (packed.Length < NonceSize + TagSize)
        {
            throw new CryptographicException("The encrypted text is too short.");
        }
        var plain = new byte[packed.Length - NonceSize - TagSize];
        using var aes = new AesGcm(_key, TagSize);
        aes.Decrypt(packed.AsSpan(0, NonceSize), packed.AsSpan(NonceSize, plain.Length), packed.AsSpan(NonceSize + plain.Length), plain);
        return Encoding.UTF8.GetString(plain);
    }
}
