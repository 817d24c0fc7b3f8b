/*
 * RSA helpers using PKCS#1 v1.5 padding. They encrypt UTF-8 text to Base64 with a
 * SubjectPublicKeyInfo public key, and decrypt Base64 with a PKCS#8 private key.
 */
using System.Security.Cryptography;
using System.Text;

namespace LizenzServer.Data;

public static class LizenzEncryption
{
    public static string getRSADecryptedString(string base64Text, string base64PrivateKey)
    {
        using var rsa = RSA.Create();
        var privatekeybytes = Convert.FromBase64String(base64PrivateKey);
        var textToBeDecryptedbytes = Convert.FromBase64String(base64Text);
        rsa.ImportPkcs8PrivateKey(privatekeybytes, out _);
        var decryptedBytes = rsa.Decrypt(textToBeDecryptedbytes, RSAEncryptionPadding.Pkcs1);
        return Encoding.UTF8.GetString(decryptedBytes);
    }

    public static string getRSAEncryptedString(string plainText, string base64PublicKey)
    {
        using var rsa = RSA.Create();
        var publickeybytes = Convert.FromBase64String(base64PublicKey);
        var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
        rsa.ImportSubjectPublicKeyInfo(publickeybytes, out _);
        // PKCS#1 v1.5 limits input to the key size minus 11 bytes, for example 245 UTF-8 bytes for
        // a 2048-bit key; longer text throws.
        var encryptedBytes = rsa.Encrypt(plainTextBytes, RSAEncryptionPadding.Pkcs1);
        return Convert.ToBase64String(encryptedBytes);
    }
}
